/*
 * Builds small scenes with Stage and checks the timer, rocket damage, pause, camera views and
 * touch buttons by playing frames and reading static state and component output.
 * VehicleControl.win, VehicleControl.fail and RocketDamage.explosion are shared across tests, so
 * the tests that read them clear them before playing.
 */
using UnityEngine;
using Xunit;

// The game's own classes that the first commit lacked, through the real scripts on objects set up as a scene sets them.
public class ScriptTests
{
	[Fact]
	public void TimerCountsDownAndFailsTheRaceAtZero()
	{
		GUIText text = null;
		Stage.Load(() =>
		{
			GameObject timer = new GameObject("Timer");
			text = timer.AddComponent<GUIText>();
			timer.AddComponent<Timer>().startTime = 61;
		});
		VehicleControl.win = VehicleControl.fail = false;
		// After these frames the timer is expected to show 1:00 with the race still running; 3000
		// more frames take it to 0:00 and set fail.
		Stage.Frames(51);
		Assert.Equal("1:00", text.text);
		Assert.False(VehicleControl.fail);
		Stage.Frames(3000);
		Assert.Equal("0:00", text.text);
		Assert.True(VehicleControl.fail);
	}

	[Fact]
	public void RocketsHitInRangeOnlyAndExplodeTheCarAtZeroHealth()
	{
		Stage.Load(() =>
		{
			new GameObject("Car") { tag = "Player" };
			// Near sits 50 units from the Player-tagged car and Far 70; health going from 25 to 15
			// and then to 0 must set both the explosion and fail.
			new GameObject("Near").AddComponent<RocketDamage>().transform.position = new Vector3(0, 0, 50);
			new GameObject("Far").AddComponent<RocketDamage>().transform.position = new Vector3(0, 0, 70);
		});
		VehicleControl.win = VehicleControl.fail = RocketDamage.explosion = false;
		Health.maxHP = 100;
		Health.currentHP = 25;
		Stage.Frames(101);
		Assert.Equal(15, Health.currentHP);
		Stage.Frames(220);
		Assert.Equal(0, Health.currentHP);
		Assert.True(RocketDamage.explosion);
		Assert.True(VehicleControl.fail);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt()
	{
		Stage.Load(() => new GameObject("HUD").AddComponent<Pause>());
		Stage.Frames(1);
		Pause.p = true;
		Stage.Frames(2);
		// Time is read two frames after pausing, so later frames can be compared against a stopped
		// clock.
		float stopped = Time.time;
		Stage.Frames(10);
		Assert.True(Pause.pause);
		Assert.Equal(stopped, Time.time);

		// A click at the centre of the 1280 by 720 screen, held for one frame and then released,
		// is expected to resume.
		Input.mousePosition = new Vector3(640, 360, 0);
		Input.mouseHeld = true;
		Stage.Frames(1);
		Input.mouseHeld = false;
		Stage.Frames(2);
		Assert.False(Pause.pause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Time.time > stopped);
	}

	[Fact]
	public void TheViewButtonCyclesThreeViewsIntoSwCam()
	{
		Transform cam = null;
		Stage.Load(() =>
		{
			GameObject car = new GameObject("Car");
			cam = new GameObject("Camera").transform;
			cam.gameObject.AddComponent<VehicleCamera>().target = car.transform;
		});
		VehicleCamera.switchCam = 0;
		float[] behind = new float[4];
		for (int view = 0; view < 4; view++)
		{
			Stage.Frames(1);
			// The fourth press wraps to view 0, and the distances behind the car, 6, 12, 3 and
			// then 6 again, confirm the cycle.
			Assert.Equal(view % 3, VehicleControl.swCam);
			behind[view] = -cam.position.z;
			VehicleCamera.switchCam++;
		}
		Assert.Equal(new float[] { 6, 12, 3, 6 }, behind);
		// The camera's forward vector must match the unit vector from the camera to the car at the
		// origin.
		Assert.True(Vector3.Distance(cam.forward, (Vector3.zero - cam.position) / cam.position.magnitude) < 1e-4f);
	}

	[Fact]
	public void AButtonIsPressedOnlyWhileATouchOrTheMouseIsOnIt()
	{
		Button button = null;
		Stage.Load(() =>
		{
			GameObject pad = new GameObject("Accel");
			pad.transform.position = new Vector3(0.5f, 0.5f, 0);
			// At viewport (0.5, 0.5) on a 1280 by 720 screen with a ±50 px inset, the pad covers x
			// 590 to 690 and y 310 to 410.
			pad.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
			button = pad.AddComponent<Button>();
		});
		Input.mousePosition = new Vector3(640, 360, 0);
		Stage.Frames(1);
		// A mouse over the pad without a held button must not press it; moving it to x 800 leaves
		// the pad.
		Assert.False(button.IsPressed());
		Input.mouseHeld = true;
		Stage.Frames(1);
		Assert.True(button.IsPressed());
		Input.mousePosition = new Vector3(800, 360, 0);
		Stage.Frames(1);
		Assert.False(button.IsPressed());
		Input.mouseHeld = false;

		// Finger 3 at (600, 340) lies inside the pad, so it presses the button until the finger is
		// removed.
		Input.fingers[3] = new Vector2(600, 340);
		Stage.Frames(2);
		Assert.True(button.IsPressed());
		Input.fingers.Remove(3);
		Stage.Frames(1);
		Assert.False(button.IsPressed());
	}
}
