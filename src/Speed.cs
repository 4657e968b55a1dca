/*
 * Each frame pins this text to the lower right and shows VehicleControl.speed, scaled by 0.7 and
 * rounded, as KM/H.
 */
using UnityEngine;



public class Speed : MonoBehaviour {

	

	void Start () {
	}

	void Update () {

	

		Vector3 l = this.transform.position;
		l.x = 0.98f;
		l.y = 0.9f;
		l.z = 1f;

		this.transform.position = l;
		this.guiText.anchor = TextAnchor.LowerRight;
		this.guiText.alignment = TextAlignment.Right;
		// For example, a 1080-pixel-high screen gives a font size of 90.
		this.guiText.fontSize = Screen.height / 12;
		this.guiText.material.color = Color.white;
		this.guiText.text = Mathf.Round (VehicleControl.speed * 0.7f) + " KM/H";



	}
}
