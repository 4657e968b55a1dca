using UnityEngine;

/// <summary>
/// A turret's rockets: while the car is in range and the race is on, each reload a rocket takes its damage off the
/// car's health; at 0 the car explodes and the race fails.
/// </summary>
public class RocketDamage : MonoBehaviour {

	public float range = 60;
	public float delay = 2;
	public float damage = 10;
	public static bool explosion;
	private Transform target;
	private float reload;

	// Use this for initialization
	void Start (){
		target = GameObject.FindWithTag("Player").transform;
		reload = 0;
	}

	// Update is called once per frame
	void Update (){
		if(VehicleControl.win || VehicleControl.fail){
			return;
		}
		if(Vector3.Distance(target.position, transform.position) <= range){
			reload += Time.deltaTime;
			if(reload >= delay){
				reload = 0;
				Health.currentHP -= damage;
				if(Health.currentHP <= 0){
					Health.currentHP = 0;
					explosion = true;
					VehicleControl.fail = true;
				}
			}
		}
	}
}
