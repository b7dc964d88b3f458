// Stand-in for the ad network wrapper (interstitials, rewarded videos, banner): no ad is ever available.
using UnityEngine;

public class OBMENOAdsManager : MonoBehaviour
{
    public static OBMENOAdsManager Instance;

    public bool canShowInterstitialAfterPause = true;

    /// <summary>1 once the player bought no-ads; kept in PlayerPrefs.</summary>
    public int IsNoAds
    {
        get { return PlayerPrefs.GetInt("IsNoAds", 0); }
        set { PlayerPrefs.SetInt("IsNoAds", value); }
    }

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool isAvailableFS() { return false; }

    public bool isAvailableRW() { return false; }

    public void Show_FS() { Debug.Log("Ads: no interstitial available"); }

    public void Show_RW(bool a, bool b, int c, bool d, bool e, bool f) { Debug.Log("Ads: no rewarded video available"); }

    public void Request_Banner() { Debug.Log("Ads: no banner available"); }

    public void SetNoAds() { IsNoAds = 1; }
}
