/*
 * Fires the player's gun. Update consumes the shoot flag set by Buttons and fires when the gun is
 * active and the cooldown has passed; each shot spends one bullet. A shot raycasts for turrets and
 * passes damage to EnemyHealthGUI through hitPos and static flags, or otherwise marks the terrain.
 * Setting up tells GunUp to raise the gun, which car 2 starts without.
 */
using UnityEngine;

public class FireWeapon : MonoBehaviour {
	
	public GameObject hitDecal;
	GameObject decalClone;
	
	public GameObject GunSmoke;
	public 	AudioClip shotSound;
	public Light firingLight;
	public GameObject sparksPrefab;
	public GameObject dirtPrefab;
	public GameObject explosionPrefab;
	public GameObject muzzleFlash;
	public static float damageAmount;
	public static int bullet;

	public static bool gunActive;
	public static bool up;
	public static bool explosion;
	public static bool shoot;
	float muzzleFlashLength = 0.05f;
	float fireCycle;
	float fireDelay;

	public static Vector3 hitPos;

	public LayerMask maskTurret;
	public LayerMask maskTerrain;
	
	// Use this for initialization
	void Start (){
		if(VehicleControl.lvl == 1){

			bullet = 70;

		}
		if(VehicleControl.lvl == 2){

			bullet = 90;

		}
		if(VehicleControl.lvl == 3){

			bullet = 100;

		}
		if(VehicleControl.lvl == 4){

			bullet = 140;

		}
		if(VehicleControl.lvl == 5){

			bullet = 160;

		}
		if(VehicleControl.lvl == 6){

			bullet = 160;

		}
		if(VehicleControl.lvl == 7){

			bullet = 190;

		}
		if(VehicleControl.lvl == 8){

			bullet = 190;

		}
		if(VehicleControl.lvl == 9){

			bullet = 210;

		}
		if(VehicleControl.lvl == 10){

			bullet = 220;

		}

		// Ammo is the level's count scaled by the car's ratio and rounded down. For example, level
		// 1 with car 3 gives 70 × 1.4 = 98.
		bullet = Mathf.FloorToInt(bullet * Character.bulletCount); 

		explosion = false;
		up = false;

		gunActive = false;
		if(Menu.car != 2){
			gunActive = true;
		}
		muzzleFlash.renderer.enabled = false;
		firingLight.enabled = false;

		fireCycle = 0;
		// firingRate is shots per minute, so 250 gives 0.24 s between shots.
		fireDelay = 60f / Character.firingRate;
	}
	
	// Update is called once per frame
	void Update (){
		if(bullet > 0 && shoot){
			if(gunActive && Time.time > fireCycle){
				fireCycle = Time.time + fireDelay;
				Fire();
			}
			// Set on every shoot request, even one that fires nothing. shoot is cleared either
			// way, so a held button makes a new request each frame.
			up = true;
			shoot = false;
		}
		
	}
	void Shoot(){
		
		if(GunSmoke){
			Instantiate(GunSmoke, transform.position, transform.rotation);
		}
		
		muzzleFlash.renderer.enabled = true;
		firingLight.enabled = true;
		if(!IsInvoking("MFA")){
			Invoke("MFA", muzzleFlashLength);
		}

		if(shotSound){
			audio.PlayOneShot(shotSound);
		}
		
		RaycastHit hit;
		var ray = new Ray(transform.position, transform.forward);
		// The ray reaches past the aim range by the sphere radius. A hit on the turret layer that
		// is not tagged Enemy does nothing more.
		if(Physics.Raycast(ray, out hit, Character.range + EnemyHealthGUI.radius, maskTurret)){
			
			Debug.DrawLine(transform.position, hit.point);
			var rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			
			if(hit.transform.tag == "Enemy"){
				
				hitPos = hit.transform.position;
				EnemyHealthGUI.shoot = true;

				if(sparksPrefab){
					Instantiate(sparksPrefab, hit.point, rotation);
				}
				// Damage falls with distance: under 5 gives 70, 5 to 15 gives 60, 15 to 30 gives
				// 50, and beyond that 35. EnemyHealthGUI multiplies this by Character.damage.
				if(hit.distance < 5){
					damageAmount = 70;
				}
				if(hit.distance >= 5 && hit.distance < 15){
					damageAmount = 60;
				}
				if(hit.distance >= 15 && hit.distance < 30){
					damageAmount = 50;
				}
				if(hit.distance >= 30){
					damageAmount = 35;
				}
				hit.transform.SendMessage("ApplyDamage", damageAmount, SendMessageOptions.DontRequireReceiver);
				

			}
			
		} else {
			RaycastHit hit2;
			var ray2 = new Ray(transform.position, transform.forward);
				if(Physics.Raycast(ray2, out hit2, Character.range + EnemyHealthGUI.radius - 10, maskTerrain)){
				
					var rotation2 = Quaternion.FromToRotation(Vector3.up, hit2.normal);
					Instantiate(dirtPrefab, hit2.point, rotation2);
					decalClone = Instantiate(hitDecal, hit2.point, rotation2) as GameObject;
				}
		}
	}		
	
	void MFA (){
		firingLight.enabled = false;
		muzzleFlash.renderer.enabled = false;
	}
	
	void Fire (){
		bullet--;
		Shoot();
	}
}
