/*
 * Turns on-screen touch buttons into shared static flags and draws the HUD overlay. Update polls
 * the accelerate, brake and fire buttons each frame and writes flags in VehicleControl and
 * FireWeapon. OnGUI draws the camera, pause and tilt buttons, the timer and ammo icons, and the
 * win stars. Input is ignored while Pause.pause is set.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	public Texture2D pause;
	public Texture2D pausePr;
	public Texture2D view;
	public Texture2D viewPr;
	public Texture2D tilt;
	public Texture2D tiltPr;
	public Texture2D timerTex;
	public Texture2D bulletTex;
	
	public Texture2D starLight;
	public Texture2D starDark;

	private GUIStyle stPause = new GUIStyle();
	private GUIStyle stView = new GUIStyle();
	private GUIStyle stTilt = new GUIStyle();

	public Button accel;
	public Button brake;
	public Button shoot;

	float starSize = 0.15f;

	// Use this for initialization
	void Start (){
		stPause.normal.background = pause;
		stPause.active.background = pausePr;
		stView.normal.background = view;
		stView.active.background = viewPr;
		stTilt.normal.background = tilt;
		stTilt.active.background = tiltPr;
	}

	// Update is called once per frame
	void Update (){
		// The pedal flags are cleared every frame and set again only while the button is held, so
		// they are true only in frames where it is down.
		VehicleControl.accelPr = false;
		if(accel.IsPressed() && !Pause.pause){
			VehicleControl.accelPr = true;
		}
		VehicleControl.brakePr = false;
		if(brake.IsPressed() && !Pause.pause){
			VehicleControl.brakePr = true;
		}
		// The shoot flag is only ever set here, never cleared; FireWeapon.Update clears it after
		// reading it.
		if(shoot.IsPressed() && !Pause.pause){
			FireWeapon.shoot = true;
		}
	}
	
	void OnGUI(){
		// Each button is a square one tenth of the screen width. Since 0.05w minus half of 0.1w is
		// 0, this one sits at the left edge, for example a 192 px square at x = 0 on a 1920 px
		// wide screen.
		if(GUI.Button(new Rect(Screen.width * 0.05f - Screen.width * 0.1f / 2, Screen.height * 0.1f - Screen.width * 0.1f / 2, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty, stView) && !Pause.pause){
			VehicleCamera.switchCam++;
		}
		// Pause.pause is tested before GUI.Button, so the pause button is not drawn at all while
		// paused. The other two buttons are still drawn then but do nothing.
		if(!Pause.pause && GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f / 2, Screen.height * 0.1f - Screen.width * 0.1f / 2, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty, stPause)){
			Pause.p = true;
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.05f - Screen.width * 0.1f / 2, Screen.height * 0.3f - Screen.width * 0.1f / 2, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty, stTilt) && !Pause.pause){
			// Toggles sw between 0 and 1: 0 becomes 1, and 1 becomes 2, which is reset to 0.
			VehicleControl.sw++;
			if(VehicleControl.sw == 2){
				VehicleControl.sw = 0;
			}
		}

		GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.12f - Screen.height * 0.08f / 2, Screen.height * 0.08f, Screen.height * 0.08f), timerTex);
		GUI.DrawTexture(new Rect(Screen.width * 0.85f - Screen.height * 0.035f / 2, Screen.height * 0.17f - Screen.height * 0.13f / 2, Screen.height * 0.035f, Screen.height * 0.13f), bulletTex);
		
		// Stars are lit left to right. A starCount of 2 lights the stars at 0.38 and 0.50 of the
		// width and leaves the one at 0.62 dark.
		if(Win.starsShow){
			if(Win.starCount > 0){
				GUI.DrawTexture(new Rect(Screen.width * 0.38f - Screen.height * starSize / 2, Screen.height * 0.5f - Screen.height * starSize / 2, Screen.height * starSize, Screen.height * starSize), starLight);
			} else{
				GUI.DrawTexture(new Rect(Screen.width * 0.38f - Screen.height * starSize / 2, Screen.height * 0.5f - Screen.height * starSize / 2, Screen.height * starSize, Screen.height * starSize), starDark);
			}
			if(Win.starCount > 1){
				GUI.DrawTexture(new Rect(Screen.width * 0.50f - Screen.height * starSize / 2, Screen.height * 0.5f - Screen.height * starSize / 2, Screen.height * starSize, Screen.height * starSize), starLight);
			} else{
				GUI.DrawTexture(new Rect(Screen.width * 0.50f - Screen.height * starSize / 2, Screen.height * 0.5f - Screen.height * starSize / 2, Screen.height * starSize, Screen.height * starSize), starDark);
			}
			if(Win.starCount > 2){
				GUI.DrawTexture(new Rect(Screen.width * 0.62f - Screen.height * starSize / 2, Screen.height * 0.5f - Screen.height * starSize / 2, Screen.height * starSize, Screen.height * starSize), starLight);
			} else{
				GUI.DrawTexture(new Rect(Screen.width * 0.62f - Screen.height * starSize / 2, Screen.height * 0.5f - Screen.height * starSize / 2, Screen.height * starSize, Screen.height * starSize), starDark);
			}
		}
	}
}
