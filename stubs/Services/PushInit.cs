// Stand-in for the push notification receiver: holds the diamond gift a push would carry.
using UnityEngine;

public class PushInit : MonoBehaviour
{
    public static PushInit Instance;

    public bool IsGiftNotification;
    public int DiamondsGift;

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>What an arriving gift push sets (e.g. `click PushInit ReceiveGift 500`).</summary>
    public void ReceiveGift(int diamonds)
    {
        DiamondsGift = diamonds;
        IsGiftNotification = true;
    }

    public void SetNotGift()
    {
        IsGiftNotification = false;
        DiamondsGift = 0;
    }
}
