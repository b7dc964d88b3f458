// Stand-in for the in-app purchase store: it answers unpaid, so nothing is ever granted here.
using System.Collections.Generic;
using UnityEngine;

namespace CompleteProject
{
    public class OBMENO_Purchaser : MonoBehaviour
    {
        public static OBMENO_Purchaser instance;

        /// <summary>The store's catalogue, set in the inspector.</summary>
        public List<ItemToBuy> items = new List<ItemToBuy>();

        void Awake()
        {
            if (instance != null && instance != this) { Destroy(gameObject); return; }
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public void BuySubscription()
        {
            Debug.Log("Store: subscription not paid, nothing granted");
        }

        public string PriceConsumable(int i)
        {
            return i >= 0 && i < items.Count ? items[i].price : string.Empty;
        }
    }
}
