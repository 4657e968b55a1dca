/*
 * Each frame casts a ray forward, up to Character.range, against the enemy spheres. A hit makes
 * that enemy GunUp's aim target and tells EnemyHealthGUI to show its bar.
 */
using UnityEngine;

public class ForwardRay : MonoBehaviour {

	public static Vector3 hitShowPos;
	public LayerMask maskSphere;

	// Use this for initialization
	void Start(){
	
	}

	// Update is called once per frame
	void Update (){
		GunUp.focus = false;
		
		RaycastHit hit;
		var ray = new Ray(transform.position, transform.forward);
		if(Character.range > 0){
			if (Physics.Raycast(ray, out hit, Character.range, maskSphere)){
				hitShowPos = hit.transform.position;
				EnemyHealthGUI.show = true;
				GunUp.focus = true;
				GunUp.turret = hit.transform;
			} else{
				EnemyHealthGUI.show = false;
				GunUp.focus = false;
			}
		}
	}
}
