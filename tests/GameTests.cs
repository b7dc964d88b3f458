/*
 * Plays the Game scene and the screens around it through the host's text commands, then checks the
 * objects, saved values and files that result. Each test optionally marks the tutorial done, sets
 * any static settings or prefs, boots at a screen size, and then calls Do with commands such as
 * "click <object> <method> [arg]", "tap <cell>", "wait <seconds>" and "key escape". Do returns
 * what the host printed, such as a scene change or a quit. Place fixes the current piece's slot
 * and colour before the tap, so the test decides each placement rather than the piece that was
 * dealt.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Game scene, its dialogs, labels, audio, screens and the start.
/// </summary>
public class GameTests : PlayerTest
{
	/// <summary>
	/// With the tutorial marked done, Boot opens Main, unlike the tutorial test, which boots
	/// straight into Game. ClickPlay is therefore what enters the Game scene. The default size
	/// matches Screen's own 1080x1920.
	/// </summary>
	void OpenGame(int width = 1080, int height = 1920)
	{
		TutorialDone();
		Boot(width, height);
		Do("click ButtonHandlerMain ClickPlay");
	}

	static Hexagon Cell(string name) { return Get<Hexagon>(name); }
	/// <summary>
	/// The piece at index 0 is the one a tap places. After the tap the queue shifts up, and a new
	/// piece keeps its length at 2.
	/// </summary>
	static Piece Current { get { return GameController.instance._pieces[0].GetComponent<Piece>(); } }
	/// <summary>
	/// Reads the score label, so it throws if the label holds anything but an integer.
	/// </summary>
	static int Score { get { return int.Parse(Text("score")); } }

	// Places the current piece into the given slot of a cell, with the given colour.
	static void Place(string cell, int slot, int color = 0)
	{
		// rotationIndex picks which of the cell's slots (0-5) the slice fills, and colorIndex
		// picks its colour. For example, slot 2 with colour 0 gives elementsFilled [2] and
		// elementsFilledColor[2] == 0.
		Current.rotationIndex = slot;
		Current.colorIndex = color;
		Do("tap " + cell);
	}

	[Fact]
	public void TapPlacesTheCurrentSliceScoresAndBringsTheNextPiece()
	{
		OpenGame();
		// Taken before the tap to show that the second piece moves to the front.
		GameObject next = GameController.instance._pieces[1];
		Place("hex0", 2);
		Assert.Equal(new[] { 2 }, Cell("hex0").elementsFilled);
		Assert.Equal(0, Cell("hex0").elementsFilledColor[2]);
		// One slice in the default mode is worth 1 point.
		Assert.Equal(1, Score);
		Assert.Same(next, GameController.instance._pieces[0]);
		Assert.Equal(2, GameController.instance._pieces.Count);
	}

	[Fact]
	public void OccupiedSlotGivesTheErrorAndPlacesNothing()
	{
		OpenGame();
		Place("hex0", 2);
		// The same slot with another colour: the error shows, and the first slice's colour 0 and
		// the score of 1 stay.
		Place("hex0", 2, 1);
		Assert.Equal("error", Get<Animator>("hex0").lastTrigger);
		// The error sound plays on SoundsManager's first audio source.
		Assert.Same(SoundsManager.Instance.sfx_error, SoundsManager.Instance.audiosources[0].lastPlayed);
		Assert.Equal(new[] { 2 }, Cell("hex0").elementsFilled);
		Assert.Equal(0, Cell("hex0").elementsFilledColor[2]);
		Assert.Equal(1, Score);
	}

	[Theory]
	[InlineData(false, 15, "point", "+10")]
	[InlineData(true, 10, "pt", "+5")]
	public void SixthSliceCompletesTheCellAndEmptiesIt(bool mixed, int score, string point, string text)
	{
		OpenGame();
		// Slots 0-5 fill the whole cell. In the mixed case only the last slice has colour 1.
		for (int slot = 0; slot < 6; slot++)
			Place("hex3", slot, mixed && slot == 5 ? 1 : 0);
		// The sixth slice earns the completion bonus instead of its own point. One colour gives 5
		// x 1 + 10 = 15, shown as +10 on "point"; mixed colours give 5 x 1 + 5 = 10, shown as +5
		// on "pt".
		Assert.Equal(score, Score);
		GameObject shown = Cell("hex3").GetComponentsInChildren<TextMesh>(true).First(t => t.name == point).gameObject;
		Assert.Equal(text, shown.GetComponent<TextMesh>().text);
		Assert.True(shown.activeSelf);
		Assert.Equal(1, CounterCompletedHexagons.instance.completed);
		Assert.Empty(Cell("hex3").elementsFilled);
		// Completion empties the cell: no filled slots, and every colour entry is back at 100, the
		// value an empty slot holds.
		Assert.All(Cell("hex3").elementsFilledColor, c => Assert.Equal(100, c));
		// Slot 5 is listed free seven times in freeSlots, so the emptied hex3 takes a new slice
		// there at once.
		Assert.Equal(7, GameController.instance.freeSlots.Count(s => s == 5));
		Place("hex3", 5);
		Assert.Equal(new[] { 5 }, Cell("hex3").elementsFilled);
	}

	[Theory]
	[InlineData(false, 4)]
	[InlineData(true, 3)]
	public void ScoreFactorFollowsTheAdvanceModeOrTheTunichMultiplier(bool tunich, int points)
	{
		// Set before Boot. With multiply at 3, the same slice scores 4 under the default Advanced
		// rules and 3 under tunich rules.
		GameSettings.tunichRules = tunich;
		TutorialDone();
		Boot();
		// Mode 2 is the mode whose Main label reads "Advanced" in the label test.
		Do("click ButtonHandlerMain ClickMode 2", "click ButtonHandlerMain ClickPlay");
		GameController.instance.multiply = 3;
		Place("hex0", 0);
		Assert.Equal(points, Score);
		Do("click GameController Save");
		// The score is saved per mode under "score" plus the mode number. SecurePlayerPrefs
		// ignores its password here, so "x" reads the saved value.
		Assert.Equal(points, SecurePlayerPrefs.GetInt("score2", "x"));
		// A new game from game over clears both the shown score and the saved one.
		Do("click ButtonHandlerGame ClickNewGameFromGameOver");
		Assert.Equal(0, Score);
		Assert.Equal(0, SecurePlayerPrefs.GetInt("score2", "x"));
	}

	[Fact]
	public void TimerRunsOutIntoTheSecondChanceThenGameOver()
	{
		OpenGame();
		// Twelve seconds before any placement bring no second chance.
		Do("wait 12");
		Assert.False(Find("DialogSecondChance").activeSelf);
		Place("hex0", 0);
		Do("wait 6");
		Place("hex1", 0);
		Do("wait 6");
		// The second chance is still hidden 6 s after the second placement and is shown 10 s after
		// it.
		Assert.False(Find("DialogSecondChance").activeSelf);
		Do("wait 4");
		Assert.True(Find("DialogSecondChance").activeSelf);
		// 4.5 s later the game is finished and the game-over canvas is up.
		Do("wait 4.5");
		Assert.True(GameController.instance.IsFinished());
		Assert.True(Find("GameOverCanvas").activeSelf);
	}

	[Fact]
	public void RewardedVideoFreezesTheTimerAndWhitensTheBar()
	{
		OpenGame();
		Place("hex0", 0);
		// The click freezes the timer. Five seconds later the second chance, which the previous
		// test shows by 10 s after a placement, has still not appeared.
		Do("wait 10", "click AllDialogs ClickWatchRW", "wait 5");
		Assert.False(Find("DialogSecondChance").activeSelf);
		Assert.True(TimerGame.instance.isFreezing);
		Assert.Equal(Color.white, Get<Image>("bar").color);
		// Eleven seconds after the click the freeze is over, the bar has its colour back and the
		// game is still running.
		Do("wait 6");
		Assert.False(TimerGame.instance.isFreezing);
		Assert.NotEqual(Color.white, Get<Image>("bar").color);
		Assert.False(GameController.instance.IsFinished());
	}

	[Fact]
	public void GameOverMagnifierAndNewGame()
	{
		// Stored before Boot so the music starts unmuted for the clip checks below.
		PlayerPrefsX.SetBool("isMuteMusic", false);
		OpenGame();
		Place("hex0", 0);
		Do("click GameController GameOver");
		Assert.Equal("loop_gameover", AudioManager.Instance.ad.clip.name);
		Assert.True(Find("GameOverCanvas").activeSelf);
		// The board sits at x = 0. The magnifier moves the camera there and hides the game-over
		// canvas; releasing it moves the camera off again and brings the canvas back.
		float board = 0f;
		Do("click ButtonHandlerGame ClickMagnifier");
		Assert.False(Find("GameOverCanvas").activeSelf);
		Assert.Equal(board, Find("Main Camera").transform.position.x);
		Do("click ButtonHandlerGame ReliseMagnifier");
		Assert.True(Find("GameOverCanvas").activeSelf);
		Assert.NotEqual(board, Find("Main Camera").transform.position.x);
		// Escape on the game-over screen starts a new game: the canvas closes, the camera returns
		// to the board, the cell and score are cleared, and the game loop plays.
		Do("key escape");
		Assert.False(GameController.instance.IsFinished());
		Assert.False(Find("GameOverCanvas").activeSelf);
		Assert.Equal(board, Find("Main Camera").transform.position.x);
		Assert.Empty(Cell("hex0").elementsFilled);
		Assert.Equal(0, Score);
		Assert.Equal("loop_game", AudioManager.Instance.ad.clip.name);

		Place("hex0", 0);
		// The same reset, this time through the pause dialog's New Game, is checked after 0.1 s of
		// frames.
		Do("click ButtonHandlerGame ClickPause", "click AllDialogs ClickNewGame", "wait 0.1");
		Assert.Empty(Cell("hex0").elementsFilled);
		Assert.Equal(0, Score);
	}

	[Fact]
	public void NormalModeFromMainBackSavesTheBoardAndReopeningRestoresIt()
	{
		TutorialDone();
		Boot();
		// Mode 1 is Normal, and its saved board lives in Shexagons1.json.
		Do("click ButtonHandlerMain ClickMode 1", "click ButtonHandlerMain ClickPlay");
		Place("hex4", 3, 2);
		Assert.Equal(2, Score);
		int next = Current.rotationIndex;
		// Going back to Main saves the score under score1 and the board as JSON. Do returns the
		// host's scene-change line.
		Assert.Equal("scene: Main\n", Do("click ButtonHandlerGame ClickBack"));
		Assert.Equal(2, SecurePlayerPrefs.GetInt("score1", "x"));
		Assert.Contains("\"elementsFilled\":[3]", File.ReadAllText(Path.Combine(data, "Shexagons1.json")));
		// The tutorial's and the other modes' files, which are not played here, hold exactly the
		// text of the Resources seed paired with each name.
		string[,] seeds = { { "ShexagonsTutorial", "hexagons_tutorial" }, { "SpiecesTutorial", "pieces_tutorial" },
			{ "Shexagons0", "hexagons_game" }, { "Spieces0", "pieces_game" }, { "Shexagons2", "hexagons_game" }, { "Spieces2", "pieces_game" } };
		for (int i = 0; i < seeds.GetLength(0); i++)
			Assert.Equal(Resources.Load<TextAsset>(seeds[i, 1]).text, File.ReadAllText(Path.Combine(data, seeds[i, 0] + ".json")));
		// Playing again restores the slice, its colour, the queued piece's slot and the score.
		Do("click ButtonHandlerMain ClickPlay");
		Assert.Equal(new[] { 3 }, Cell("hex4").elementsFilled);
		Assert.Equal(2, Cell("hex4").elementsFilledColor[3]);
		Assert.Equal(next, Current.rotationIndex);
		Assert.Equal(2, Score);
	}

	[Fact]
	public void TutorialRunsFromHandToGiftAndThenTheGameOpensMain()
	{
		// Without TutorialDone, the first boot opens the Game scene in tutorial mode with the hand
		// shown.
		Boot();
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.True(Find("hand").activeSelf);
		Assert.Equal("Tap a cell to drop the slice in its slot", Text("hint"));
		Do("tap hex0");
		// The tap moves the tutorial to step 1 and starts the timer. Two seconds later the timer
		// has stopped and the continue button reads OK at full scale.
		Assert.Equal(1, HandSlicesGamePlayer.instance.steps);
		Assert.True(TimerGame.instance.isToCount);
		Do("wait 2");
		Assert.False(TimerGame.instance.isToCount);
		Assert.Equal("OK", Text("label"));
		Assert.Equal(Vector3.one, Find("btContinue").transform.localScale);
		// Continue opens the tutorial dialog. Closing it moves to step 2 and relabels the button
		// Play.
		Do("click btContinue ClickButton");
		Assert.True(Find("DialogTutorial").activeSelf);
		Do("click AllDialogs ClickClose");
		Assert.Equal(2, HandSlicesGamePlayer.instance.steps);
		Assert.Equal("Play", Text("label"));
		Do("click btContinue ClickButton");
		Assert.False(HandSlicesGamePlayer.instance.isTutorial);
		// Leaving the tutorial offers a 1000-diamond gift. Taking it saves 1000 under _dm and
		// shows it.
		Assert.Equal("1000", Text("gift"));
		Do("click AllDialogs ClickGotGift", "wait 0.5");
		Assert.Equal(1000, SecurePlayerPrefs.GetInt("_dm", "x"));
		Assert.Equal("1000", Text("diamonds"));
		// After a restart the tutorial counts as done, so Boot opens Main.
		Host.Reset();
		Boot();
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DialogsOpenCloseAndEscape()
	{
		OpenGame();
		// Escape opens Pause when no dialog is up and closes it when Pause is up.
		Do("key escape");
		Assert.True(Find("DialogPause").activeSelf);
		Do("key escape");
		Assert.False(AllDialogs.instance.isADialogActive());
		Do("click ButtonHandlerGame ClickStore");
		Assert.True(Find("DialogStore").activeSelf);
		// Each escape closes the open dialog before the next one opens. The diamond tip costs 500
		// and the freeze tip is free.
		Do("key escape", "click ButtonHandlerGame ClickInfoScore");
		Assert.True(Find("DialogTipDiamonds").activeSelf);
		Assert.Equal("500", Text("cost"));
		Do("key escape", "click AllDialogs ShowTipFreeze");
		Assert.True(Find("DialogTipFreeze").activeSelf);
		Assert.Equal("Free", Text("cost"));
		// A second ShowTipFreeze opens nothing.
		Do("key escape", "click AllDialogs ShowTipFreeze");
		Assert.False(AllDialogs.instance.isADialogActive());
		// The first ShowTestAds call shows the ads' enabled state; the next call shows their
		// availability.
		Do("click AllDialogs ShowTestAds");
		Assert.Equal("TEST ADS_ENABLED", Text("testA"));
		Do("wait 1.5", "click AllDialogs ShowTestAds");
		Assert.Equal("TEST ADS_AVAILABLE", Text("testA"));

		Do("wait 1.5", "click ButtonHandlerGame ClickBack");
		// Escape in Info goes back to Main, and escape in Main quits.
		Assert.Equal("scene: Info\n", Do("click ButtonHandlerMain ClickInfo"));
		Assert.Equal("scene: Main\n", Do("key escape"));
		Assert.Equal("the game quit\n", Do("key escape"));
	}

	[Theory]
	[InlineData(1, 0, false, "Normal", "divider2")]
	[InlineData(2, 1, true, "x1", "divider4")]
	public void LabelsAndLooksFollowModeThemeAndRules(int mode, int theme, bool tunich, string level, string divider)
	{
		// Theme and rules are stored before Boot. The chosen mode's button takes the theme's ON
		// colour, while btEasy keeps the OFF colour.
		GameSettings.tunichRules = tunich;
		TutorialDone();
		PlayerPrefs.SetInt("theme", theme);
		Boot();
		Do("click ButtonHandlerMain ClickMode " + mode);
		string[] buttons = { "btEasy", "btNormal", "btAdvance" };
		Assert.Equal(Constants.uiLabelModeOFF[theme], Find("btEasy").GetComponentInChildren<BgButtonMode>(true).text.color);
		Assert.Equal(Constants.uiLabelModeON[theme], Find(buttons[mode]).GetComponentInChildren<BgButtonMode>(true).text.color);
		Do("click ButtonHandlerMain ClickPlay");
		// The level label reads "Normal" for mode 1 under default rules and "x1" under tunich
		// rules, where the difficulty label and divider4 show whatever the mode.
		Assert.Equal(level, Text("txt level"));
		Assert.Equal(tunich, Find("txt difficulty").activeSelf);
		Assert.True(Find(tunich ? "divider4" : divider).activeSelf);
		Assert.Equal(Constants.gpCurrentScoreColor[theme], Get<Text>("score").color);
		Assert.Equal(Constants.gpCurrentScoreColor[theme], Get<Text>("cost").color);
		Assert.Equal(Constants.uiDiamonds[theme], Get<Text>("diamonds").color);
		Do("click ButtonHandlerGame ClickBack");
		// Main's level label names the chosen mode. Resources names placeholder sprites after the
		// last part of their path, so "logo1" identifies the logo loaded for theme 1.
		Assert.Equal(mode == 1 ? "Normal" : "Advanced", Text("txt level"));
		Assert.Equal("Level", Text("LabelTextLevel"));
		Assert.Equal("logo" + theme, Get<Image>("logo").sprite.name);
	}

	[Fact]
	public void MusicFollowsTheSceneAndBothTogglesAreKept()
	{
		OpenGame();
		Assert.True(AudioManager.Instance.ad.mute);
		Do("click AllDialogs ClickMusic", "click AllDialogs ClickSound");
		Assert.Equal("loop_game", AudioManager.Instance.ad.clip.name);
		Assert.True(AudioManager.Instance.ad.isPlaying);
		Assert.True(SoundsManager.Instance.isMute);
		Place("hex0", 0);
		Assert.NotSame(SoundsManager.Instance.sfx_piece_dropped, SoundsManager.Instance.adHexagons.lastPlayed);
		Do("click ButtonHandlerGame ClickBack");
		Assert.Equal("loop_main", AudioManager.Instance.ad.clip.name);
		Host.Reset();
		Boot();
		Assert.False(AudioManager.Instance.ad.mute);
		Assert.True(SoundsManager.Instance.isMute);
	}

	[Theory]
	[InlineData(1080, 1920, "9:16", 5f, 1f, 0.5f)]
	[InlineData(1536, 2048, "3:4", 0f, 0.8f, 0f)]
	[InlineData(1125, 2436, "9:16", 5f, 1f, 1f)]
	public void ScreensPlaceAndScaleByAspect(int width, int height, string ratio, float boardY, float scale, float match)
	{
		// Set before Boot: a Russian system language selects the russian font for the level label.
		Application.systemLanguage = SystemLanguage.Russian;
		OpenGame(width, height);
		// 1125x2436 counts as 9:16 like 1080x1920, yet it gets match 1 and the iPhone X spacer.
		// The 3:4 tablet puts the board at y 0 with scale 0.8 and its scaler at match 0.
		Assert.Equal(ratio, AspectHandler.instance.aspect);
		Assert.Equal(boardY, Find("Hexagons").transform.position.y);
		Assert.Equal(scale, Find("Hexagons").transform.localScale.x);
		Assert.Equal(scale, Find("ps").transform.localScale.x);
		Assert.Equal(match, Get<CanvasScaler>("GameCanvas").matchWidthOrHeight);
		Assert.Equal(match == 1f, Find("spacerIphoneX").activeSelf);
		Assert.Equal("russian", Get<Text>("txt level").font.name);
		Do("click GameController GameOver");
		// The game-over leaderboard and achievement icons use the Google art here.
		Assert.Equal("google_lb", Get<Image>("IC lb").sprite.name);
		Assert.Equal("google_ac", Get<Image>("IC ac").sprite.name);
		Do("click ButtonHandlerGame ClickBack");
		Assert.Equal(0.9f, Find("btEasy").transform.localScale.x);
		// Main's mode buttons sit at 0.9 on every screen. The first screen container shrinks to
		// 0.7 only where the board was scaled down.
		Assert.Equal(scale == 1f ? 1f : 0.7f, Find("screenContainer1").transform.localScale.x);
		Do("click btWorldTour Click");
		// The World Tour list gets 120 top padding on the match-1 screen and 60 elsewhere.
		Assert.Equal(match == 1f ? 120 : 60, Get<VerticalLayoutGroup>("countriesLayout").padding.top);
		Do("click btBackToMain ClickMain", "click ButtonHandlerMain ClickInfo");
		// The restore button stays hidden in Info.
		Assert.False(Find("btRestore").activeSelf);
	}
}
