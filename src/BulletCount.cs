using UnityEngine;

public class BulletCount : MonoBehaviour {

	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
			
		// GUIText uses 0..1 screen units; reapplied every frame so size follows resolution.
		Vector3 textPos = transform.position;
		textPos.x = 0.88f;
		textPos.y = 0.83f;
		textPos.z = 1f;
		transform.position = textPos;

		guiText.anchor = TextAnchor.MiddleLeft;
		guiText.alignment = TextAlignment.Left;
		guiText.fontSize = Screen.height / 10;
		guiText.text = "" + FireWeapon.bullet;
	}
}
