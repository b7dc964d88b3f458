/*
 * Runs a single persistent set of modal dialogs that share one backdrop panel, reached mostly by
 * SendMessage and Invoke by method name, which is how Unity reaches these private methods. Each
 * Show method that goes ahead turns on one entry of dialogs, turns off the others, shows the panel
 * and clears AspectHandler.canTouch. Click handlers close whatever is open through ClickClose and
 * often use Invoke to run a follow-up step after a short delay. Update polls for push-notification
 * gifts, routes the Escape key according to which dialog is open, and runs a countdown that forces
 * game over while the second-chance dialog stays up. Diamond rewards go either to a scene object
 * named "diamonds" or straight into the stored total, and each grant or purchase is also reported
 * to analytics.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The indices used for dialogs are: 0 pause, 1 no moves, 2 store, 3 second chance, 4 gift, 5
/// freeze tip, 6 diamonds tip, 7 test-ads notice, 8 tutorial and 9 rewarded freeze.
/// BackButtonPressed reads up to index 9, so the list needs at least ten entries.
/// </summary>
public class AllDialogs : MonoBehaviour {

    // dialogs

    public List<GameObject> dialogs;

    /// <summary>
    /// Backdrop shown by every Show method; ClickClose does not hide it again, and only
    /// DeactiveAllDialogs does.
    /// </summary>
    public GameObject panel;

    /// <summary>
    /// Points at the first copy to run Awake; later copies destroy themselves.
    /// </summary>
    public static AllDialogs instance;

    public GameObject free;

    public GameObject tomorrowFree;

    public Text gift;

    /// <summary>
    /// Number of diamonds waiting to be granted, where 0 means nothing is pending. It is set to
    /// 1000 in Awake while the tutorial gift has not been taken, or to the push amount in Update,
    /// and GetGift clears it back to 0.
    /// </summary>
    private int currentGift;

    /// <summary>
    /// In-memory copy of the "shownTipFreeze" preference, where 1 means the freeze tip has already
    /// been shown.
    /// </summary>
    private int isShownTipFreez;

    public Text _testA;
    /// <summary>
    /// While this is true, Update adds frame time to timerToGameOver; ShowSecondChance starts the
    /// count and any close path resets it.
    /// </summary>
    public bool isToCountToGameOver;
    public float timerToGameOver;


    /// <summary>
    /// Diamond amounts for store items 0 to 3, filled in Awake, and read by index in the
    /// ClickBuyItem methods.
    /// </summary>
    private List<int> notfreeDiamonds;

    /// <summary>
    /// Reward credited by ClickFree.
    /// </summary>
    private int freeDiamonds = 250;

    private void Awake()
    {
        // Only one copy may survive; a duplicate made when a scene reloads destroys itself before
        // it changes any state.
        if (instance != null && instance!=this)
        {
            Destroy(this.gameObject);
            return;
        }

        // Keeps the dialogs alive across scene loads, so the Escape handling and the gift polling
        // work in every scene.
        DontDestroyOnLoad(this.gameObject);

        instance = this;

        notfreeDiamonds = new List<int>();
        notfreeDiamonds.Add(500);
        notfreeDiamonds.Add(1000);
        notfreeDiamonds.Add(3000);
        notfreeDiamonds.Add(7500);

        isShownTipFreez = PlayerPrefs.GetInt("shownTipFreeze", 0);

        currentGift = 0;
        // The gift label colour is looked up by the current theme index, and it is set again each
        // time a gift is shown in case the theme has changed.
        gift.color = Constants.uiDiamonds[Constants.theme];

        // A stored value of 0 means the tutorial gift has not been taken yet, so 1000 diamonds are
        // queued for ShowGift.
        if (SecurePlayerPrefs.GetInt("tutGift", "118!giftTut") == 0)
        {
            currentGift = 1000;
        }
        
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

        // The push amount overwrites any pending gift. In the "Loader" scene nothing here clears
        // the notification, so the check runs again on later frames until another scene is active.
        if(PushInit.Instance.IsGiftNotification)
        {
            currentGift = PushInit.Instance.DiamondsGift;
            if (SceneManager.GetActiveScene().name != "Loader")
                ShowGiftPush();
            
        }

        BackButtonPressed();

        // If the second-chance dialog was closed by some other path, the countdown is cancelled so
        // it cannot trigger game over later.
        if(!dialogs[3].activeSelf)
        {
            if(isToCountToGameOver)
            {
                isToCountToGameOver = false;
                timerToGameOver = 0;
            }
        }

        // The countdown fires once it reaches 4 seconds. Because it starts at -0.3, the dialog
        // stays up about 4.3 seconds before ClickIgnoreSeconChance runs.
        if(isToCountToGameOver)
        {
            timerToGameOver += Time.deltaTime;
            if(timerToGameOver >= 4)
            {
                isToCountToGameOver = false;
                timerToGameOver = 0;
                if(dialogs[3].activeSelf)
                {
                    ClickIgnoreSeconChance();
                }
            }
        }
	}
    /// <summary>
    /// Checks the dialogs in index order and acts on the first open one. Dialogs 1, 3 and 7 ignore
    /// Back: 1 and 7 close themselves on a timer, and 3 waits for a choice or the countdown. With
    /// no dialog open, Back quits from Main, goes to Main from Info, and in Game either starts a
    /// new game after game over or opens pause.
    /// </summary>
    private void BackButtonPressed()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (dialogs[0].activeSelf)
            {
                ClickContinue();
            }else
            if (dialogs[1].activeSelf)
            {
                return;
            }
            else
            if (dialogs[2].activeSelf)
            {
                ClickClose();
            }else
            if (dialogs[3].activeSelf)
            {
                return;
            }
            else
            if (dialogs[4].activeSelf)
            {
                ClickGotGift();
            }
            else
            if (dialogs[5].activeSelf)
            {
                ClickClose();
            }else
            if (dialogs[6].activeSelf)
            {
                ClickClose();
            }else
            if (dialogs[7].activeSelf)
            {
                return;
            }else
            if (dialogs[8].activeSelf || dialogs[9].activeSelf)
            {
                ClickClose();
            }else
            {
                if (SceneManager.GetActiveScene().name == "Main")
                {
                    Application.Quit();
                }else if(SceneManager.GetActiveScene().name == "Info")
                {
                    GameObject.Find("ButtonHandlerInfo").SendMessage("ClickMain");
                }else if(SceneManager.GetActiveScene().name == "Game")
                {
                    if (CanvasContainer.instance.isGameOver())
                    {
                        GameObject.Find("ButtonHandlerGame").SendMessage("ClickNewGameFromGameOver");
                    }else
                    {
                        GameObject.Find("ButtonHandlerGame").SendMessage("ClickPause");
                    }
                }
            }
        }
    }
    #region dialogs_shower

    /// <summary>
    /// Hides every dialog and the backdrop at once, without sending Disappear to them.
    /// </summary>
    private void DeactiveAllDialogs()
    {
        foreach (GameObject dialog in dialogs)
        {
            dialog.SetActive(false);
        }
        panel.SetActive(false);
    }
    /// <summary>
    /// Opens the pause dialog and blocks board touches until ClickClose sets canTouch back to true.
    /// </summary>
    private void ShowPause()
    {
        panel.SetActive(true);
        foreach(GameObject dialog in dialogs)
        {
            if(dialog==dialogs[0])
            {
                dialog.SetActive(true);
            }else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }
    private void ShowNoMoves()
    {
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[1])
            {
                dialog.SetActive(true);
                // The no-moves notice closes itself after 1.5 s; ClickCloseNoMoreMoves then calls
                // GameOver 0.5 s after that.
                Invoke("ClickCloseNoMoreMoves", 1.5f);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    /// <summary>
    /// Each call flips the stored flag and sets the label from its old value. For example, if the
    /// flag is 0 the label reads ENABLED and the flag becomes 1; on the next call the label reads
    /// AVAILABLE (or DISABLE in the Info scene) and the flag goes back to 0.
    /// </summary>
    private void ShowTestAds()
    {
        if (PlayerPrefs.GetInt("BRALEFEN_tstA546", 0) == 0)
        {
            _testA.text = "TEST ADS_ENABLED";
            PlayerPrefs.SetInt("BRALEFEN_tstA546", 1);
        }
        else
        {
            if (SceneManager.GetActiveScene().name == "Info")
            {
                _testA.text = "TEST ADS_DISABLE";
            }
            else
            {
                _testA.text = "TEST ADS_AVAILABLE";
            }
                
            PlayerPrefs.SetInt("BRALEFEN_tstA546", 0);
        }

        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[7])
            {
                dialog.SetActive(true);
                Invoke("ClickClose", 1.5f);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }
    private void ShowSecondChance()
    {
        panel.SetActive(true);
        // Starting below zero adds 0.3 s to the 4-second limit that Update checks.
        timerToGameOver =-0.3f;
        isToCountToGameOver = true;
        
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[3])
            {
                dialog.SetActive(true);
               
                
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    /// <summary>
    /// Returns early if the store is already open, so a repeated request does not rebuild the
    /// dialog state.
    /// </summary>
    private void ShowStore()
    {
        if (dialogs[2].activeSelf)
        {
            return;
        }
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[2])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    private void ShowRWForFreez()
    {
        if (dialogs[9].activeSelf)
        {
            return;
        }
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[9])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    /// <summary>
    /// Only goes ahead for the tutorial gift, which means currentGift is 1000 and the stored
    /// tutGift value is still 0. In every other case it returns without showing anything. The flag
    /// itself is set later, in GetGift.
    /// </summary>
    private void ShowGift()
    {
        if (currentGift == 0)
        {
            return;
        }
        if (SecurePlayerPrefs.GetInt("tutGift", "118!giftTut") == 0 && currentGift == 1000)
        {
            OBMENO_Analytics.Instance.ResourcesEvent_RewardedDiamondsTutorial();
        }
        else
        {
            return;
        }
        gift.color = Constants.uiDiamonds[Constants.theme];
        gift.text = currentGift.ToString();
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[4])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }
    /// <summary>
    /// Clears the push flag on both paths so Update does not open the gift again on the next frame.
    /// Marking the tutorial gift as taken stops ShowGift from offering the 1000-diamond gift
    /// afterwards.
    /// </summary>
    private void ShowGiftPush()
    {
        if (currentGift == 0)
        {
            PushInit.Instance.SendMessage("SetNotGift");
            return;
        }
        PushInit.Instance.SendMessage("SetNotGift");
        if(SecurePlayerPrefs.GetInt("tutGift", "118!giftTut") == 0)
        {
            SecurePlayerPrefs.SetInt("tutGift", 1, "118!giftTut");
        }
        OBMENO_Analytics.Instance.ResourcesEvent_RewardedDiamondsPush(currentGift);
        gift.color = Constants.uiDiamonds[Constants.theme];
        gift.text = currentGift.ToString();
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[4])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    /// <summary>
    /// Shows the tip only once per stored preferences. The flag is saved before the dialog opens,
    /// and the game controller is told to grant a free refresh.
    /// </summary>
    private void ShowTipFreeze()
    {
        if (isShownTipFreez == 1)
        {
            return;
        }

        isShownTipFreez = 1;
        PlayerPrefs.SetInt("shownTipFreeze", 1);

        GameObject.Find("GameController").SendMessage("SetFreeRefresh");
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[5])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }
    private void ShowTipDiamonds()
    {
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[6])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    private void ShowTutorialDialog()
    {
        panel.SetActive(true);
        foreach (GameObject dialog in dialogs)
        {
            if (dialog == dialogs[8])
            {
                dialog.SetActive(true);
            }
            else
            {
                dialog.SetActive(false);
            }
        }
        AspectHandler.instance.canTouch = false;
    }

    #endregion

    #region dialog_open_events
    /// <summary>
    /// The 0.5 s delay lets the gift dialog run its Disappear before the diamonds are credited.
    /// </summary>
    private void ClickGotGift()
    {
        ClickClose();
        Invoke("GetGift", 0.5f);
    }
    private void GetGift()
    {
        if (SecurePlayerPrefs.GetInt("tutGift", "118!giftTut") == 0)
        {
            SecurePlayerPrefs.SetInt("tutGift", 1, "118!giftTut");
        }
        // If the "diamonds" object is in the scene, it adds the amount itself. Otherwise the
        // amount is added to the stored "_dm" total; for example, 1000 pending plus 250 stored
        // saves 1250. Both paths clear currentGift, so the gift cannot be claimed twice.
        if (GameObject.Find("diamonds"))
        {
            GameObject.Find("diamonds").SendMessage("AddDiamonds", currentGift);
            currentGift = 0;
        }else
        {
           
            int diamonds = currentGift + SecurePlayerPrefs.GetInt("_dm", "13210!diamonds");
            SecurePlayerPrefs.SetInt("_dm", diamonds, "13210!diamonds");
            currentGift = 0;
        }
        
    }
    private void ClickCloseNoMoreMoves()
    {
        ClickClose();
        Invoke("GameOver", 0.5f);
    }
  
    /// <summary>
    /// Sends Disappear to every open dialog and gives touches back to the board. The backdrop panel
    /// is left as it is.
    /// </summary>
    private void ClickClose()
    {
        foreach (GameObject dialog in dialogs)
        {
            if (dialog.activeSelf)
            {
                dialog.SendMessage("Disappear");
            }
        }
        AspectHandler.instance.canTouch = true;
    }

    /// <summary>
    /// Waits 0.5 s after closing so the pause dialog can disappear before the game restarts.
    /// </summary>
    private void ClickNewGame()
    {
        ClickClose();
        Invoke("NewGameFromPause", 0.5f);
    }

    private void ClickContinue()
    {
        ClickClose();
    }

    private void ClickSound()
    {
        SoundsManager.Instance.ChangeSoundsStatus();
    }

    private void ClickMusic()
    {
        AudioManager.Instance.ChangeSoundsStatus();
    }

    private void ClickTheme()
    {
    }

    #region GameOver

    /// <summary>
    /// Acts only in the Game scene, because it needs the GameController object found by name.
    /// </summary>
    private void NewGameFromPause()
    {
        if (SceneManager.GetActiveScene().name == "Game")
        {
            GameObject.Find("GameController").SendMessage("NewGameFromPause");
        }
    }

    /// <summary>
    /// Called both by the countdown and by the dialog's button. Clearing the countdown first keeps
    /// Update from calling it a second time, and game over follows 0.3 s after the close.
    /// </summary>
    public void ClickIgnoreSeconChance()
    {
        isToCountToGameOver = false;
        timerToGameOver = 0;
        ClickClose();
        Invoke("GameOver", 0.3f);
    }

    private void GameOver()
    {
        GameObject.Find("GameController").SendMessage("GameOver");
    }

    #endregion



    #endregion

    #region store_open_events
    /// <summary>
    /// Records the time of the next video through Timer, then credits freeDiamonds (250) to the
    /// "diamonds" object, which must exist in the active scene.
    /// </summary>
    private void ClickFree()
    {
        Timer.Instance.SendMessage("SetTimeNextVideo");
        ClickClose();
        GameObject.Find("diamonds").SendMessage("AddDiamonds", freeDiamonds);
        OBMENO_Analytics.Instance.ResourcesEvent_RewardedDiamonds(GameAnalyticsSDK.GAResourceFlowType.Source,Constants.GA_diamonds, freeDiamonds, Constants.GA_reward,"videoAd");
    }

    /// <summary>
    /// Each ClickBuyItem method reports the purchase, then credits notfreeDiamonds at the same
    /// index: items 0 to 3 give 500, 1000, 3000 and 7500 diamonds.
    /// </summary>
    private void ClickBuyItem0()
    {
        ClickClose();
        OBMENO_Analytics.Instance.Purchase("USD","0.99", "1", "diamonds", "io.voodoo.hexapop.500d", "store", 0.99);
        OBMENO_Analytics.Instance.ResourcesEvent_PurchasedDiamonds(notfreeDiamonds[0]);
        GameObject.Find("diamonds").SendMessage("AddDiamonds", notfreeDiamonds[0]); 
    }
    private void ClickBuyItem1()
    {
        ClickClose();
        OBMENO_Analytics.Instance.Purchase("USD", "1.99", "1", "diamonds", "io.voodoo.hexapop.1000d", "store", 1.99);
        OBMENO_Analytics.Instance.ResourcesEvent_PurchasedDiamonds(notfreeDiamonds[1]);
        GameObject.Find("diamonds").SendMessage("AddDiamonds", notfreeDiamonds[1]);
    }
    private void ClickBuyItem2()
    {
        ClickClose();
        OBMENO_Analytics.Instance.Purchase("USD", "4.99", "1", "diamonds", "io.voodoo.hexapop.3000d", "store", 4.99);
        OBMENO_Analytics.Instance.ResourcesEvent_PurchasedDiamonds(notfreeDiamonds[2]);
        GameObject.Find("diamonds").SendMessage("AddDiamonds", notfreeDiamonds[2]);
    }
    private void ClickBuyItem3()
    {
        ClickClose();
        OBMENO_Analytics.Instance.Purchase("USD", "9.99", "1", "diamonds", "io.voodoo.hexapop.7500d", "store", 9.99);
        OBMENO_Analytics.Instance.ResourcesEvent_PurchasedDiamonds(notfreeDiamonds[3]);
        GameObject.Find("diamonds").SendMessage("AddDiamonds", notfreeDiamonds[3]);
    }

    /// <summary>
    /// Only in the editor does this call RWUser directly; in a player build it does nothing.
    /// </summary>
    private void ClickWatchRW()
    {
        if (Application.isEditor)
        {
            RWUser();
        }
        
    }
    /// <summary>
    /// Stops the second-chance countdown, closes the dialogs and sends FreezTime to the game timer.
    /// It then reports a 250-diamond rewarded event.
    /// </summary>
    private void RWUser()
    {
        isToCountToGameOver = false;
        timerToGameOver = 0;
        ClickClose();
        TimerGame.instance.SendMessage("FreezTime");
        OBMENO_Analytics.Instance.ResourcesEvent_RewardedDiamonds(GameAnalyticsSDK.GAResourceFlowType.Source, Constants.GA_diamonds, 250, Constants.GA_reward, "videoAd");
    }

    public void FaildPurchase(string purchase)
    {
        Debug.Log("FAILDS PURCHASE : " + purchase);
    }

    #endregion

    /// <summary>
    /// True as soon as any dialog in the list is active; it is the exact negation of isAllDeactive.
    /// </summary>
    public bool isADialogActive()
    {
        foreach (GameObject dialog in dialogs)
        {
            if (dialog.activeSelf)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only when no dialog in the list is active; an empty list also gives true.
    /// </summary>
    public bool isAllDeactive()
    {
        foreach (GameObject dialog in dialogs)
        {
            if (dialog.activeSelf)
            {
                return false;
            }
        }

        return true;
    }
}
