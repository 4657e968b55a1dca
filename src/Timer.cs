using UnityEngine;

/// <summary>
/// The race's countdown, shown as m:ss beside the timer icon that Buttons draws; at 0:00 the race fails.
/// </summary>
public class Timer : MonoBehaviour {

	// Seconds the level gives.
	public float startTime = 120;
	public static int tm;
	public static int ts;
	private float timeLeft;

	// Use this for initialization
	void Start (){
		timeLeft = startTime;
	}

	// Update is called once per frame
	void Update (){
		// Stops once the race is won or failed; deltaTime is 0 while paused.
		if(!VehicleControl.win && !VehicleControl.fail){
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0){
				timeLeft = 0;
				VehicleControl.fail = true;
			}
		}
		// Whole seconds, rounded up, so 0:00 shows only when the time is out.
		int left = Mathf.CeilToInt(timeLeft);
		tm = left / 60;
		ts = left % 60;

		// Right of the icon at 30% width, on its centre at 12% height.
		Vector3 textPos = transform.position;
		textPos.x = 0.30f + Screen.height * 0.1f / Screen.width;
		textPos.y = 0.88f;
		textPos.z = 1f;
		transform.position = textPos;

		guiText.anchor = TextAnchor.MiddleLeft;
		guiText.alignment = TextAlignment.Left;
		guiText.fontSize = Screen.height / 10;
		guiText.text = tm + ":" + ts.ToString("00");
	}
}
