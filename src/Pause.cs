using UnityEngine;

/// <summary>
/// Buttons sets p from the pause button; the game then stops until the resume button is pressed.
/// </summary>
public class Pause : MonoBehaviour {

	public static bool p;
	public static bool pause;
	public Texture2D resume;
	private GUIStyle stResume = new GUIStyle();

	// Use this for initialization
	void Start (){
		p = false;
		pause = false;
		stResume.normal.background = resume;
	}

	// Update is called once per frame
	void Update (){
		if(p){
			p = false;
			pause = true;
			Time.timeScale = 0;
		}
	}

	void OnGUI(){
		// The resume button is a square sized by screen width, centred on the screen.
		if(pause && GUI.Button(new Rect(Screen.width * 0.5f - Screen.width * 0.15f / 2, Screen.height * 0.5f - Screen.width * 0.15f / 2, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty, stResume)){
			pause = false;
			Time.timeScale = 1;
		}
	}
}
