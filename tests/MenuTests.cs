/*
 * Runs the built program through Play.Run with scripts of frames, clicks and show commands, then
 * checks the car menu, the level menu and the lines the program reports. Each run gets its own
 * preferences folder, empty unless a test writes keys through Play.NewPrefs. Play.Shows cuts the
 * output at each "scene N" line, so shows[i] is what the i-th show printed.
 */
using Xunit;

// The menu jobs, played from the start program through the scenes it builds.
public class MenuTests
{
	const string Right = "click 1216 432", Left = "click 512 432", Continue = "click 1114 648";

	[Fact]
	public void ArrowsStepThroughTheCarsAndALockedCarCannotGoOn()
	{
		// The Left before the first show leaves Car1 in view; one Right gives Car2, then Continue,
		// four more Rights and a frame end on Car5.
		string[] shows = Play.Shows(Play.Run($"frames 1; {Left}; show; {Right}; frames 1; show; {Continue}; {Right}; {Right}; {Right}; {Right}; frames 1; show"));
		Assert.Contains("object Car1 ", shows[0]);
		Assert.Contains("text DamageRatio \"DamageRatio: 1\"", shows[0]);

		Assert.Contains("object Car2 ", shows[1]);
		Assert.DoesNotContain("object Car1 ", shows[1]);
		Assert.Contains("object LockBox ", shows[1]);
		Assert.Contains("gui DrawTexture 781 362 128x141 lockTex", shows[1]);
		// Splitting on a name gives one more piece than it has occurrences, so subtracting one
		// counts the dark stars: 5 here, 15 on Car5.
		Assert.Equal(5, shows[1].Split("texStarDark").Length - 1);
		Assert.Contains("gui DrawTexture 973 601 282x94 nextMenuNoActive", shows[1]);
		Assert.Contains("text Notice \"YOU NEED MORE STARS\"", shows[1]);
		Assert.Contains("text DamageRatio \"DamageRatio: 1.8\"", shows[1]);
		Assert.Contains("text MaxHP \"Max Health: 185\"", shows[1]);

		// Any line naming scene 1, loaded or shown, would contain this text, so its absence shows
		// that Continue on the locked Car2 loaded nothing.
		Assert.DoesNotContain("scene 1", shows[2]);
		Assert.Contains("object Car5 ", shows[2]);
		Assert.Contains("text Accel \"Accel: 53\"", shows[2]);
		Assert.Contains("gui Button 1137 353 158x158 butNext", shows[2]);
		Assert.Equal(15, shows[2].Split("texStarDark").Length - 1);
	}

	[Fact]
	public void SavedStarsUnlockACarWhoseContinueLoadsTheLevelMenu()
	{
		string output = Play.Run($"frames 1; {Right}; frames 1; show; {Continue}", Play.NewPrefs("starsCount1=3\nstarsCount7=2\n"));
		string[] shows = Play.Shows(output);
		// The saved counts 3 and 2 add up to these 5 light stars, and with them Car2 shows no lock
		// and the active continue button.
		Assert.Equal(5, shows[0].Split("texStarLight").Length - 1);
		Assert.DoesNotContain("lockTex", shows[0]);
		Assert.DoesNotContain("object LockBox ", shows[0]);
		Assert.DoesNotContain("YOU NEED MORE STARS", shows[0]);
		Assert.Contains("gui Button 973 601 282x94 butNextMenu", shows[0]);
		Assert.EndsWith("scene 1 loaded\n", output);
	}

	[Fact]
	public void MoreOpensTheStorePageAndExitQuits()
	{
		string output = Play.Run("frames 1; click 166 518; click 166 648; show");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.drivinggame\nquit\n", output);
		// The output still ends with the quit line, so the show after quit printed nothing.
		Assert.EndsWith("quit\n", output);
	}

	[Fact]
	public void TheMenuWorldTurnsHalfADegreeAStep()
	{
		string[] shows = Play.Shows(Play.Run("frames 10; show"));
		// Ten frames at half a degree each give the 5.0 turn.
		Assert.Contains("object World (0.0, 0.0, 0.0) turned 5.0", shows[0]);
	}

	[Fact]
	public void TheLevelMenuLocksLevelsAboveTheSavedAccessAndLoadsAnUnlockedOne()
	{
		string prefs = Play.NewPrefs("p2Access=3\nstarsCount2=2\n");
		string output = Play.Run($"frames 1; {Continue}; frames 1; show; click 1101 122; click 794 122; frames 1; show", prefs);
		string[] shows = Play.Shows(output);
		// With p2Access=3 the lock at 742 is gone and the one at 1050 stays, and the saved
		// starsCount2=2 lights two of its three stars.
		Assert.Equal(7, shows[0].Split("lockTex").Length - 1);
		Assert.DoesNotContain("gui DrawTexture 742 65 102x115 lockTex", shows[0]);
		Assert.Contains("gui DrawTexture 1050 65 102x115 lockTex", shows[0]);
		Assert.Contains("gui DrawTexture 388 97 51x51 starLight", shows[0]);
		Assert.Contains("gui DrawTexture 461 97 51x51 starLight", shows[0]);
		Assert.Contains("gui DrawTexture 534 97 51x51 starDark", shows[0]);
		Assert.Contains("scene 1 loaded\nad SDK: loadModule inapp\nscene 1\n", output);
		Assert.Contains("scene 2 loaded\nscene 5 loaded\n", output);
		Assert.DoesNotContain("scene 6 loaded", output);
		Assert.Equal("scene 5", shows[1].Split('\n')[0]);

		Assert.Contains("scene 1 loaded\nad SDK: loadModule inapp\nscene 0 loaded\n", Play.Run($"frames 1; {Continue}; frames 1; click 998 626", prefs));
	}
}
