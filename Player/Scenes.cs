using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using EpicToonFX;

/// <summary>
/// The host's part of the scenes: builds each scene the game loads by name and its two prefabs,
/// with just the objects, names and inspector references the scripts look up. Art is blank.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("Loader", BuildLoader);
		Host.RegisterScene("Game", BuildGame);
		Host.RegisterScene("Main", BuildMain);
		Host.RegisterScene("Info", BuildInfo);
		Host.RegisterScene("WorldTourMenu", WorldTourScenes.BuildWorldTourMenu);
		Host.RegisterScene("CountryMap", WorldTourScenes.BuildCountryMap);
		Host.RegisterPrefab("Prefabs/Hexagon", BuildHexagon);
		Host.RegisterPrefab("Prefabs/Piece", BuildPiece);
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static List<Sprite> Sprites(string path, int count)
	{
		List<Sprite> list = new List<Sprite>();
		for (int i = 0; i < count; i++)
			list.Add(Resources.Load<Sprite>(path + i));
		return list;
	}

	static void Canvas(GameObject canvas)
	{
		canvas.AddComponent<CanvasScaler>();
		CanvasMatchWHHandler match = canvas.AddComponent<CanvasMatchWHHandler>();
		match.iphoneX = true;
		match.iPad = true;
		match.value_iphoneX = 1f;
		match.value_ipad = 0f;
		match.value_default = 0.5f;
	}

	static LevelSwitchTexts LevelText(string name, GameObject parent, string terms)
	{
		LevelSwitchTexts level = Add<Text>(name, parent).gameObject.AddComponent<LevelSwitchTexts>();
		level.levels = new List<LocalizedString> { terms + "/Easy", terms + "/Normal", terms + "/Advance" };
		return level;
	}

	static void Background(GameObject parent)
	{
		BackGround background = Add<Tunich>("Tunich", parent).gameObject.AddComponent<BackGround>();
		background.divider = new List<GameObject>();
		for (int i = 0; i < 5; i++)
			background.divider.Add(Add<Image>("divider" + i, background.gameObject, false).gameObject);
	}

	// Persistent singletons, first scene of the game.
	static void BuildLoader()
	{
		Add<AspectHandler>("AspectHandler").russianFont = Resources.Load<Font>("Fonts/russian");

		JsonHandler json = Add<JsonHandler>("JsonHandler");
		json.hexagonsText_game = Resources.Load<TextAsset>("hexagons_game");
		json.piecesText_game = Resources.Load<TextAsset>("pieces_game");
		json.hexagonsText_tutorial = Resources.Load<TextAsset>("hexagons_tutorial");
		json.piecesText_tutorial = Resources.Load<TextAsset>("pieces_tutorial");

		AllDialogs all = Add<AllDialogs>("AllDialogs");
		all.panel = Obj("panel", all.gameObject, false);
		all.dialogs = new List<GameObject>();
		string[] names = { "DialogPause", "DialogNoMoves", "DialogStore", "DialogSecondChance", "DialogGift",
			"DialogTipFreeze", "DialogTipDiamonds", "DialogTestAds", "DialogTutorial", "DialogFreezeVideo" };
		foreach (string name in names)
			all.dialogs.Add(Add<Dialog>(name, all.gameObject, false).gameObject);
		all.dialogs[8].GetComponent<Dialog>().isTutorialDialog = true;
		all.free = Obj("free", all.dialogs[2]);
		all.tomorrowFree = Obj("tomorrowFree", all.dialogs[2], false);
		all.gift = Add<Text>("gift", all.dialogs[4]);
		all._testA = Add<Text>("testA", all.dialogs[7]);

		Add<AudioManager>("AudioManager");
		SoundsManager sounds = Add<SoundsManager>("SoundsManager");
		sounds.sfx_piece_dropped = Resources.Load<AudioClip>("Sounds/piece_dropped");
		sounds.sfx_hexagon_1 = Resources.Load<AudioClip>("Sounds/hexagon_1");
		sounds.sfx_hexagon_2 = Resources.Load<AudioClip>("Sounds/hexagon_2");
		sounds.sfx_error = Resources.Load<AudioClip>("Sounds/error");
		sounds.adHexagons = sounds.gameObject.AddComponent<AudioSource>();
		sounds.audiosources = new List<AudioSource> { Add<AudioSource>("sfx", sounds.gameObject) };

		ImageLoader images = Add<ImageLoader>("ImageLoader");
		images.hexagonHolder = Sprites("Sprites/hexagon_holder", 2);
		images.logos = Sprites("Sprites/logo", 2);
		images.spriteSlice = Sprites("Sprites/slice", 5);
		images.particleColor = new List<Color> { Color.red, Color.yellow, Color.green, Color.blue, new Color(1f, 0f, 1f) };
		images.hexaSelection = new List<Color> { Color.white };
		images.GoogleLB = Resources.Load<Sprite>("Sprites/google_lb");
		images.GoogleAC = Resources.Load<Sprite>("Sprites/google_ac");

		Add<Timer>("Timer");
		WorldTourScenes.AddToLoader();
	}

	static void BuildGame()
	{
		Add<CameraMover>("Main Camera");
		GameController controller = Add<GameController>("GameController");
		HexagonsConatiner board = Add<HexagonsConatiner>("Hexagons");
		board.gameController = controller.gameObject;
		controller.hexagonsContainer = board.transform;
		controller.currentPiecePosition = Obj("currentPiece").transform;
		controller.currentPiecePosition.position = new Vector3(0f, -6f, 0f);
		controller.nextPiecePosition = Obj("nextPiece").transform;
		controller.nextPiecePosition.position = new Vector3(3f, -6f, 0f);
		Background(null);

		GameObject canvas = Add<GameCanvas>("GameCanvas").gameObject;
		Canvas(canvas);
		Text scoreText = Add<Text>("score", canvas);
		controller.score = scoreText.gameObject.AddComponent<Score>();
		controller.score.font = Resources.Load<Font>("Fonts/main");
		Add<Text>("diamonds", canvas).gameObject.AddComponent<Diamonds>();
		Add<Text>("cost", canvas).gameObject.AddComponent<ReloadCostColor>().free = "Store/Free";
		Add<Image>("costIcon", canvas).gameObject.AddComponent<ReloadCostColor>();
		LevelText("txt level", canvas, "Level").gameObject.AddComponent<RussianTextAdapter>();
		LevelText("txt difficulty", canvas, "Difficulty");
		CounterCompletedHexagons counter = Add<CounterCompletedHexagons>("counter", canvas);
		counter.text = counter.gameObject.AddComponent<Text>();
		TimerGame timer = Add<TimerGame>("timer", canvas);
		timer.bar = Add<Image>("bar", timer.gameObject);
		timer.bar.gameObject.AddComponent<Second>().im = timer.bar;
		Add<RemoveSpaceIfNotIphoneX>("spacerIphoneX", canvas);
		Add<ButtonHandlerGame>("ButtonHandlerGame", canvas);

		HandSlicesGamePlayer hand = Add<HandSlicesGamePlayer>("HandSlices", canvas);
		hand.hand = Add<Animator>("hand", hand.gameObject, false).gameObject;
		hand.text = Add<Text>("hint", hand.gameObject, false);
		hand.locStrings = new List<LocalizedString> { "Tutorial/Hint1", "Tutorial/Hint2", "Tutorial/Hint3" };
		hand.button = Add<Button>("btContinue", hand.gameObject).gameObject;
		BTTutContinue continueButton = hand.button.AddComponent<BTTutContinue>();
		continueButton.ok = "Tutorial/OK";
		continueButton.playTXT = "Tutorial/Play";
		Add<Text>("label", hand.button);

		Add<Animator>("Bomb").gameObject.AddComponent<Bomb>();
		GameObject fx = Add<Light>("fx").gameObject;
		fx.AddComponent<ETFXLightFade>();
		fx.AddComponent<AudioSource>();
		fx.AddComponent<ETFXPitchRandomizer>();
		fx.AddComponent<ETFXRotation>().rotateVector = new Vector3(0f, 0f, 90f);

		CanvasContainer container = Add<CanvasContainer>("CanvasContainer");
		container.gameOverCanvas = Obj("GameOverCanvas", container.gameObject, false);
		Add<Image>("IC lb", container.gameOverCanvas).gameObject.AddComponent<ICSwitcherAndroid>();
		Add<Image>("IC ac", container.gameOverCanvas).gameObject.AddComponent<ICSwitcherAndroid>();
		WorldTourScenes.AddToGame();
	}

	static void BuildMain()
	{
		GameObject canvas = Obj("MainCanvas");
		Canvas(canvas);
		Background(canvas);
		Add<Image>("logo", canvas).gameObject.AddComponent<LogoSwitcher>();
		LevelText("txt level", canvas, "Level").gameObject.AddComponent<RussianTextAdapter>();
		LabelTextLevel label = Add<Text>("LabelTextLevel", canvas).gameObject.AddComponent<LabelTextLevel>();
		label.strings = new List<LocalizedString> { "Label/Level", "Label/Mode" };
		ButtonHandlerMain handler = Add<ButtonHandlerMain>("ButtonHandlerMain", canvas);
		handler.bgModes = new List<GameObject>();
		string[] modes = { "btEasy", "btNormal", "btAdvance" };
		for (int i = 0; i < modes.Length; i++)
		{
			GameObject button = Add<Button>(modes[i], canvas).gameObject;
			button.AddComponent<AndroidButtonScaler>();
			BgButtonMode bg = Add<BgButtonMode>("bg", button, false);
			bg.text = Add<Text>("label", button);
			bg.gameObject.SetActive(i == Constants.mode);
			handler.bgModes.Add(bg.gameObject);
		}
		WorldTourScenes.AddToMain();
	}

	static void BuildInfo()
	{
		Add<ButtonHandlerInfo>("ButtonHandlerInfo");
		Add<Text>("version").gameObject.AddComponent<AppVersionUpdate>();
		Add<RestoreBTMNT>("btRestore").gameObject.AddComponent<HideInAndroid>();
		GameObject russian = Add<SimpleButton>("btRussian").gameObject;
		russian.AddComponent<dfSetLanguage>().Language = "Russian";
		Add<tk2dChangeLanguage>("Languages");
		Add<Text>("txt level").gameObject.AddComponent<LabelTextLevel>().strings = new List<LocalizedString> { "Label/Level" };
	}

	static GameObject BuildHexagon()
	{
		GameObject go = Obj("hexagon");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		Hexagon hexagon = go.AddComponent<Hexagon>();
		hexagon.selector = Add<SpriteRenderer>("selector", go).gameObject;
		hexagon.slotHighlight = Add<SpriteRenderer>("slotHighlight", go).gameObject;
		HexaExplosionSelector explode = Add<HexaExplosionSelector>("selectorExplode", go, false);
		explode.gameObject.AddComponent<SpriteRenderer>();
		explode.gameObject.AddComponent<Animator>();
		explode.hexagon = go;
		hexagon.slectorExplode = explode.gameObject;
		GameObject point = Add<TextMesh>("point", go, false).gameObject;
		point.AddComponent<SinglePointAnimationDeactiveHandler>();
		point.AddComponent<SinglePointAnimationHandler>();
		point.AddComponent<Animator>();
		hexagon.PointCompleteHexagon = point;
		hexagon.ps = Add<ParticleSystem>("ps", go);

		SlicesController slices = Add<SlicesController>("slices", go);
		slices.slices = new List<SpriteRenderer>();
		slices.placedParticles = new List<ParticleSystem>();
		slices.points = new List<GameObject>();
		for (int i = 0; i < 6; i++)
		{
			slices.slices.Add(Add<SpriteRenderer>("slice" + i, slices.gameObject, false));
			slices.placedParticles.Add(Add<ParticleSystem>("particles" + i, slices.gameObject));
			slices.points.Add(Add<TextMesh>("p" + i, slices.gameObject, false).gameObject);
		}
		slices.pt = Add<TextMesh>("pt", slices.gameObject, false).gameObject;
		slices.pt.AddComponent<SinglePointAnimationDeactiveHandler>();
		slices.explosion = Add<ParticleSystem>("explosion", slices.gameObject);
		return go;
	}

	static GameObject BuildPiece()
	{
		GameObject go = Obj("piece");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		go.AddComponent<Piece>();
		return go;
	}
}
