// Stand-in for the analytics wrapper (GameAnalytics): each event is only logged.
using GameAnalyticsSDK;
using UnityEngine;

public class OBMENO_Analytics : MonoBehaviour
{
    public static OBMENO_Analytics Instance;

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void DesignEvent_Tutorial(string step) { Debug.Log("Analytics: tutorial " + step); }

    public void ResourcesEvent_RewardedDiamondsTutorial() { Debug.Log("Analytics: rewarded diamonds tutorial"); }

    public void ResourcesEvent_RewardedDiamondsPush(int amount) { Debug.Log("Analytics: rewarded diamonds push " + amount); }

    public void ResourcesEvent_RewardedDiamonds(GAResourceFlowType flow, string currency, int amount, string itemType, string itemId)
    {
        Debug.Log("Analytics: " + flow + " " + amount + " " + currency + " " + itemType + " " + itemId);
    }

    public void ResourcesEvent_PurchasedDiamonds(int amount) { Debug.Log("Analytics: purchased diamonds " + amount); }

    public void Purchase(string currency, string price, string quantity, string itemType, string itemId, string cartType, double amount)
    {
        Debug.Log("Analytics: purchase " + itemId + " " + price + " " + currency + " (" + itemType + ", " + cartType + ")");
    }
}
