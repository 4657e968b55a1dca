/*
 * Tracks one enemy's health, applies shots aimed at it, and draws its health bar while the player
 * aims at it. Health is stored as healthObject's local y, and visibility as showObject's local y
 * (1 shown, 0 hidden). FireWeapon and ForwardRay set shared static flags and a hit position. Each
 * enemy reacts only when that position equals its own.
 */
using UnityEngine;

public class EnemyHealthGUI : MonoBehaviour {
	
	float maxHealth;
	public Texture2D healthTex;
	int healthBarHeight;
	int healthBarScale;

	public GameObject deathFX;
	public GameObject deadPrefab;
	
	public GameObject bottom;
	public GameObject healthObject;
	public GameObject sphere;
	public GameObject scrapPrefab;

	float maxVisibleDistance;
	Transform target;
	Vector3 worldPosition;
	Vector3 screenPosition;
	float healthBarLength;

	public static bool show;
	Vector3 posHealth;
	public static bool shoot;

	public GameObject showObject;
	Vector3 posShow;

	float distance;

	public static float radius;

	// Use this for initialization
	void Start(){

		if(VehicleControl.lvl == 1){
			maxHealth = 70;
		}
		if(VehicleControl.lvl == 2){
			maxHealth = 100;
		}
		if(VehicleControl.lvl == 3){
			maxHealth = 135;
		}
		if(VehicleControl.lvl == 4){
			maxHealth = 180;
		}
		if(VehicleControl.lvl == 5){
			maxHealth = 230;
		}
		if(VehicleControl.lvl == 6){
			maxHealth = 300;
		}
		if(VehicleControl.lvl == 7){
			maxHealth = 400;
		}
		if(VehicleControl.lvl == 8){
			maxHealth = 550;
		}
		if(VehicleControl.lvl == 9){
			maxHealth = 750;
		}
		if(VehicleControl.lvl == 10){
			maxHealth = 1000;
		}

		posHealth = healthObject.transform.localPosition;
		posHealth.y = maxHealth;
		healthObject.transform.localPosition = posHealth;

		healthBarHeight = 10;
		healthBarScale = 80;

		maxVisibleDistance = Character.range;
		target = GameObject.FindWithTag ("Player").transform;

		shoot = false;
		show = false;

		posShow = showObject.transform.localPosition;
		posShow.y = 0;
		showObject.transform.localPosition = posShow;

		// This is the radius of the sphere that ForwardRay's ray hits; FireWeapon also adds it to
		// its ray length.
		if(Menu.car == 1){
			radius = 6;
		}
		if(Menu.car == 2){
			radius = 7;
		}
		if(Menu.car == 3){
			radius = 8;
		}
		if(Menu.car == 4){
			radius = 9;
		}
		if(Menu.car == 5){
			radius = 11;
		}

		sphere.GetComponent<SphereCollider>().radius = radius;
	}
	
	// Update is called once per frame
	void Update (){
		
		distance = Vector3.Distance (target.position, transform.position);
		healthBarLength = (healthObject.transform.localPosition.y / maxHealth) * healthBarScale;
		
		if(transform.position == FireWeapon.hitPos && shoot){
			shoot = false;
			Vector3 pos = healthObject.transform.localPosition;
			// For example, car 2 (damage 1.8) hitting at 20 units deals 50 × 1.8 = 90, taking a
			// level 2 enemy from 100 to 10. The result is clamped at 0.
			pos.y -= FireWeapon.damageAmount * Character.damage;
			if(pos.y < 0){
				pos.y = 0;
			}
			healthObject.transform.localPosition = pos;
			// On death, the gun's aim target is reset to the rest point. The effect, wreck and
			// scrap are then spawned and removed after 7, 0.7 and 10 seconds.
			if(healthObject.transform.localPosition.y == 0){
				GunUp.turret = GunUp.pointStatic.transform;
				GameObject fx = Instantiate(deathFX, transform.position, transform.rotation) as GameObject;
				GameObject enDeath = Instantiate(deadPrefab, transform.position, transform.rotation) as GameObject;
				GameObject scrapDeath = Instantiate(scrapPrefab, transform.position, transform.rotation) as GameObject;
				Destroy(gameObject);
				Destroy(fx, 7f);
				Destroy(enDeath, 0.7f);
				Destroy(scrapDeath, 10f);
			}
		}

		if(show && transform.position == ForwardRay.hitShowPos){
			Vector3 posShow = showObject.transform.localPosition;
			posShow.y = 1;
			showObject.transform.localPosition = posShow;
			// Only one f2 is pending at a time, so the bar hides no later than 0.2 s after the aim
			// leaves the enemy.
			if(!IsInvoking("f2")){
				Invoke("f2", 0.2f);
			}
		}
	}

	void OnGUI (){
		
		if (distance <= maxVisibleDistance){
			
			Vector3 posS = showObject.transform.localPosition;
			if(posS.y == 1){
			
				worldPosition = new Vector3 (bottom.transform.position.x, bottom.transform.position.y, bottom.transform.position.z);
				// WorldToScreenPoint measures y from the bottom of the screen and GUI measures it
				// from the top, hence Screen.height minus y.
				screenPosition = VehicleControl.cam.WorldToScreenPoint (worldPosition);
				
				GUI.Box(new Rect (screenPosition.x - healthBarScale / 2 - 2, Screen.height - screenPosition.y, healthBarScale + 4, healthBarHeight), "");
				// The fill is health as a share of 80 px: 35 of 70 health gives 40 px inside the
				// 84 px box.
				GUI.DrawTexture(new Rect (screenPosition.x - healthBarScale / 2, Screen.height - screenPosition.y + 2, healthBarLength, healthBarHeight - 4), healthTex);
			}
		}
	}
	
	void f2 (){
		Vector3 posShowZero = showObject.transform.localPosition;
		posShowZero.y = 0;
		showObject.transform.localPosition = posShowZero;
	}
}
