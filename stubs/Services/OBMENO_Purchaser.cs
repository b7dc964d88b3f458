// Stand-in for the in-app purchase store: it answers unpaid, so nothing is ever granted here.
// Only a test's own call sets answerPaid, to play the store's paid answer.
using System.Collections.Generic;
using UnityEngine;

namespace CompleteProject
{
    public class OBMENO_Purchaser : MonoBehaviour
    {
        public static OBMENO_Purchaser instance;

        /// <summary>The store's catalogue, set in the inspector.</summary>
        public List<ItemToBuy> items = new List<ItemToBuy>();

        /// <summary>False at every start; a test alone sets it.</summary>
        public bool answerPaid;

        void Awake()
        {
            if (instance != null && instance != this) { Destroy(gameObject); return; }
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>The store's pack buttons (0-3) and the game-over no-ads button (4).</summary>
        public void BuyItem(int index)
        {
            GameObject asker = AllDialogs.instance.gameObject;
            string success = "ClickBuyItem" + index;
            if (index == 4)
            {
                asker = GameObject.Find("ButtonHandlerGame");
                success = "ClickNoAds";
            }
            if (answerPaid)
            {
                asker.SendMessage(success);
                return;
            }
            Debug.Log("Store: item " + index + " not paid, nothing granted");
            asker.SendMessage("FaildPurchase", index.ToString());
        }

        public void BuySubscription()
        {
            if (answerPaid)
            {
                PremiumHandler.instance.Subscrive("5");
                return;
            }
            Debug.Log("Store: subscription not paid, nothing granted");
        }

        public string PriceConsumable(int i)
        {
            return i >= 0 && i < items.Count ? items[i].price : string.Empty;
        }
    }
}
