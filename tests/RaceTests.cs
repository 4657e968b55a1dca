/*
 * Reaches the race from a fresh start with the Level1 script, drives it with touch, click, key,
 * axis and tilt commands, and reads speed, engine pitch, car position and heading back out of the
 * show dumps. Number parses the first captured group with the invariant culture; when the pattern
 * is missing, the empty group makes float.Parse throw, so an absent line fails the test instead of
 * reading as zero.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The race jobs, played from the start program in the level scene that it builds.
public class RaceTests
{
	/// <summary>
	/// Uses the same Continue point as MenuTests on the first car, then the click at 179 122 in the
	/// level menu, then two frames before the test's own commands.
	/// </summary>
	const string Level1 = "frames 1; click 1114 648; frames 1; click 179 122; frames 2";
	/// <summary>
	/// A touch gives a finger id and then a position, and it stays held until a lift with that id,
	/// as lift 3 for the brake and lift 2 for the shot show.
	/// </summary>
	const string Accel = "touch 1 1178 576", Shoot = "touch 2 1178 360", Brake = "touch 3 998 576";
	const string View = "click 64 72", PauseButton = "click 192 72", Tilt = "click 64 216", Resume = "click 640 360";

	static float Number(string show, string pattern)
	{
		return float.Parse(Regex.Match(show, pattern).Groups[1].Value, CultureInfo.InvariantCulture);
	}
	static float Speed(string show) { return Number(show, "text Speed \"(\\d+) KM/H\""); }
	static float Pitch(string show) { return Number(show, "sound Car volume [\\d.]+ pitch ([\\d.]+)"); }
	/// <summary>
	/// The pattern in Heading takes no minus sign, so it expects the heading to be printed as a
	/// number from 0 to 360.
	/// </summary>
	static float CarZ(string show) { return Number(show, "object Car \\([-\\d.]+, [-\\d.]+, ([-\\d.]+)\\)"); }
	static float Heading(string show) { return Number(show, "object Car \\(.*\\) turned ([\\d.]+)"); }

	[Fact]
	public void AccelerateSpeedsUpAndShiftsUpAndTheWheelOrTiltSteers()
	{
		string[] shows = Play.Shows(Play.Run(Level1 + "; " + Accel + string.Concat(Enumerable.Repeat("; frames 25; show", 12))
			+ "; mouse 232 400; frames 1; mouse 360 528; frames 25; show; mouseup; frames 40; show; "
			+ Tilt + "; tilt -0.2; frames 25; show; " + Tilt + "; frames 1; show"));
		float[] speed = shows.Take(12).Select(Speed).ToArray();
		// Twelve readings 25 frames apart, half a second each, must never fall and must end more
		// than 20 above the first.
		Assert.True(speed.Zip(speed.Skip(1)).All(s => s.Second >= s.First) && speed[11] > speed[0] + 20);
		// The gearbox shifts up: the engine note falls while the speed climbs.
		Assert.Contains(Enumerable.Range(0, 11), i => Pitch(shows[i + 1]) < Pitch(shows[i]));
		// While the mouse is dragged, the wheel texture is shown turned 90. After mouseup it is
		// drawn straight, the first Tilt removes it and the second brings it back.
		Assert.Contains("wheelTexture turned 90\n", shows[12]);
		Assert.InRange(Heading(shows[12]), 5, 90);
		Assert.Contains("wheelTexture\n", shows[13]);
		Assert.DoesNotContain("wheelTexture", shows[14]);
		// Adding 540, taking the remainder by 360 and subtracting 180 wraps the change into -180
		// to 180: from 350 to 10 gives -340, then 200, 200 and 20.
		Assert.True((Heading(shows[14]) - Heading(shows[13]) + 540) % 360 - 180 < -5);
		Assert.Contains("wheelTexture\n", shows[15]);
	}

	[Fact]
	public void TheBrakeFromRestReversesAndTheVerticalAxisDrives()
	{
		string[] shows = Play.Shows(Play.Run(Level1 + "; " + Brake + "; frames 100; show; lift 3; axis Vertical 1; frames 200; show"));
		// Holding only the brake from rest for 100 frames, two seconds, backs the car more than 1
		// along z.
		Assert.True(CarZ(shows[0]) < -1);
		Assert.Contains("sound GearChange volume 1.00 pitch 1.00 playing", shows[0]);
		Assert.True(CarZ(shows[1]) > CarZ(shows[0]) + 2);
	}

	[Fact]
	public void PageUpAndPageDownShiftByHand()
	{
		string[] shows = new[] { "", "key page up", "key page down" }
			.Select(key => Play.Shows(Play.Run(Level1 + "; " + Accel + "; frames 150; " + key + "; frames 10; show"))[0]).ToArray();
		Assert.True(Pitch(shows[1]) < Pitch(shows[0]));
		Assert.DoesNotContain("GearChange volume 1.00 pitch 1.00 playing", shows[0]);
		Assert.Contains("GearChange volume 1.00 pitch 1.00 playing", shows[2]);
	}

	[Fact]
	public void TheViewButtonCyclesTheCameraAndEngineVolumeButNotWhilePaused()
	{
		string[] shows = Play.Shows(Play.Run(Level1 + "; " + View + "; frames 2; show; " + View + "; frames 2; show; " + View + "; frames 2; show; "
			+ PauseButton + "; frames 1; " + View + "; frames 2; show"));
		Assert.Contains("object Camera (0.0, 5.0, -12.0)", shows[0]);
		Assert.Contains("sound Car volume 0.60", shows[0]);
		Assert.Contains("object Camera (0.0, 1.5, -3.0)", shows[1]);
		Assert.Contains("sound Car volume 0.80", shows[1]);
		Assert.Contains("object Camera (0.0, 2.5, -6.0)", shows[2]);
		Assert.Contains("sound Car volume 1.00", shows[2]);
		// The fourth View click comes while paused, so the camera and the volume stay as they were
		// after the third.
		Assert.Contains("object Camera (0.0, 2.5, -6.0)", shows[3]);
		Assert.Contains("sound Car volume 1.00", shows[3]);
	}

	[Fact]
	public void PauseIgnoresDrivingAndShootingAndFreezesTheTimerUntilResumed()
	{
		string[] shows = Play.Shows(Play.Run(Level1 + "; frames 50; " + PauseButton + "; frames 1; " + Accel + "; " + Shoot + "; frames 50; show; "
			+ Resume + "; frames 50; show"));
		// One second is timed before the pause. The 50 paused frames, with accelerate and shoot
		// held, leave the timer, the bullets and the car as they were.
		Assert.Contains("text Timer \"1:59\"", shows[0]);
		Assert.Contains("text BulletCount \"70\"", shows[0]);
		Assert.Contains("object Car (0.0, 0.0, 0.0)", shows[0]);
		Assert.DoesNotContain("gui Button 128 8 128x128 pause", shows[0]);
		Assert.Contains("gui Button 544 264 192x192 resume", shows[0]);
		// The touches made while paused are still held after Resume, so the next 50 frames shoot
		// and drive, and the timer moves on one second.
		Assert.Contains("text Timer \"1:58\"", shows[1]);
		Assert.DoesNotContain("text BulletCount \"70\"", shows[1]);
		Assert.True(CarZ(shows[1]) > 0);
		Assert.Contains("gui Button 128 8 128x128 pause", shows[1]);
	}

	[Fact]
	public void HoldingShootKillsTheTurretInSightThenHitsTheGround()
	{
		string[] shows = Play.Shows(Play.Run(Level1 + "; show; " + Shoot + "; frames 5; show; frames 20; show; frames 60; show"));
		Assert.Contains("text BulletCount \"70\"", shows[0]);
		// The turret's bar is 80 wide at full health and 40 after the first hit.
		Assert.Contains("gui DrawTexture 636 89 80x6 healthTex", shows[0]);
		// At about 48 m a hit takes 35 of the turret's 70.
		Assert.Contains("text BulletCount \"69\"", shows[1]);
		Assert.Contains("gui DrawTexture 636 89 40x6 healthTex", shows[1]);
		Assert.DoesNotContain("object Turret (3.0, 1.5, 50.0)", shows[2]);
		Assert.Contains("object DeathFX(Clone) (3.0, 1.5, 50.0)", shows[2]);
		Assert.Contains("object DeadTurret(Clone) (3.0, 1.5, 50.0)", shows[2]);
		Assert.Contains("object Scrap(Clone) (3.0, 1.5, 50.0)", shows[2]);
		// After 85 frames of holding shoot, 63 bullets remain, so seven were fired, and the later
		// shots mark the ground at z 18.
		Assert.Contains("object Dirt(Clone) (0.0, 0.0, 18.0)", shows[3]);
		Assert.Contains("object Decal(Clone) (0.0, 0.0, 18.0)", shows[3]);
		Assert.Contains("text BulletCount \"63\"", shows[3]);
	}

	[Fact]
	public void Car2sGunRisesBeforeItsFirstShotAndHitsHarder()
	{
		string[] shows = Play.Shows(Play.Run("frames 1; click 1216 432; click 1114 648; frames 1; click 179 122; frames 2; " + Shoot + "; frames 25; show; frames 10; show",
			Play.NewPrefs("starsCount1=3\nstarsCount2=2\n")));
		// No shot leaves in the first 25 frames of holding, one does within the next 10, and its
		// hit leaves the turret's bar at 8 of 80.
		Assert.Contains("text BulletCount \"70\"", shows[0]);
		Assert.Contains("text BulletCount \"69\"", shows[1]);
		Assert.Contains("gui DrawTexture 636 89 8x6 healthTex", shows[1]);
	}

	[Fact]
	public void RocketsWearTheHealthDownUntilTheCarExplodesAndInputStops()
	{
		string[] shows = Play.Shows(Play.Run(Level1 + "; frames 110; show; frames 950; show; " + Accel + "; frames 50; show"));
		// The bar, 518 wide after 110 frames, is at 0 950 frames later, and a touch on accelerate
		// after that leaves the car at the origin.
		Assert.Contains("gui DrawTexture 352 7 518x29 healthTex", shows[0]);
		Assert.DoesNotContain("FAIL!", shows[0]);
		Assert.Contains("gui DrawTexture 352 7 0x29 healthTex", shows[1]);
		Assert.Contains("text Fail \"FAIL!\"", shows[1]);
		Assert.Contains("object Wreck (0.0, 0.0, 0.0)", shows[1]);
		Assert.Contains("object Car (0.0, 0.0, 0.0)", shows[2]);
	}

	[Fact]
	public void TheTimerFailsTheRaceAtZeroAndTheLevelReloadsFiveSecondsLater()
	{
		string output = Play.Run(Level1 + "; show; " + Shoot + "; frames 40; lift 2; frames 5950; show; frames 60; show; frames 190; show; frames 60");
		string[] shows = Play.Shows(output);
		Assert.Contains("text Timer \"2:00\"", shows[0]);
		// After 40 plus 5950 frames, 119.8 seconds, the timer reads 0:01 and has not failed yet;
		// it fails within the next 60 frames.
		Assert.Contains("text Timer \"0:01\"", shows[1]);
		Assert.DoesNotContain("FAIL!", shows[1]);
		Assert.Contains("text Timer \"0:00\"", shows[2]);
		Assert.Contains("text Fail \"FAIL!\"", shows[2]);
		// The last show still opens with scene 3, and the reload lines, scene 2 and then scene 3,
		// come only in the final 60 frames.
		Assert.EndsWith("scene 2 loaded\nscene 3 loaded\n", output);
		Assert.StartsWith("scene 3\n", shows[3]);
	}

	[Fact]
	public void ContThenFinishWinsStarsThatUnlockTheNextLevelAndCountForTheCars()
	{
		string prefs = Play.NewPrefs();
		// The 1200 frames are 24 seconds of holding accelerate and shoot, and the 250 frames after
		// the win, five seconds, reach the load of scene 0.
		string output = Play.Run(Level1 + "; " + Accel + "; " + Shoot + "; frames 1200; show; frames 250", prefs);
		string won = Play.Shows(output)[0];
		Assert.Contains("text Win \"LEVEL COMPLETED!\"", won);
		Assert.Contains("gui DrawTexture 432 306 108x108 starLight\ngui DrawTexture 586 306 108x108 starLight\ngui DrawTexture 740 306 108x108 starLight\n", won);
		Assert.Contains("text BulletCount \"0\"", won);
		Assert.True(output.IndexOf("scene 0 loaded", output.IndexOf("LEVEL COMPLETED!")) > 0);
		// The file is read back sorted, so the saved keys must be exactly these two, whatever
		// order Save wrote them in.
		Assert.Equal(new[] { "p2Access=2", "starsCount1=3" }, File.ReadAllLines(Path.Combine(prefs, "PlayerPrefs.txt")).Order());

		string[] again = Play.Shows(Play.Run("frames 1; click 1216 432; frames 1; show; click 512 432; click 1114 648; frames 1; show", prefs));
		// On Car2, the three stars won light three of its five, and after Left and Continue the
		// level menu shows eight locks, against seven with p2Access=3.
		Assert.Equal(3, again[0].Split("texStarLight").Length - 1);
		Assert.Equal(2, again[0].Split("texStarDark").Length - 1);
		Assert.Equal(8, again[1].Split("lockTex").Length - 1);
	}
}
