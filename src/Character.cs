/*
 * Publishes the selected car's stats as static values for other scripts and shows them as text
 * labels. Each frame Update copies the preset for Menu.car 1 to 5 into the statics. Then,
 * depending on its GameObject's name, it places and fills one legacy GUIText line. Any other car
 * number leaves the previous values in place.
 */
using UnityEngine;

public class Character : MonoBehaviour {
	
	/// <summary>
	/// These are read by FireWeapon, EnemyHealthGUI and ForwardRay. They are written only in
	/// Update, so code that reads them in Start sees whatever an earlier Update left there.
	/// </summary>
	public static float damage;
	public static float firingRate;
	public static float bulletCount;
	public static float accel;
	public static float maxHP;
	public static float range;

	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
		
		// In FireWeapon, bulletCount multiplies the level's ammo and firingRate is shots per
		// minute, so 250 gives 0.24 s between shots. Range limits the length of the aiming rays.
		if(Menu.car == 1){
			damage = 1;
			firingRate = 250;
			range = 90;
			bulletCount = 1;
			maxHP = 100;
			accel = 40;
		}
		if(Menu.car == 2){
			damage = 1.8f;
			firingRate = 250;
			range = 100;
			bulletCount = 1;
			maxHP = 185;
			accel = 52;
		}
		if(Menu.car == 3){
			damage = 2.6f;
			firingRate = 335;
			range = 105;
			bulletCount = 1.4f;
			maxHP = 400;
			accel = 55;
		}
		if(Menu.car == 4){
			damage = 4f;
			firingRate = 420;
			range = 120;
			bulletCount = 1.8f;
			maxHP = 850;
			accel = 65;
		}
		if(Menu.car == 5){
			damage = 6f;
			firingRate = 600;
			range = 150;
			bulletCount = 2.5f;
			maxHP = 1500;
			accel = 53;
		}
			
		// Each label is its own GameObject running this script, chosen by its name. x and y are
		// screen fractions, stepping down 0.1 per line from 0.92.
		if(transform.name == "DamageRatio"){
			Vector3 textPos = transform.position;
			textPos.x = 0.01f;
			textPos.y = 0.92f;
			textPos.z = 1f;
			transform.position = textPos;
				
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			// This is integer division, so a 1080 px tall screen gives a font size of 67.
			guiText.fontSize = Screen.height / 16;
			guiText.material.color = Color.white;
			guiText.text = "DamageRatio: " + damage;
		}

		if(transform.name == "FiringRate"){
			Vector3 textPos = transform.position;
			textPos.x = 0.01f;
			textPos.y = 0.82f;
			textPos.z = 1f;
			transform.position = textPos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.height / 16;
			guiText.material.color = Color.white;
			guiText.text = "FiringRate: " + firingRate;
		}

		if(transform.name == "Range"){
			Vector3 textPos = transform.position;
			textPos.x = 0.01f;
			textPos.y = 0.72f;
			textPos.z = 1f;
			transform.position = textPos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.height / 16;
			guiText.material.color = Color.white;
			guiText.text = "Range: " + range;
		}

		if(transform.name == "BulletCountRatio"){
			Vector3 textPos = transform.position;
			textPos.x = 0.01f;
			textPos.y = 0.62f;
			textPos.z = 1f;
			transform.position = textPos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.height / 16;
			guiText.material.color = Color.white;
			guiText.text = "BulletCountRatio: " + bulletCount;
		}

		if(transform.name == "MaxHP"){
			Vector3 textPos = transform.position;
			textPos.x = 0.01f;
			textPos.y = 0.52f;
			textPos.z = 1f;
			transform.position = textPos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.height / 16;
			guiText.material.color = Color.white;
			guiText.text = "Max Health: " + maxHP;
		}

		if(transform.name == "Accel"){
			Vector3 textPos = transform.position;
			textPos.x = 0.01f;
			textPos.y = 0.42f;
			textPos.z = 1f;
			transform.position = textPos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.height / 16;
			guiText.material.color = Color.white;
			guiText.text = "Accel: " + accel;
		}
	}
}
