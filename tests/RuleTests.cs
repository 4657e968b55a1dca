using System;
using System.IO;
using UnityEngine;
using Xunit;

// The rules that the race rests on, through the real scripts on objects set up as a scene sets them.
public class RuleTests
{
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
		PlayerPrefs.folder = Directory.CreateTempSubdirectory("prefs").FullName;
		Stage.Load(() => new GameObject("Win").AddComponent<GUIText>().gameObject.AddComponent<Win>());
		VehicleControl.win = true;
		VehicleControl.lvl = 1;
		Win.lvl1StarsCount = 2;
		Timer.tm = tm;
		Timer.ts = ts;
		Health.maxHP = 100;
		Health.currentHP = hp;
		Stage.Frames(1);
		VehicleControl.win = false;
		Assert.Equal(stars, Win.starCount);
		Assert.Equal(Math.Max(2, stars), PlayerPrefs.GetInt("starsCount1"));
	}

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
		global::Menu.car = car;
		Stage.Load(() => new GameObject("Stats").AddComponent<Character>());
		Stage.Frames(1);
	}

	[Theory]
	[InlineData(4, 70)]
	[InlineData(10, 60)]
	[InlineData(20, 50)]
	[InlineData(40, 35)]
	public void AHitTakesTheDamageOfItsDistanceBand(float distance, float damage)
	{
		Menu(1);
		VehicleControl.lvl = 1;
		Stage.Load(() =>
		{
			Gun();
			GameObject turret = new GameObject("Turret") { tag = "Enemy", layer = 9 };
			turret.transform.position = new Vector3(0, 0, distance + 1);
			turret.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		});
		FireWeapon.shoot = true;
		Stage.Frames(1);
		Assert.Equal(damage, FireWeapon.damageAmount);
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
