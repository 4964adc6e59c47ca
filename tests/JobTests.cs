/*
 * Each Host call starts a fresh host process that loads the scene first, then the tests check the
 * printed looks for shown objects, label text, state values and log lines. Output is split on
 * "active: ", so index 0 is what was printed before the first look and each later piece holds one
 * look plus whatever was logged before the next; Host.Looks drops the first piece. Most tests
 * first wait 2.7 to 3.5 seconds, past the 2.64 seconds by which the first test expects the main
 * screen shown.
 */
using Xunit;

/// <summary>One test for each job of the scripts, through the example program as a player runs it.</summary>
public class JobTests
{
	/// <summary>
	/// Splitting on line gives one more piece than there are matches, so two matches give three
	/// pieces and a count of 2.
	/// </summary>
	static int Count(string output, string line) { return output.Split(line).Length - 1; }

	[Fact]
	public void StartOfLevelHidesTheMainScreenUntilTheDriverHasShown()
	{
		// The looks come 0.02, 0.04, 2.44 and 2.64 game seconds after the load frame; the final
		// wait 0.2 logs into looks[3], which is why the deactivation message is sought there.
		var output = Host.Run("wait 0.02; look; wait 0.02; look; wait 2.4; look; wait 0.2; look");
		var looks = output.Split("active: ");
		Assert.False(Host.Shows(looks[1], "mainScreen"));
		Assert.False(Host.Shows(looks[1], "_char"));
		Assert.True(Host.Shows(looks[2], "_char") && Host.Shows(looks[2], "car"));
		Assert.False(Host.Shows(looks[3], "mainScreen"));
		Assert.True(Host.Shows(looks[4], "mainScreen"));
		Assert.False(Host.Shows(looks[4], "_char"));
		Assert.Contains("kinematic True", looks[4]);
		Assert.Contains("Deactivate the character Object", looks[3]);
	}

	[Fact]
	public void GravityComesAtTheNextCheckAfterCountIsTwoAndOnlyOnce()
	{
		// The look 0.4 seconds after count is set still shows kinematic and the one 0.3 seconds
		// later does not; the trailing wait 3 leaves room for a repeated log line, which must not
		// come.
		var output = Host.Run("wait 3; gravity; wait 0.4; look; wait 0.3; look; wait 3");
		var looks = output.Split("active: ");
		Assert.Contains("kinematic True", looks[1]);
		Assert.Contains("kinematic False", looks[2]);
		Assert.Equal(1, Count(output, "ActivateGravity of car Object"));
	}

	[Fact]
	public void ParkingNeedsAllFourWheelAreasThenRestartsAndShowsTheTruck()
	{
		// Three areas hit in one frame are expected to leave the spot and main screen shown; the
		// fourth hides wl4, the spot and the main screen while wl3 stays, and the truck shows only
		// in the look a second later.
		var output = Host.Run("wait 3; wheel wl1; wheel wl2; wheel wl3; wait 0.02; look; wheel wl4; wait 0.02; look; wait 1; look");
		var looks = output.Split("active: ");
		Assert.True(Host.Shows(looks[1], "parkingSpot") && Host.Shows(looks[1], "mainScreen"));
		Assert.False(Host.Shows(looks[1], "truck"));
		Assert.False(Host.Shows(looks[2], "wl4") || Host.Shows(looks[2], "parkingSpot") || Host.Shows(looks[2], "mainScreen"));
		Assert.True(Host.Shows(looks[2], "wl3"));
		Assert.False(Host.Shows(looks[2], "truck"));
		Assert.True(Host.Shows(looks[3], "truck"));
		Assert.Equal(2, Count(output, "PLz ActivateCar"));
		// Here a leave follows each wheel, and the fourth area is expected to stay shown, so an
		// area the wheel has left must not count toward parking.
		var passedOver = Host.Looks("wait 3; wheel wl1; leave wl1; wheel wl2; leave wl2; wheel wl3; leave wl3; wheel wl4; wait 0.02; look")[0];
		Assert.True(Host.Shows(passedOver, "wl4") && Host.Shows(passedOver, "parkingSpot") && Host.Shows(passedOver, "mainScreen"));
	}

	[Fact]
	public void LevelSetUpFollowsTheLevelAndTheGameMode()
	{
		// Three loads: level 1 with gameMode unset, level 3 with gameMode 1, then gameMode 3; a
		// crash value saved before the level is expected not to open the crash panel, and brk's x
		// is expected to be 96.3, 94 and 0.
		var output = Host.Run("pref crash 1; wait 2.7; look; pref gameMode 1; level 3; load; wait 2.7; look; pref gameMode 3; load; wait 2.7; look");
		var looks = output.Split("active: ");
		Assert.False(Host.Shows(looks[1], "crashPanel"));
		Assert.True(Host.Shows(looks[1], "stearing") && Host.Shows(looks[1], "level1") && Host.Shows(looks[1], "backCam"));
		Assert.False(Host.Shows(looks[1], "frontCam_2"));
		Assert.Contains("_currentLvl: Level: 1\n", looks[1]);
		Assert.Contains("brk (96.3, 3.4, 92)", looks[1]);
		Assert.True(Host.Shows(looks[2], "level3"));
		Assert.False(Host.Shows(looks[2], "stearing") || Host.Shows(looks[2], "level1"));
		Assert.Contains("_currentLvl: Level: 3\n", looks[2]);
		Assert.Contains("brk (94, 3.4, 92)", looks[2]);
		Assert.False(Host.Shows(looks[3], "stearing"));
		Assert.Contains("brk (0, 0, 0)", looks[3]);
		Assert.Contains("AdMob: a banner was asked for", output);
	}

	[Fact]
	public void TimerCountsGameSecondsAndStandsStillPausedOrWon()
	{
		// Expected readings 4, 4, 5, 5: two paused seconds add nothing because timeScale 0 stops
		// game time, one played second adds one, and a win stops the count.
		var looks = Host.Looks("wait 3.5; look; tap PauseBtn; wait 2; look; tap PlayBtn; wait 1; look; win; wait 2; look");
		Assert.Contains("_timerTxt: 4\n", looks[0]);
		Assert.Contains("_timerTxt: 4\n", looks[1]);
		Assert.Contains("_timerTxt: 5\n", looks[2]);
		Assert.Contains("_timerTxt: 5\n", looks[3]);
	}

	[Fact]
	public void PauseFreezesAndMutesWithSoundOnAndPlayUndoesIt()
	{
		// looks[0] holds the refusal of the first tap, since PlayBtn starts inactive and Find
		// skips it.
		var output = Host.Run("pref Snd 1; wait 3; tap PlayBtn; look; tap PauseBtn; look; tap PlayBtn; look");
		var looks = output.Split("active: ");
		Assert.Contains("not done: 'tap PlayBtn'", looks[0]);
		Assert.Contains("timeScale 1, volume 1,", looks[1]);
		Assert.True(Host.Shows(looks[2], "PlayBtn"));
		Assert.False(Host.Shows(looks[2], "PauseBtn"));
		Assert.Contains("timeScale 0, volume 0,", looks[2]);
		Assert.True(Host.Shows(looks[3], "PauseBtn"));
		Assert.False(Host.Shows(looks[3], "PlayBtn"));
		Assert.Contains("timeScale 1, volume 1,", looks[3]);
	}

	[Fact]
	public void SoundButtonsSwitchAndSaveTheSetting()
	{
		// The third look follows a load and still shows SoundOn with volume 1, so the sound state
		// must come from the saved setting, not the scene.
		var looks = Host.Looks("wait 3; look; tap SoundOff; look; load; wait 3; look; tap SoundOn; look");
		Assert.True(Host.Shows(looks[0], "SoundOff") && !Host.Shows(looks[0], "SoundOn"));
		Assert.Contains("volume 0,", looks[0]);
		Assert.True(Host.Shows(looks[1], "SoundOn") && !Host.Shows(looks[1], "SoundOff"));
		Assert.Contains("volume 1,", looks[1]);
		Assert.True(Host.Shows(looks[2], "SoundOn"));
		Assert.Contains("volume 1,", looks[2]);
		Assert.True(Host.Shows(looks[3], "SoundOff") && !Host.Shows(looks[3], "SoundOn"));
		Assert.Contains("volume 0,", looks[3]);
	}

	[Fact]
	public void MusicFollowsItsSettingEveryFrame()
	{
		// One frame between setting music and looking, with no reload, so the music source must
		// follow the setting each frame.
		var looks = Host.Looks("pref music 0; wait 0.02; look; pref music 1; wait 0.02; look");
		Assert.Contains("musicBg False", looks[0]);
		Assert.Contains("musicBg True", looks[1]);
	}

	[Fact]
	public void CameraButtonShowsExactlyOneCamera()
	{
		var looks = Host.Looks("wait 3; look; tap cameraBtn; look; tap cameraBtn; look");
		Assert.True(Host.Shows(looks[0], "backCam") && !Host.Shows(looks[0], "frontCam_2"));
		Assert.True(Host.Shows(looks[1], "frontCam_2") && !Host.Shows(looks[1], "backCam"));
		Assert.True(Host.Shows(looks[2], "backCam") && !Host.Shows(looks[2], "frontCam_2"));
	}

	[Fact]
	public void LeavingReloadsTheSceneOrAsksForTheMenuAndLoadingScenes()
	{
		// Reset is tapped while paused and timeScale is expected back at 1; _MenuPage and
		// _LoadingPage are never registered with Engine, so their loads log that they are not in
		// the build and the scene stays, which the counts check.
		var output = Host.Run("wait 3; tap PauseBtn; tap reset; wait 0.04; look; wait 3; tap mainmenuBtn; wait 0.02; look; win; wait 0.02; tap nextBtn; pref crash 1; wait 0.02; tap reloadBtn; look");
		var looks = output.Split("active: ");
		Assert.Contains("timeScale 1,", looks[1]);
		Assert.False(Host.Shows(looks[1], "mainScreen"));
		Assert.Equal(2, Count(output, "PLz ActivateCar"));
		Assert.Contains("main manu btn clk", looks[1]);
		Assert.Contains("Scene '_MenuPage' is not in the build", looks[1]);
		Assert.True(Host.Shows(looks[2], "mainScreen"));
		Assert.Contains("level clicked :2", looks[2]);
		Assert.Equal(2, Count(looks[2], "Scene '_LoadingPage' is not in the build"));
		Assert.Contains("timeScale 1,", looks[3]);
	}

	[Fact]
	public void MoreGamesOpensThePublishersPage()
	{
		// Of the three MoreGBtn copies, Find reaches the one under mainScreen.
		Assert.Contains("OpenURL market://search?q=pub:Sample+Studio\n", Host.Run("wait 3; tap MoreGBtn"));
	}

	[Fact]
	public void LevelCompleteShowsThePopupAndUnlocksOnlyFromTheHighestLevel()
	{
		// Winning the saved highest level 2 is expected to raise levelNo and the saved level to 3;
		// winning level 1 while paused raises levelNo to 2, keeps level 3 and restores timeScale
		// 1; winning level 9 sets both back to 1.
		var looks = Host.Looks("pref Snd 1; pref level 2; level 2; wait 3; win; wait 0.1; look; pref Snd 0; level 1; load; wait 3; tap PauseBtn; win; wait 0.1; look; level 9; pref level 9; load; wait 3; win; wait 0.1; look");
		Assert.Contains("_levelText: Level 2 Completed\n", looks[0]);
		Assert.True(Host.Shows(looks[0], "GameOverPanel") && Host.Shows(looks[0], "finishPanel") && Host.Shows(looks[0], "nextBtn"));
		Assert.False(Host.Shows(looks[0], "reloadBtn") || Host.Shows(looks[0], "mainScreen") || Host.Shows(looks[0], "car"));
		Assert.Contains("gameOver True", looks[0]);
		Assert.Contains("levelNo 3, level 3", looks[0]);
		Assert.Contains("timeScale 1,", looks[1]);
		Assert.Contains("gameOver False", looks[1]);
		Assert.Contains("levelNo 2, level 3", looks[1]);
		Assert.Contains("_levelText: Game Finished\nTap More Games\n", looks[2]);
		Assert.True(Host.Shows(looks[2], "reloadBtn"));
		Assert.Contains("levelNo 1, level 1", looks[2]);
	}

	[Fact]
	public void CrashShowsThePopupOnceAndStopsTheCar()
	{
		// The extra 0.1 seconds after the crash gives room for a second popup, and the in code log
		// must still appear only once.
		var output = Host.Run("wait 3; pref crash 1; wait 0.02; look; wait 0.1");
		var look = output.Split("active: ")[1];
		Assert.False(Host.Shows(look, "mainScreen"));
		Assert.True(Host.Shows(look, "GameOverPanel") && Host.Shows(look, "crashPanel") && Host.Shows(look, "reloadBtn"));
		Assert.Contains("CarControllerV2 False", look);
		Assert.Contains("timeScale 0,", look);
		Assert.Equal(1, Count(output, "in code"));
	}
}
