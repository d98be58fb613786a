/*
 * Runs the game's menu and in-level interface scripts one frame at a time. Each test builds its
 * scripts on Host's empty scene and steps the Engine. It then clicks buttons, found by the GUI
 * style they were last drawn with, or taps keys. Finally it checks the drawn textures, the loaded
 * level, the time scale and the PlayerPrefs values that result. Menu, Pause and GameOver build the
 * shared scenes. Static flags such as the spotters' isPause or isGameOver are set directly to put
 * a scene into a given state. Buttons are told apart only by their index in Skin.customStyles, so
 * each index must match the style the script draws with.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Splash, level selection, loading, pause, game over, kills and night vision.</summary>
public class MenuTests : Host
{
	[Fact]
	public void SplashLogsTheScreenDrawsThePromptAndAnyKeyLoadsLevel1()
	{
		// The analytics object is made before the splash, so the splash finds it on its first
		// frame.
		var analytics = Make("analytics").AddComponent<GoogleAnalyticsV3>();
		var splash = Fill(Make("splash").AddComponent<tap_to_continue>());
		Engine.Step();
		Assert.Equal(new[] { "StartSession", "LogScreen Tap to Continue" }, analytics.logged);
		var prompt = Engine.Drawn.Single(d => d.texture == splash.tap_to1).rect;
		// Close compares each of x, y, width and height to within 0.001, so float rounding in the
		// layout cannot fail the check.
		Assert.Equal(new[] { 332.8, 504, 640, 108 }, new double[] { prompt.x, prompt.y, prompt.width, prompt.height }, new Close());
		Assert.True(Drawn(splash.tap_to));
		// A one-frame press is enough for any key to load level 1.
		Tap(KeyCode.Space);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SplashCarriesOnWithoutAnalytics()
	{
		// With no GoogleAnalyticsV3 in the scene, the splash must run without errors and load no
		// level by itself, so loadedLevel stays 0.
		Fill(Make("splash").AddComponent<tap_to_continue>());
		Engine.Step();
		Assert.Empty(Engine.Errors);
		Assert.Equal(0, Application.loadedLevel);
	}

	levelslection Menu()
	{
		// Level1.Index is registered with an empty builder, so a load of it only changes
		// loadedLevel.
		Engine.RegisterLevel(Level1.Index, "LEVEL1FINAL", () => { });
		var menu = Make("menu");
		menu.AddComponent<AudioSource>();
		var script = Fill(menu.AddComponent<levelslection>());
		script.skins = Skin;
		// One frame draws the menu's buttons, which Click needs before it can find them in
		// Engine.Drawn.
		Engine.Step();
		return script;
	}

	[Fact]
	public void LevelSelectionPlaysLevel1FromPageZero()
	{
		var menu = Menu();
		Assert.Equal(0, PlayerPrefs.GetInt("menuscene"));
		Assert.Equal(1, PlayerPrefs.GetInt("LoadLevel"));
		Assert.True(Drawn(menu.uLevel1));
		// The value is preset to 5 so that the test can see the play button write 0.
		PlayerPrefs.SetInt("LoadFromLevelSelection", 5);
		Click(Skin.customStyles[9]);
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("LoadFromLevelSelection"));
		Assert.Equal(Level1.Index, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void PageNIsLockedUntilLevelNIsClearedThenPlaysLevel3PlusN(int page)
	{
		var menu = Menu();
		for (int turn = 0; turn < page; turn++)
		{
			// Style 8 is the next arrow. Each click is followed by a Step so the click is handled
			// before the next one.
			Click(Skin.customStyles[8]);
			Engine.Step();
		}
		// The extra frame draws the reached page in its settled state.
		Engine.Step();
		var art = typeof(levelslection).GetField("uLevel" + (page + 1));
		var locked = typeof(levelslection).GetField("uLevel" + (page + 1) + "_lock");
		Assert.True(Drawn((Texture)locked.GetValue(menu)));
		Assert.Null(Button(Skin.customStyles[9]));
		// Clearing the level numbered after the page unlocks that page. For example, page 2 needs
		// level2cleared and then plays level 5.
		PlayerPrefs.SetString("level" + page + "cleared", "true");
		Engine.Step();
		Assert.True(Drawn((Texture)art.GetValue(menu)));
		Click(Skin.customStyles[9]);
		Engine.Step();
		Assert.True(Engine.ActivityIndicatorOn);
		Assert.Equal(3 + page, Application.loadedLevel);
	}

	[Fact]
	public void TheNextArrowStopsAtPage4AndTheBackArrowBringsItBack()
	{
		var menu = Menu();
		PlayerPrefs.SetString("SoundOn", "True");
		for (int page = 1; page <= 4; page++)
		{
			Click(Skin.customStyles[8]);
			Engine.Step();
		}
		Assert.Equal(4, menu.counter);
		// SoundOn is "True", so each of the four accepted clicks plays buttonClick once.
		Assert.Equal(4, Played(menu.audio, menu.buttonClick));
		Engine.Step();
		// On page 4 the next arrow is no longer drawn.
		Assert.Null(Button(Skin.customStyles[8]));
		Click(Skin.customStyles[10]);
		Engine.Step();
		// The second Step redraws the page, so the next arrow can be looked up again.
		Engine.Step();
		Assert.Equal(3, menu.counter);
		Assert.NotNull(Button(Skin.customStyles[8]));
	}

	[Fact]
	public void HomeLoadsLevel1SilentlyWhileSoundIsOff()
	{
		var menu = Menu();
		var speaker = menu.audio;
		// SoundOn is never set in this test, so the home click (style 11) must make no sound.
		Click(Skin.customStyles[11]);
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Played(speaker, menu.buttonClick));
	}

	[Fact]
	public void TheLoadValueRisesEvery15PhysicsSteps()
	{
		var menu = Menu();
		// The boundary falls between these calls: 13 frame times leave loadValue at 1, and one
		// more frame raises it to 2.
		Engine.Run(13 * Engine.FrameTime);
		Assert.Equal(1, menu.loadValue);
		Engine.Step();
		Assert.Equal(2, menu.loadValue);
	}

	[Fact]
	public void TheLoadingScreenLoadsLevel1AndLogsWhenDone()
	{
		Engine.RegisterLevel(Level1.Index, "LEVEL1FINAL", () => { });
		Make("loading").AddComponent<loadingscene>();
		Engine.Step();
		Assert.Equal(Level1.Index, Application.loadedLevel);
		Assert.Contains("Loading complete", Engine.Log);
	}

	/// <summary>
	/// The level is loaded before GamePlay is added, so GamePlay's first frame sees that level
	/// number. The analytics object is there to receive its screen log.
	/// </summary>
	GamePlay Pause(int level)
	{
		Engine.LoadLevel(level);
		Make("analytics").AddComponent<GoogleAnalyticsV3>();
		var ui = Make("ui");
		ui.AddComponent<AudioSource>();
		var game = Fill(ui.AddComponent<GamePlay>());
		Engine.Step();
		return game;
	}

	[Theory]
	[InlineData(2, null)]
	[InlineData(3, "Level 1 Scene")]
	[InlineData(4, "Level 2 Scene")]
	[InlineData(5, "Level 3 Scene")]
	[InlineData(6, "Level 4 Scene")]
	[InlineData(7, "Level 5 Scene")]
	public void EachLevelLogsItsScreen(int level, string screen)
	{
		// The value is preset to 1 to show that GamePlay's first frame resets it to 0.
		PlayerPrefs.SetInt("dont_reduce_health", 1);
		Pause(level);
		// Level 2 logs no screen. Levels 3 to 7 log "Level 1 Scene" to "Level 5 Scene".
		Assert.Equal(screen == null ? new string[0] : new[] { "LogScreen " + screen }, GoogleAnalyticsV3.instance.logged);
		Assert.Equal(0, PlayerPrefs.GetInt("dont_reduce_health"));
	}

	[Fact]
	public void EscapePausesAndRResumes()
	{
		var game = Pause(3);
		Tap(KeyCode.Escape);
		Assert.True(GamePlay.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		// The Paused art appears only on the frame after the pause.
		Engine.Step();
		Assert.True(Drawn(game.Paused));
		Tap(KeyCode.R);
		Assert.False(GamePlay.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void TheResumeButtonClearsEveryPauseFlag()
	{
		Pause(4);
		// These flags belong to other scripts. The resume button (style 13) must clear them along
		// with GamePlay's own flag.
		Spotter1.isPause = true;
		Spotter2.isPause = true;
		Engine.Step();
		Click(Skin.customStyles[13]);
		Engine.Step();
		Assert.False(Spotter1.isPause || Spotter2.isPause || GamePlay.isPause);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(14, 6)]
	[InlineData(12, 1)]
	public void RestartReloadsTheLevelAndMenuLoadsLevel1(int style, int level)
	{
		var game = Pause(6);
		// Style 0 opens the pause dialog. Two frames pass so the dialog's buttons are drawn before
		// one is clicked.
		Click(Skin.customStyles[0]);
		Engine.Step();
		Engine.Step();
		Click(Skin.customStyles[style]);
		Engine.Step();
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		// Unity's == treats a destroyed object as null, so this passes once the level load has
		// destroyed GamePlay.
		Assert.True(game == null);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void InLevel3ThePauseDialogParksSniperModeAndResumeRestoresIt()
	{
		Pause(3);
		// In level 3, drawing the pause dialog sets counter from 1 to 0, and resume sets it back
		// to 1.
		SniperScript.aimtrue = true;
		SniperScript.counter = 1;
		GamePlay.isPause = true;
		Engine.Step();
		Assert.Equal(0, SniperScript.counter);
		Click(Skin.customStyles[13]);
		Engine.Step();
		Assert.Equal(1, SniperScript.counter);
	}

	[Fact]
	public void NoPauseButtonOnceALevelIsPassedOrLost()
	{
		Pause(3);
		Assert.NotNull(Button(Skin.customStyles[0]));
		// The pause button is hidden while either Spotter12.pass or patrolEnemy2.fail is set.
		Spotter12.pass = true;
		Engine.Step();
		Assert.Null(Button(Skin.customStyles[0]));
		Spotter12.pass = false;
		patrolEnemy2.fail = true;
		Engine.Step();
		Assert.Null(Button(Skin.customStyles[0]));
	}

	GameOverScript GameOver()
	{
		Engine.LoadLevel(5);
		var ui = Make("ui");
		ui.AddComponent<AudioSource>();
		// No Step is taken here, so a test can set flags before the script's first frame.
		return Fill(ui.AddComponent<GameOverScript>());
	}

	[Fact]
	public void AFailedMissionStopsTimeAndShowsTheGameOverDialog()
	{
		// Flags set before the first frame are cleared on it, and the time scale is reset to 1
		// without showing the dialog.
		Spotter.isGameOver = patrolEnemy2.fail = true;
		Time.timeScale = 0.5f;
		var over = GameOver();
		Engine.Step();
		Assert.False(Spotter.isGameOver || patrolEnemy2.fail);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Drawn(over.GameOver));
		// A game-over flag raised after the first frame shows the dialog, hides spoter, stops time
		// and writes GameOver = 1.
		Spotter1.isGameOver = true;
		Engine.Step();
		Assert.False(over.spoter.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn(over.GameOver));
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		// GameOver stays at 0 on the next frame, so it is written once rather than on every frame.
		PlayerPrefs.SetInt("GameOver", 0);
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		// Style 15 leaves for level 1 and restarts time.
		Click(Skin.customStyles[15]);
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RetryReloadsTheLevelWithTimeRunning()
	{
		GameOver();
		Engine.Step();
		Spotter12.isGameOver = true;
		Engine.Step();
		// Style 16 reloads the current level, which is 5 here.
		Click(Skin.customStyles[16]);
		Engine.Step();
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void KillsShowsTheCountAndABeatenBestIsSavedAtDeath()
	{
		var tally = Fill(Make("kills").AddComponent<kills>());
		Spotter.playerHealth = 100;
		Engine.Step();
		kills.count = 3;
		Engine.Step();
		// The count is drawn with a leading space.
		Assert.Contains(Engine.Drawn, d => d.text == " 3");
		PlayerPrefs.SetInt("bestscore", 2);
		// At death the count of 3 beats the saved 2, so the script stores it and sets lead to 1.
		Spotter.playerHealth = 0;
		Engine.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("bestscore"));
		Assert.Equal(1, PlayerPrefs.GetInt("lead"));
	}

	[Fact]
	public void ABestScoreThatIsNotBeatenStays()
	{
		Fill(Make("kills").AddComponent<kills>());
		PlayerPrefs.SetInt("bestscore", 10);
		// Health is already 0 when the count of 9 arrives. It does not beat 10, so bestscore keeps
		// 10 and lead stays 0.
		Spotter.playerHealth = 0;
		Engine.Step();
		kills.count = 9;
		Engine.Step();
		Assert.Equal(10, PlayerPrefs.GetInt("bestscore"));
		Assert.Equal(0, PlayerPrefs.GetInt("lead"));
	}

	[Fact]
	public void FTogglesNightVisionAndItsOverlay()
	{
		var vision = Fill(Make("vision").AddComponent<nightVision>());
		vision.texture = new Texture2D(8, 8);
		// A flag that is already true on the first frame leaves the light off.
		vision.isNightVision = true;
		Engine.Step();
		Assert.False(vision.NightVisionLight.activeSelf);
		vision.isNightVision = false;
		Tap(KeyCode.F);
		Assert.True(vision.isNightVision && vision.NightVisionLight.activeSelf);
		var overlay = Engine.Drawn.Single(d => d.texture == vision.texture);
		// The overlay covers the full 1280 by 720 screen at half alpha.
		Assert.Equal(new Rect(0, 0, 1280, 720), overlay.rect);
		Assert.Equal(0.5f, overlay.color.a);
		Tap(KeyCode.F);
		Assert.False(vision.isNightVision || vision.NightVisionLight.activeSelf);
		Assert.False(Drawn(vision.texture));
	}
}
