/*
 * Shows a red "FAIL!" once VehicleControl.fail is set. Five seconds later it clears
 * RocketDamage.explosion and loads the LvlMenu.loading scene.
 */
using UnityEngine;

public class Fail : MonoBehaviour {

	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
		// The text is cleared every frame, so nothing shows until fail is set.
		guiText.text = string.Empty;
		if(VehicleControl.fail){
			Vector3 textPos = transform.position;
			textPos.x = 0.5f;
			textPos.y = 0.7f;
			transform.position = textPos;

			guiText.anchor = TextAnchor.LowerCenter;
			guiText.alignment = TextAlignment.Center;
			guiText.fontSize = Screen.height / 9;
			guiText.material.color = Color.red;
			guiText.text = "FAIL!";
			
			if(!IsInvoking("f")){
				Invoke("f", 5f);
			}
		}
	}
	void f (){
		RocketDamage.explosion = false;
		Application.LoadLevel(LvlMenu.loading);
	}
}
