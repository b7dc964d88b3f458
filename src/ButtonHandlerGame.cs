/*
 * Button callbacks for the Game scene, reached by SendMessage or from UI events. They pass
 * requests on by name to GameController, the main camera, CanvasContainer, AllDialogs, the ads
 * manager and SocialManager. Back and Pause do nothing while the hand tutorial is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandlerGame : MonoBehaviour
{

    /// <summary>
    /// The game is saved before Main is loaded so progress is kept, and the ads manager is then
    /// asked to show its Show_FS ad.
    /// </summary>
    private void ClickBack()
    {
        if (HandSlicesGamePlayer.instance.isTutorial)
        {
            return;
        }
        GameObject.Find("GameController").SendMessage("Save");
        
        SceneManager.LoadScene("Main");
        OBMENOAdsManager.Instance.SendMessage("Show_FS");
        
        
    }

    /// <summary>
    /// Both magnifier handlers send ChangeX to the camera; this one shows the last game, and
    /// ReliseMagnifier goes back to the game-over view.
    /// </summary>
    private void ClickMagnifier()
    {
        
        GameObject.Find("Main Camera").SendMessage("ChangeX");
        GameObject.Find("CanvasContainer").SendMessage("ShowLastGameFromMagnifier");
    }
    private void ReliseMagnifier()
    {
        GameObject.Find("Main Camera").SendMessage("ChangeX");
        GameObject.Find("CanvasContainer").SendMessage("ShowGameOverFromMagnifier");
    }
    private void ClickNewGameFromGameOver()
    {
        GameObject.Find("GameController").SendMessage("NewGame");
    }
    private void ClickPause()
    {
        if (HandSlicesGamePlayer.instance.isTutorial)
        {
            return;
        }
        AllDialogs.instance.SendMessage("ShowPause");
    }

    /// <summary>
    /// Interstitials after pause are turned off first, then the purchase is recorded and SetNoAds
    /// is sent to the ads manager.
    /// </summary>
    private void ClickNoAds()
    {
        OBMENOAdsManager.Instance.canShowInterstitialAfterPause = false;

        OBMENO_Analytics.Instance.Purchase("USD", "2.99", "1", Constants.GA_noAds, "com.weldarex.slices.noads", "gameover", 2.99);
        OBMENOAdsManager.Instance.SendMessage("SetNoAds");
    }

    private void ClickGC()
    {
        SocialManager.Instance.ShowAchievement();
    }
    private void ClickLB()
    {
        SocialManager.Instance.ShowLeaderBoard();
    }

    private void ClickStore()
    {
        AllDialogs.instance.SendMessage("ShowStore");
    }

    private void ClickInfoScore()
    {
        AllDialogs.instance.SendMessage("ShowTipDiamonds");
    }

    public void FaildPurchase(string purchase)
    {
        Debug.Log("FAILDS PURCHASE : " + purchase);
    }
}
