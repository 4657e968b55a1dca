/*
 * Each frame, pins its GUIText low and centred on screen and shows a star warning unless the
 * selected car is unlocked.
 */
using UnityEngine;

public class Label : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{
		Vector3 temp = transform.position;
		temp.x = 0.5f;
		temp.y = 0.1f;
		temp.z = 1.0f;
		transform.position = temp;
		guiText.anchor = TextAnchor.MiddleCenter;
		guiText.alignment = TextAlignment.Center;
		guiText.fontSize = Screen.width / 29;
		guiText.material.color = Color.white;
		// Cars 2 to 5 need 5, 9, 12 and 15 total stars; car 1 always passes, and any other car
		// value shows the warning.
		if(Menu.car == 1 || (Menu.car == 2 && TotalStars.totalStars >= 5) || (Menu.car == 3 && TotalStars.totalStars >= 9) 
		   || (Menu.car == 4 && TotalStars.totalStars >= 12) || (Menu.car == 5 && TotalStars.totalStars >= 15))
		{
			guiText.text = string.Empty;
		} else {
			guiText.text = "YOU NEED MORE STARS";
		}
	}
}
