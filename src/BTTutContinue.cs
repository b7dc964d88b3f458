/*
 * Drives a tutorial continue button that starts disabled and scaled to zero, grows in over 0.3
 * seconds on Appear and shrinks out on Disappear. Its label shows the ok text until the second
 * Appear call, then the play text. A click branches on the gameplay step: step 1 opens the
 * tutorial dialog and hides the hand and text, while step 2 also ends the tutorial, resets the
 * timer, shows the gift dialog, saves completion flags and may request a banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class BTTutContinue : MonoBehaviour
{
    public I2.Loc.LocalizedString playTXT;
    public I2.Loc.LocalizedString ok;
    /// <summary>
    /// Starts at -1 so the first Appear raises it to 0 and keeps the ok label; every later call
    /// shows the play text.
    /// </summary>
    int index = -1;

    void Start()
    {
        GetComponent<Button>().enabled = false;
        gameObject.transform.localScale = Vector3.zero;

        GetComponentInChildren<Text>().text = ok;
    }

    public void Appear()
    {
        GetComponent<Button>().enabled = true;

        index++;
        
        if (index > 0)
        {
            GetComponentInChildren<Text>().text = playTXT;
        }

        iTween.ScaleTo(gameObject, Vector3.one, 0.3f);
    }

    public void Disappear()
    {
        GetComponent<Button>().enabled = false;

        iTween.ScaleTo(gameObject, Vector3.zero, 0.3f);
    }

    public void ClickButton()
    {
        int step = HandSlicesGamePlayer.instance.steps;

        if (step == 1)
        {
            AllDialogs.instance.SendMessage("ShowTutorialDialog");
            Disappear();
            HandSlicesGamePlayer.instance.hand.SetActive(false);
            HandSlicesGamePlayer.instance.textTR.localScale = Vector3.zero;

            OBMENO_Analytics.Instance.DesignEvent_Tutorial("step2");
        }
        else if (step == 2)
        {
            Disappear();
            HandSlicesGamePlayer.instance.hand.SetActive(false);
            HandSlicesGamePlayer.instance.textTR.localScale = Vector3.zero;
            HandSlicesGamePlayer.instance.isTutorial = false;
            TimerGame.instance.Reset();
            TimerGame.instance.isToCount = true;
            OBMENO_Analytics.Instance.DesignEvent_Tutorial("complete");

            AllDialogs.instance.SendMessage("ShowGift");
            TimerGame.instance.isToCount = false;

            PlayerPrefs.SetInt("madeTutorialAtStart", 1);
            PlayerPrefsX.SetBool("hdSlic", true);
            if (OBMENOAdsManager.Instance.IsNoAds == 0)
            {
                OBMENOAdsManager.Instance.Request_Banner();
            }
        }
        
    }
}
