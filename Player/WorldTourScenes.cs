using System.Collections.Generic;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// The world tour's scenes and the world-tour/service objects of Loader, Main and Game, as their
/// inspectors would hold them. Called inside the engine's scene build (Awake runs after it).
/// Buttons are clicked on the object that carries the method, e.g. `click WheelOfFortune Spin`.
/// </summary>
static class WorldTourScenes
{
	public const int LevelsPerCountry = 5;
	static readonly string[] Countries = { "Italy", "France", "Japan" };

	static Image Img(string name, GameObject parent, bool active = true)
	{
		Image image = Obj(name, parent, active).AddComponent<Image>();
		image.sprite = Resources.Load<Sprite>("WorldTour/" + name);
		return image;
	}

	static Text Txt(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Sprite Art(string name) { return Resources.Load<Sprite>("WorldTour/" + name); }

	/// <summary>Loader: the service stand-ins, WorldTourManager, TicketManager, PremiumHandler.</summary>
	public static void AddToLoader()
	{
		Add<OBMENOAdsManager>("OBMENOAdsManager");
		Add<OBMENO_Analytics>("OBMENO_Analytics");
		Add<FirebaseInit>("FirebaseInit");
		Add<BonusLevel>("BonusLevel");
		Add<SocialManager>("SocialManager");
		Add<PushInit>("PushInit");
		OBMENO_Purchaser purchaser = Add<OBMENO_Purchaser>("OBMENO_Purchaser");
		// 0-3 the diamond packs of the store, 4 no-ads, 5 the premium subscription.
		string[,] catalogue = {
			{ "diamonds_500", "$0.99", "consumable" }, { "diamonds_1000", "$1.99", "consumable" },
			{ "diamonds_3000", "$4.99", "consumable" }, { "diamonds_7500", "$9.99", "consumable" },
			{ "no_ads", "$2.99", "nonconsumable" }, { "premium", "$4.99", "subscription" } };
		for (int i = 0; i < catalogue.GetLength(0); i++)
		{
			ItemToBuy item = new ItemToBuy();
			item.SetItem(catalogue[i, 0], catalogue[i, 1], catalogue[i, 2]);
			purchaser.items.Add(item);
		}

		Add<TicketManager>("TicketManager");
		WorldTourManager manager = Add<WorldTourManager>("WorldTourManager");
		for (int c = 0; c < Countries.Length; c++)
		{
			WorldCountry country = new WorldCountry { map = Art("map_" + Countries[c].ToLower()) };
			for (int l = 0; l < LevelsPerCountry; l++)
			{
				country.levelsPositions.Add(new Vector3(l % 2 == 0 ? -150 : 150, -300 * l, 0));
			}
			country.completedLevelSprites.Add(Art("level_completed_" + Countries[c].ToLower()));
			manager.countries.Add(country);
		}

		PremiumHandler premium = Add<PremiumHandler>("PremiumHandler");
		premium.container = Obj("premiumPopup", premium.gameObject, false);
		Text price = Txt("premiumPrice", premium.container);
		PriceSetter setter = price.gameObject.AddComponent<PriceSetter>();
		setter.text = price;
		setter.index = 5;
	}

	/// <summary>Main: the wheel, the world tour popup and button, the tickets panel, the FS button.</summary>
	public static void AddToMain()
	{
		WheelOfFortune wheel = Add<WheelOfFortune>("WheelOfFortune");
		GameObject root = wheel.gameObject;
		wheel.containerScreenGO = Obj("wheelScreens", root, false);
		GameObject screen1 = Obj("screenContainer1", wheel.containerScreenGO);
		GameObject screen2 = Obj("screenTicketsEarned", wheel.containerScreenGO);
		screen2.transform.localPosition = new Vector3(1080, 0, 0);
		wheel.screenContainer1 = screen1;
		wheel.screens = new List<GameObject> { screen1, screen2 };
		wheel.positionsScreens = new List<Vector3>();

		wheel.wheel = Img("wheel", screen1).gameObject;
		wheel.indicator = Img("indicator", screen1).gameObject;
		wheel.indicator.transform.localPosition = new Vector3(0, 450, 0);
		wheel.btSpin = Img("btSpin", screen1).gameObject;
		wheel.ticketsPosiitons = new List<TicketsPositions>();
		float[] perc = { 40, 30, 20, 10 };
		for (int i = 0; i < perc.Length; i++)
		{
			// Slice i gives i + 1 tickets; the wheel stops with that slice under the indicator.
			wheel.ticketsPosiitons.Add(new TicketsPositions { perc = perc[i], value = i + 1, rotationZ = 90 * i });
		}

		wheel.btCollect = Img("btCollect", screen2, false).gameObject;
		wheel.target = Img("ticketIcon", screen2).gameObject;
		wheel.target.transform.localPosition = new Vector3(0, 600, 0);
		wheel.listTicketsWone = new List<GameObject>();
		for (int i = 1; i <= 4; i++)
		{
			GameObject won = Obj("ticketsWon" + i, screen2, false);
			TicketsEarnedContainer earned = won.AddComponent<TicketsEarnedContainer>();
			earned.tickets = new List<GameObject>();
			for (int j = 1; j <= i; j++)
			{
				GameObject ticket = Img("ticket" + i + "_" + j, won).gameObject;
				ticket.transform.localPosition = new Vector3(120 * j - 60 * (i + 1), 0, 0);
				earned.tickets.Add(ticket);
			}
			wheel.listTicketsWone.Add(won);
		}

		wheel.popup = Obj("wheelPopup", root, false);
		wheel.messageNoVideo = Txt("messageNoVideo", wheel.popup, "No video available").gameObject;
		wheel.messageNoVideo.SetActive(false);
		wheel.btPlayNowAWTGame = Img("btPlayNowAWTGame", root, false).gameObject;

		WorldTourPopup popup = Add<WorldTourPopup>("WorldTourPopup");
		popup.container = Obj("worldTourPopupPanel", popup.gameObject, false);
		Add<WorldTourButton>("btWorldTour");

		// Tickets on screen for non-subscribers; the second ticket hides when only one is left.
		LevelCompleted completed = Add<LevelCompleted>("levelCompleted");
		completed.ticketCounter = Obj("ticketCounter", completed.gameObject, false);
		Img("ticketImage1", completed.ticketCounter);
		Image hide = Img("ticketImage2", completed.ticketCounter);
		hide.gameObject.AddComponent<HideIfNoMoreTickets>().image = hide;

		ButtonHandlerFS fs = Add<ButtonHandlerFS>("ButtonHandlerFS");
		fs.bt = Img("btFS", fs.gameObject).gameObject;
	}

	/// <summary>Game: the world tour second chance.</summary>
	public static void AddToGame()
	{
		WorldTourSecondChance chance = Add<WorldTourSecondChance>("WorldTourSecondChance");
		chance.container = Obj("worldTourSecondChancePanel", chance.gameObject, false);
		chance.txtCount = Txt("txtSecondChance", chance.container);
	}

	/// <summary>
	/// WorldTourMenu: one button per country ("country0"... `click country0 ClickCountry`) and a
	/// back button to Main (`click btBackToMain ClickMain`).
	/// </summary>
	public static void BuildWorldTourMenu()
	{
		GameObject layout = Obj("countriesLayout");
		layout.AddComponent<LayoutFIxIphoneX>().vl = layout.AddComponent<VerticalLayoutGroup>();
		List<Color> colors = new List<Color> { Color.gray, Color.green, Color.white }; // locked, completed, unlocked
		for (int i = 0; i < Countries.Length; i++)
		{
			GameObject go = Obj("country" + i, layout);
			go.AddComponent<Button>();
			CountryOnMenu country = go.AddComponent<CountryOnMenu>();
			country.countryIndex = i;
			country.icons = new List<Sprite> { Art("icon_locked"), Art("icon_" + Countries[i].ToLower()) };
			country.colorsTXT = colors;
			country.buttonsSprites = new List<Sprite> { Art("bt_locked"), Art("bt_completed"), Art("bt_unlocked") };
			country.buttonBackGround = go.AddComponent<Image>();
			country.icon = Img("icon" + i, go);
			country._text = Txt("txtCountry" + i, go, Countries[i]);
			country._perc = Obj("perc" + i, go);
			country._levelToPlay = Txt("txtLevelToPlay" + i, country._perc);
			country.stamp = Img("stamp" + i, go, false).gameObject;
			country.lockGO = Img("lock" + i, go, false).gameObject;
		}
		Add<ButtonHandlerInfo>("btBackToMain");
	}

	/// <summary>
	/// CountryMap: the map, the scrolled levels ("level0"... `click level0 Click`), TicketLeft,
	/// WorldTourTimer and a back button to the menu (`click btBackToMenu Click`).
	/// </summary>
	public static void BuildCountryMap()
	{
		Image map = Img("map", null);
		map.gameObject.AddComponent<CountryMap>().image = map;

		GameObject scroll = Obj("scrollView");
		ScrollBarPosition position = scroll.AddComponent<ScrollBarPosition>();
		position.scrollRect = scroll.AddComponent<ScrollRect>();
		position.scrollbar = Obj("scrollbar", scroll).AddComponent<Scrollbar>();
		position.animationSpeed = 0.05f;

		GameObject levels = Obj("levels", scroll);
		position.scrollRect.content = levels.transform;
		levels.AddComponent<LevelsContainer>().levelsOnMaps = new List<LevelOnMap>();
		for (int i = 0; i < LevelsPerCountry; i++)
		{
			GameObject go = Obj("level" + i, levels);
			go.transform.localScale = Vector3.zero;
			LevelOnMap level = go.AddComponent<LevelOnMap>();
			level.imageBackGround = go.AddComponent<Image>();
			level._button = go.AddComponent<Button>();
			level._button.enabled = false;
			level.txtLevel = Txt("txtLevel" + i, go);
			level.buttonSprites = new List<Sprite> { Art("level_locked"), Art("level_unlocked") };
			// undefined, locked, unlocked, completed
			level.currentColor = new List<Color> { Color.clear, Color.gray, Color.white, Color.white };
			level.textColor = new List<Color> { Color.clear, Color.gray, Color.black, Color.white };
			level.fontSize = new Vector2(40, 60);
		}

		TicketLeft ticketLeft = Add<TicketLeft>("TicketLeft");
		ticketLeft.container = Obj("ticketLeftPanel", ticketLeft.gameObject, false);

		WorldTourTimer timer = Add<WorldTourTimer>("WorldTourTimer");
		timer.container = Obj("timerPanel", timer.gameObject, false);
		timer.txtTime = Txt("txtTimer", timer.container);

		Add<WorldTourButton>("btBackToMenu");
	}
}
