/*
 * Spins the world object about its vertical axis in half-degree steps, paced by a timer.
 */
using UnityEngine;

public class MenuRotation : MonoBehaviour
{
	
	public GameObject world; // world or track element

	Vector3 worldAngle;
	float fireCycle;
	float fireDelay = 0.005f;		// turn rate

	void Start () {
		worldAngle.y = 0f;
		fireCycle = 0f;
	}
	
	void Update ()
	{
		// Only one step runs per frame, so low frame rates turn it more slowly.
		if (Time.time > fireCycle) {
			fireCycle = Time.time + fireDelay;

			FireThisWeapon ();
		}
	}

	void FireThisWeapon ()
	{
		worldAngle.y += .5f;
		world.transform.eulerAngles = worldAngle;
	}
}
