using UnityEngine;

public class Bullet : MonoBehaviour {
	
	public Texture2D bulletTex;
	private float wBullet;
	private float hBullet;
	
	// Use this for initialization
	void Start (){
		// Centers the 2%-wide, 12%-tall icon on 85% width and 30% height; 1000 px wide gives x =
		// 840.
		wBullet = Screen.width * 0.85f - Screen.width * 0.02f / 2;
		hBullet = Screen.height * 0.3f - Screen.height * 0.12f / 2;
	}
	
	// Update is called once per frame
	void Update (){
	}

	void OnGUI(){
		GUI.DrawTexture(new Rect(wBullet, hBullet, Screen.width * 0.02f, Screen.height * 0.12f), bulletTex);
	}
}
