using UnityEngine;

/// <summary>
/// Follows the car from behind; the view button steps switchCam through the views 0, 1 and 2.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public Transform target;
	// Distance behind and height above the car, one entry per view.
	public float[] distance = new float[] {6f, 12f, 3f};
	public float[] height = new float[] {2.5f, 5f, 1.5f};
	public static int switchCam;

	// Use this for initialization
	void Start (){
	}

	// LateUpdate runs after the car has moved this frame.
	void LateUpdate (){
		if(switchCam > 2){
			switchCam = 0;
		}
		// VehicleControl sets the engine volume from the view.
		VehicleControl.swCam = switchCam;
		transform.position = target.position - target.forward * distance[switchCam] + Vector3.up * height[switchCam];
		transform.LookAt(target.position);
	}
}
