/*
 * Click handler that blocks interstitials after pause through OBMENOAdsManager.
 */
using UnityEngine;

public class RestoreBTMNT : MonoBehaviour {
    public void Click()
    {
        OBMENOAdsManager.Instance.canShowInterstitialAfterPause = false;
    }
}
