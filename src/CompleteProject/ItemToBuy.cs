/*
 * Holds one purchasable item's id, price and type as strings, serializable for Unity; SetItem
 * overwrites all three together.
 */
using UnityEngine;

namespace CompleteProject
{
    [System.Serializable]
    public class ItemToBuy
    {
	    [SerializeField]
	    private string id = string.Empty;
	    public string price = string.Empty;
	    [SerializeField]
	    private string type = string.Empty;

	    public void SetItem(string _id, string _price, string _type )
	    {
		    id = _id;
		    price = _price;
		    type = _type;
	    }
    }
}
