using UnityEngine;

public class Destroyed : MonoBehaviour {

	public GameObject car;
	public GameObject destroyed;
	
	// Use this for initialization
	void Start (){
		// Parks the wreck at a fixed world point and hides it until the vehicle is destroyed.
		Vector3 pos = transform.position;
		pos = new Vector3 (1110, 94, 640);
		transform.position = pos;
		destroyed.SetActive(false);
	}

	// Update is called once per frame
	void Update (){
		if(VehicleControl.destroy){
			destroyed.SetActive(true);
			transform.position = VehicleControl.destroyed;
			transform.rotation = VehicleControl.des;
		}
	}
}
