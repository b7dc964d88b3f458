/*
 * Covers the diamond store, push gifts, the daily wheel, the world tour menu and country map,
 * tickets and the premium subscription. Prefs writes player preferences before Boot, so the boot
 * starts from that state. Tests then drive buttons with commands and check the active scene,
 * object visibility and stored values. Purchases fail while the purchaser's answerPaid is false
 * and succeed once a test sets it to true.
 */
using System;
using System.IO;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTourTests : PlayerTest
{
	/// <summary>
	/// This is the day number stored as the wheel's last day.
	/// </summary>
	static int Today => DateTime.Today.DayOfYear;

	/// <summary>
	/// Sets these preferences before Boot. A day of 0 stores today; a positive day stores another
	/// day; a negative day leaves the key unset, as in the never-opened row.
	/// </summary>
	static void Prefs(int slice = 1, int day = 1, bool subscribed = false, int country = 0, int level = 0, int tickets = 0)
	{
		PlayerPrefs.SetInt("Slices_themeSlice", slice);
		if (day >= 0)
			PlayerPrefs.SetInt("WHEEL_lastDAY", day == 0 ? Today : Today % 365 + 1);
		PlayerPrefsX.SetBool("WT_subscribed", subscribed);
		PlayerPrefs.SetInt("WT_countryToPlay", country);
		PlayerPrefs.SetInt("WT_levelToPlay", level);
		PlayerPrefs.SetInt("WT_tickets", tickets);
	}

	static string Scene => SceneManager.GetActiveScene().name;

	// The free video +250; the four packs through the store: unpaid, then a test's paid answer.
	[Fact]
	public void StoreAddsDiamonds()
	{
		// The writer is attached after boot so that purchase failure lines can be searched.
		var log = new StringWriter();
		TutorialDone();
		Boot();
		Debug.Output = log;
		// The free video closes the store and adds 250 to the starting zero.
		Do("click ButtonHandlerMain ClickPlay", "click AllDialogs ShowStore", "click AllDialogs ClickFree");
		Assert.False(Find("DialogStore").activeSelf);
		Assert.Equal(250, int.Parse(Text("diamonds")));
		Assert.True(Find("tomorrowFree").activeSelf);
		// Do returns the commands' output, which must refuse a direct buy with this text.
		Assert.Contains("only the store", Do("click AllDialogs ClickBuyItem2"));
		int[] amounts = { 500, 1000, 3000, 7500 };
		for (int i = 0; i < amounts.Length; i++)
		{
			// An unpaid buy keeps 250 diamonds and logs a failure line with the pack index.
			Do("click AllDialogs ShowStore", "click OBMENO_Purchaser BuyItem " + i);
			Assert.Equal(250, int.Parse(Text("diamonds")));
			Assert.Contains("FAILDS PURCHASE : " + i, log.ToString());
		}
		// When paid, each pack adds its amount: 250 becomes 750, then 1750, 4750 and 12250. The
		// store closes after each buy and is reopened.
		OBMENO_Purchaser.instance.answerPaid = true;
		for (int i = 0; i < amounts.Length; i++)
		{
			int before = int.Parse(Text("diamonds"));
			Do("click OBMENO_Purchaser BuyItem " + i);
			Assert.False(Find("DialogStore").activeSelf);
			Assert.Equal(before + amounts[i], int.Parse(Text("diamonds")));
			Do("click AllDialogs ShowStore");
		}
	}

	// The gift: with the diamonds label (Game) or without (Main) the gift is added.
	[Theory]
	[InlineData("Main")]
	[InlineData("Game")]
	public void PushGiftShowsDialogAndAddsDiamonds(string scene)
	{
		TutorialDone();
		Boot();
		Load(scene);
		// Reading the stored count directly also checks Main, where there is no diamonds label.
		int before = SecurePlayerPrefs.GetInt("_dm", "13210!diamonds");
		Do("click PushInit ReceiveGift 500");
		Assert.True(Find("DialogGift").activeSelf);
		Assert.Equal("500", Text("gift"));
		Do("click AllDialogs ClickGotGift");
		Assert.False(Find("DialogGift").activeSelf);
		// The gift flag is cleared once the gift is collected.
		Assert.False(PushInit.Instance.IsGiftNotification);
		Assert.Equal(before + 500, SecurePlayerPrefs.GetInt("_dm", "13210!diamonds"));
	}

	// The wheel: shown, spin by weight, collect, second spin with set probabilities, closed.
	[Fact]
	public void WheelSpinsCollectsAndCloses()
	{
		Prefs();
		TutorialDone();
		Boot();
		Assert.True(Find("wheelScreens").activeSelf);
		// With another day stored, boot shows the wheel and stamps today at once.
		Assert.Equal(Today, PlayerPrefs.GetInt("WHEEL_lastDAY"));
		// Spin picks the first slice whose running weight (40, 30, 20, 10) reaches the roll:
		// roll 40, the bound, belongs to slice 1.
		UnityEngine.Random.InitState(97);
		Do("click WheelOfFortune Spin", "wait 1");
		// The collect button stays hidden while the wheel turns; it appears after five seconds in
		// all.
		Assert.False(Find("btCollect").activeSelf);
		Do("wait 4");
		Assert.True(Find("ticketsWon1").activeSelf);
		Assert.Equal(0, Find("wheel").transform.localEulerAngles.z, 1);
		Assert.True(Find("btCollect").activeSelf);
		Do("click WheelOfFortune Collect", "wait 1");
		// Slice 1 gives one ticket.
		Assert.Equal(1, PlayerPrefs.GetInt("WT_tickets"));
		Assert.True(Find("wheelPopup").activeSelf);
		// Putting the whole weight on the third entry forces slice 3, so the wheel stops at 180
		// and the total becomes 1 + 3 = 4 tickets.
		WheelOfFortune.instance.SetTicketsProbabilities(new float[] { 0, 0, 100 });
		Do("click WheelOfFortune PopupSpin", "wait 5");
		Assert.True(Find("ticketsWon3").activeSelf);
		Assert.Equal(180, Find("wheel").transform.localEulerAngles.z, 1);
		Do("click WheelOfFortune Collect", "wait 1");
		Assert.Equal(4, TicketManager.instance.Tickets);
		Assert.False(Find("wheelScreens").activeSelf);
	}

	[Theory]
	[InlineData("PopupNoThanks", "Main")]
	[InlineData("PlayNow", "WorldTourMenu")]
	public void WheelPopupButtons(string click, string scene)
	{
		// Prefs' default day differs from today, so the wheel is up when either popup button is
		// clicked.
		Prefs();
		TutorialDone();
		Boot();
		Do("click WheelOfFortune " + click);
		Assert.False(Find("wheelScreens").activeSelf);
		Assert.Equal(scene, Scene);
	}

	// The bonus flag is set before Main opens (the boot stops in the tutorial's Game).
	[Theory]
	[InlineData(true, 0, -1, false, 0, true, false)] // bonus, first time
	[InlineData(true, 0, 1, false, 0, true, false)] // bonus skips the level-1 rule
	[InlineData(false, 0, 1, false, 0, false, true)] // level 1
	[InlineData(false, 1, -1, false, 0, false, true)] // never opened
	[InlineData(false, 1, 1, false, 3, false, true)] // tour completed
	[InlineData(false, 1, 1, true, 0, false, true)] // subscribed
	[InlineData(false, 1, 0, false, 0, false, true)] // same day
	public void WheelShowRules(bool bonus, int slice, int day, bool subscribed, int country, bool shown, bool popup)
	{
		// The shown column checks the wheel screens and the popup column checks the world tour
		// popup. Every shown row also stamps today as the wheel's last day.
		Prefs(slice, day, subscribed, country);
		Boot();
		BonusLevel.Instance.firebase_BonusLevel_ON = bonus;
		Load("Main");
		Assert.Equal(shown, Find("wheelScreens").activeSelf);
		Assert.Equal(popup, Find("worldTourPopupPanel").activeSelf);
		if (shown)
			Assert.Equal(Today, PlayerPrefs.GetInt("WHEEL_lastDAY"));
	}

	// The world tour menu: each country by status, and its click.
	[Theory]
	[InlineData(0, CountryOnMenu.COUNTRY_MENU_STATUS.COMPLETED, "CountryMap")]
	[InlineData(1, CountryOnMenu.COUNTRY_MENU_STATUS.UNLOCKED, "CountryMap")]
	[InlineData(2, CountryOnMenu.COUNTRY_MENU_STATUS.LOCKED, "WorldTourMenu")]
	public void WorldTourMenuCountries(int i, CountryOnMenu.COUNTRY_MENU_STATUS status, string scene)
	{
		// Country 1 at level 2 makes country 0 completed, 1 unlocked and 2 locked; only the
		// unlocked country shows its percent text.
		Prefs(day: 0, country: 1, level: 2);
		TutorialDone();
		Boot();
		Do("click btWorldTour Click");
		Assert.Equal("WorldTourMenu", Scene);
		Assert.Equal(status, Get<CountryOnMenu>("country" + i).status);
		Assert.Equal(status == CountryOnMenu.COUNTRY_MENU_STATUS.COMPLETED, Find("stamp" + i).activeSelf);
		Assert.Equal(status == CountryOnMenu.COUNTRY_MENU_STATUS.LOCKED, Find("lock" + i).activeSelf);
		Assert.Equal(status == CountryOnMenu.COUNTRY_MENU_STATUS.UNLOCKED, Find("perc" + i).activeSelf);
		if (Find("perc" + i).activeSelf)
			Assert.Equal("3", Text("txtLevelToPlay" + i));
		// A locked country keeps the menu open; the others open CountryMap and set the current
		// country index.
		Do("click country" + i + " ClickCountry");
		Assert.Equal(scene, Scene);
		if (scene == "CountryMap")
			Assert.Equal(i, WorldTourManager.instance.indexCurrentCountry);
	}

	// The country map: levels by status, scroll to the level to play.
	[Fact]
	public void CountryMapShowsLevels()
	{
		// At level 2, levels 0 and 1 are completed, 2 is unlocked and 3 and 4 are locked. The wait
		// lets the map reach full alpha.
		Prefs(day: 0, level: 2);
		TutorialDone();
		Boot();
		Do("click WorldTourPopup Play", "click country0 ClickCountry", "wait 2.5");
		var map = Get<Image>("map");
		Assert.Equal("map_italy", map.sprite.name);
		Assert.Equal(1f, map.color.a);
		string[] sprites = { "level_completed_italy", "level_completed_italy", "level_unlocked", "level_locked", "level_locked" };
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal((i + 1).ToString(), Text("txtLevel" + i));
			Assert.Equal(WorldTourManager.instance.countries[0].levelsPositions[i], Find("level" + i).transform.localPosition);
			Assert.Equal(sprites[i], Get<Image>("level" + i).sprite.name);
			// Only the unlocked level's button is enabled.
			Assert.Equal(i == 2, Get<Button>("level" + i).enabled);
		}
		Assert.Equal(0.5f, Get<Scrollbar>("scrollbar").value);
	}

	[Theory]
	[InlineData(true, 0, 2, "Game", 0, false)] // subscribed: straight to the game
	[InlineData(false, 2, 2, "Game", 1, false)] // a ticket used
	[InlineData(false, 0, 2, "CountryMap", 0, true)] // none: the wait timer
	[InlineData(false, 2, 3, "CountryMap", 2, false)] // a locked level
	public void CountryMapLevelClick(bool subscribed, int tickets, int level, string scene, int left, bool timer)
	{
		// Per the rows, a subscriber plays without spending a ticket, two tickets leave one, none
		// shows the timer panel, and a locked level changes nothing.
		Prefs(day: 0, subscribed: subscribed, level: 2, tickets: tickets);
		TutorialDone();
		Boot();
		Do("click btWorldTour Click", "click country0 ClickCountry", "wait 1.5", "click level" + level + " Click");
		Assert.Equal(scene, Scene);
		Assert.Equal(scene == "Game", GameSettingsHandler.WORLDTOUR_GAME);
		Assert.Equal(left, TicketManager.instance.Tickets);
		if (timer)
			Assert.Matches(@"^\d\d:\d\d:\d\d$", Text("txtTimer"));
		if (Scene == "CountryMap")
			Assert.Equal(timer, Find("timerPanel").activeSelf);
	}

	// The ticket counter on Main, and the second ticket hidden when one is left.
	[Theory]
	[InlineData(1, false, false, true, false)]
	[InlineData(2, false, false, true, true)]
	[InlineData(2, true, false, false, true)]
	[InlineData(2, false, true, false, true)] // back from a world tour level
	public void TicketsOnMain(int tickets, bool subscribed, bool worldTour, bool counter, bool second)
	{
		// The rows check the ticket counter and the second ticket image with one or two tickets,
		// with a subscription, and after returning from a tour level.
		Prefs(day: 0, subscribed: subscribed, tickets: tickets);
		TutorialDone();
		Boot();
		if (worldTour)
			Do("click btWorldTour Click", "click country0 ClickCountry", "wait 1.5", "click level0 Click", "click ButtonHandlerGame ClickBack");
		Assert.Equal("Main", Scene);
		Assert.Equal(counter, Find("ticketCounter").activeSelf);
		// The second ticket counts as hidden only when its image color is fully clear.
		Assert.Equal(second, Get<Image>("ticketImage2").color != Color.clear);
		if (worldTour)
		{
			// A normal game after the tour level is no tour game.
			Do("click ButtonHandlerMain ClickPlay");
			Assert.False(GameSettingsHandler.WORLDTOUR_GAME);
			Do("click ButtonHandlerGame ClickBack");
			Assert.True(Find("ticketCounter").activeSelf);
		}
	}

	// The premium popup: unpaid buy, a test's paid subscription, link.
	[Fact]
	public void PremiumPopup()
	{
		TutorialDone();
		Boot();
		Do("click PremiumHandler ShowPremiumPopup");
		Assert.True(Find("premiumPopup").activeSelf);
		Do("click PremiumHandler Click");
		// Both direct subscribe commands must refuse with this text and leave the player
		// unsubscribed.
		Assert.Contains("only the store", Do("click PremiumHandler Subscrive x", "click TicketManager RegisterAsPremium y"));
		Assert.False(TicketManager.instance.Subscribed);
		Assert.False(PlayerPrefsX.GetBool("WT_subscribed"));
		// Once answerPaid is set, Click subscribes, stores the flag and closes the popup.
		OBMENO_Purchaser.instance.answerPaid = true;
		Do("click PremiumHandler Click");
		Assert.True(TicketManager.instance.Subscribed);
		Assert.True(PlayerPrefsX.GetBool("WT_subscribed"));
		Assert.False(Find("premiumPopup").activeSelf);
		// Click_Link opens the URL it is given, which Application records as lastURL.
		Do("click PremiumHandler Click_Link https://example.com/terms");
		Assert.Equal("https://example.com/terms", Application.lastURL);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PremiumCloseResumesSecondChance(bool open)
	{
		TutorialDone();
		Boot();
		Load("Game");
		// The panel's state decides whether Close resumes the countdown; when it does, the 10
		// seconds left are shown, otherwise the text stays empty.
		Find("worldTourSecondChancePanel").SetActive(open);
		WorldTourSecondChance.instance.timeLeft = 10;
		Do("click PremiumHandler ShowPremiumPopup", "click PremiumHandler Close");
		Assert.False(Find("premiumPopup").activeSelf);
		Assert.Equal(open, WorldTourSecondChance.instance.counting);
		Assert.Equal(open ? "10" : "", Text("txtSecondChance"));
	}

	// The store's price, FS button, restore, no-ads through the store: unpaid, then a test's paid answer.
	[Fact]
	public void StoreAndAdButtons()
	{
		var log = new StringWriter();
		TutorialDone();
		Boot();
		Debug.Output = log;
		Assert.False(Find("btFS").activeSelf);
		Do("click PremiumHandler ShowPremiumPopup");
		Assert.Equal("$4.99", Text("premiumPrice"));
		// Restoring from Info clears the interstitial-after-pause flag.
		Do("click ButtonHandlerMain ClickInfo", "click btRestore Click");
		Assert.False(OBMENOAdsManager.Instance.canShowInterstitialAfterPause);
		Do("click ButtonHandlerInfo ClickMain", "click ButtonHandlerMain ClickPlay");
		Assert.Contains("only the store", Do("click ButtonHandlerGame ClickNoAds", "click OBMENOAdsManager SetNoAds"));
		// An unpaid buy of item 4 leaves no-ads off and logs a failure; once paid, it sets no-ads
		// and Back returns to Main.
		Do("click OBMENO_Purchaser BuyItem 4");
		Assert.Equal(0, OBMENOAdsManager.Instance.IsNoAds);
		Assert.Contains("FAILDS PURCHASE : 4", log.ToString());
		OBMENO_Purchaser.instance.answerPaid = true;
		Do("click OBMENO_Purchaser BuyItem 4", "click ButtonHandlerGame ClickBack");
		Assert.Equal(1, OBMENOAdsManager.Instance.IsNoAds);
		Assert.Equal("Main", Scene);
	}
}
