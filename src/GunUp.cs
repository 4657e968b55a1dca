/*
 * Raises this object 0.01 local units per frame until y reaches 0, then enables firing. It aims at
 * the focused turret, or otherwise at point.
 */
using UnityEngine;

public class GunUp : MonoBehaviour {

	public static bool focus;
	public static Transform turret;
	public GameObject point;
	/// <summary>
	/// This static copy lets EnemyHealthGUI reset the aim when an enemy dies.
	/// </summary>
	public static GameObject pointStatic;

	// Use this for initialization
	void Start (){
		focus = false;
		pointStatic = point;
	}

	// Update is called once per frame
	void Update (){

		if(FireWeapon.up && !FireWeapon.gunActive){
			Vector3 pos = transform.localPosition;
			pos.y += 0.01f;
			transform.localPosition = pos;
			if(pos.y >= 0){
				FireWeapon.gunActive = true;
			}
		}
		
		if(focus){
			if(turret != null){
				transform.LookAt(turret.position);
			}
		} else{
			transform.LookAt(point.transform.position);
		}
	}
}
