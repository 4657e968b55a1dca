/*
 * Drives the game's scripts through scenes built by Stage and checks the race rules: star scoring
 * with its saved best, gun damage by distance, a missed shot leaving a turret's health bar alone,
 * the car's explosion, the steering wheel returning after a touch ends, and ammunition per level
 * and car. Game state lives in static fields such as VehicleControl.lvl, FireWeapon.shoot and
 * Health.currentHP, so each test sets them before playing frames. Tests that fire call Menu first,
 * so the car's stats are loaded before the gun's scene.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules that the race rests on, through the real scripts on objects set up as a scene sets them.
public class RuleTests
{
	/// <summary>
	/// The cases pin the edges: 31 s left with 51 HP expects three stars but 50 HP only two, and 9
	/// s with 9 HP expects none while one more second or one more HP gives one.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 51, 3)]
	[InlineData(0, 31, 51, 3)]
	[InlineData(0, 31, 50, 2)]
	[InlineData(0, 30, 90, 2)]
	[InlineData(0, 9, 9, 0)]
	[InlineData(0, 9, 10, 1)]
	[InlineData(0, 10, 9, 1)]
	public void WinCountsStarsFromTheTimeAndHealthLeftAndKeepsTheBest(int tm, int ts, float hp, int stars)
	{
		// A fresh temporary folder for each case keeps a best score saved by an earlier case out
		// of starsCount1.
		PlayerPrefs.folder = Directory.CreateTempSubdirectory("prefs").FullName;
		Stage.Load(() => new GameObject("Win").AddComponent<GUIText>().gameObject.AddComponent<Win>());
		VehicleControl.win = true;
		VehicleControl.lvl = 1;
		// A stored best of 2 is why the saved value expected is Math.Max(2, stars): a worse run
		// must not lower it.
		Win.lvl1StarsCount = 2;
		Timer.tm = tm;
		Timer.ts = ts;
		Health.maxHP = 100;
		Health.currentHP = hp;
		Stage.Frames(1);
		// The win flag is static, so it is cleared after the scoring frame and does not carry into
		// later tests.
		VehicleControl.win = false;
		Assert.Equal(stars, Win.starCount);
		Assert.Equal(Math.Max(2, stars), PlayerPrefs.GetInt("starsCount1"));
	}

	// A turret script that takes the damage a hit sends it.
	class DamageTaker : MonoBehaviour
	{
		public float taken;
		void ApplyDamage(float damage) { taken = damage; }
	}

	/// <summary>
	/// Gives FireWeapon the audio source, flash renderer and light it is built with; maskTurret is
	/// bit 9, the layer the turrets below are put on.
	/// </summary>
	static FireWeapon Gun()
	{
		GameObject muzzle = new GameObject("Muzzle");
		muzzle.AddComponent<AudioSource>();
		FireWeapon fire = muzzle.AddComponent<FireWeapon>();
		fire.muzzleFlash = new GameObject("MuzzleFlash");
		fire.muzzleFlash.AddComponent<Renderer>();
		fire.firingLight = new GameObject("FiringLight").AddComponent<Light>();
		fire.maskTurret = 1 << 9;
		return fire;
	}

	// The car's stats come from the menu scene, as in the game.
	static void Menu(int car)
	{
		// global:: is needed because this helper's own name, Menu, would otherwise hide the Menu
		// class.
		global::Menu.car = car;
		Stage.Load(() => new GameObject("Stats").AddComponent<Character>());
		Stage.Frames(1);
	}

	/// <summary>
	/// The gun sits at the origin and the turret's 2-unit box is centred at distance + 1, so its
	/// near face is exactly at distance; for 4 that is a centre at z 5 and a face at z 4.
	/// </summary>
	[Theory]
	[InlineData(4, 70)]
	[InlineData(10, 60)]
	[InlineData(20, 50)]
	[InlineData(40, 35)]
	public void AHitTakesTheDamageOfItsDistanceBand(float distance, float damage)
	{
		Menu(1);
		VehicleControl.lvl = 1;
		DamageTaker turret = null;
		Stage.Load(() =>
		{
			Gun();
			turret = new GameObject("Turret") { tag = "Enemy", layer = 9 }.AddComponent<DamageTaker>();
			turret.transform.position = new Vector3(0, 0, distance + 1);
			turret.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		});
		// Zeroing it first means the assertion can only pass if this shot sets the damage.
		FireWeapon.damageAmount = 0;
		FireWeapon.shoot = true;
		Stage.Frames(1);
		Assert.Equal(damage, FireWeapon.damageAmount);
		Assert.Equal(damage, turret.taken);
	}

	[Fact]
	public void AMissLeavesTheLastTurretHitAlone()
	{
		Menu(1);
		VehicleControl.lvl = 2;
		FireWeapon gun = null;
		Transform health = null;
		Stage.Load(() =>
		{
			new GameObject("Car") { tag = "Player" };
			gun = Gun();
			// At z 41 the box's near face is at 40, the farthest band tested above.
			GameObject turret = new GameObject("Turret") { tag = "Enemy", layer = 9 };
			turret.transform.position = new Vector3(0, 0, 41);
			turret.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
			EnemyHealthGUI bar = turret.AddComponent<EnemyHealthGUI>();
			bar.healthObject = new GameObject("Health");
			health = bar.healthObject.transform;
			bar.showObject = new GameObject("Show");
			bar.sphere = new GameObject("Sphere");
			bar.sphere.AddComponent<SphereCollider>();
		});
		FireWeapon.shoot = true;
		Stage.Frames(1);
		float hit = health.localPosition.y;
		Assert.True(hit < 100);
		// Moving the gun 10 units sideways sends the next shot past the box, which spans x from -1
		// to 1.
		gun.transform.position = new Vector3(10, 0, 0);
		Stage.Frames(50);
		FireWeapon.shoot = true;
		Stage.Frames(1);
		Assert.Equal(hit, health.localPosition.y);
	}

	[Fact]
	public void TheCarExplodesAlsoWithoutABodyToHide()
	{
		Menu(1);
		VehicleControl.lvl = 1;
		// The full level comes from the non-public static Level method of Program, found by
		// reflection.
		Stage.Load(() => Type.GetType("Program, Example").GetMethod("Level", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
		// With checkForActive1 null, the explosion frame must still set VehicleControl.destroy.
		GameObject.FindWithTag("Player").GetComponent<VehicleControl>().checkForActive1 = null;
		Stage.Frames(1);
		RocketDamage.explosion = true;
		Stage.Frames(1);
		// The explosion flag is static and is cleared so later tests do not start exploding.
		RocketDamage.explosion = false;
		Assert.True(VehicleControl.destroy);
	}

	// The device's touch screen: hands the scripts the touches that the test sets, as a system that cancels or drops a
	// touch would.
	class TouchScreen : MonoBehaviour
	{
		public static Touch[] touches = new Touch[0];
		void Update() { Input.touches = touches; }
	}

	/// <summary>
	/// An empty touch list is how a lost touch is modelled: the finger simply stops being reported.
	/// </summary>
	static void Touches(int frames, params Touch[] touches)
	{
		TouchScreen.touches = touches;
		Stage.Frames(frames);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ACanceledOrLostTouchLetsTheWheelGoBackToTheCentre(bool canceled)
	{
		Stage.Load(() =>
		{
			new GameObject("TouchScreen").AddComponent<TouchScreen>();
			new GameObject("SteeringWheel").AddComponent<Wheel>().transform.position = new Vector3(10, 30, 0);
		});
		Wheel.wheelAngle = 0;
		// The wheel's side is 337 px, its centre at (296.5, 335.5): grab its top and drag it a quarter turn right.
		Touches(1, new Touch { fingerId = 1, position = new Vector2(296.5f, 435.5f), phase = TouchPhase.Began });
		// Both points are 100 px from the centre, top then right, so the drag is a quarter turn
		// clockwise, expected as -90 degrees.
		Touches(1, new Touch { fingerId = 1, position = new Vector2(396.5f, 335.5f), phase = TouchPhase.Moved });
		Assert.Equal(-90, Wheel.wheelAngle, 3);
		if (canceled) Touches(1, new Touch { fingerId = 1, position = new Vector2(396.5f, 335.5f), phase = TouchPhase.Canceled });
		// Forty frames with no touches, after a cancel or none, must bring the angle back to
		// exactly 0.
		Touches(40);
		Assert.Equal(0, Wheel.wheelAngle);
	}

	[Theory]
	[InlineData(1, 3, 98)]
	[InlineData(4, 5, 350)]
	public void AmmoIsTheLevelsRoundsTimesTheCarsRatio(int level, int car, int rounds)
	{
		Menu(car);
		VehicleControl.lvl = level;
		Stage.Load(() => Gun());
		Stage.Frames(1);
		Assert.Equal(rounds, FireWeapon.bullet);
	}
}
