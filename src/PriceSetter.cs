/*
 * Keeps a label showing the purchaser's consumable price at index, set on enable and refreshed
 * every physics step so a price that arrives later still appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceSetter : MonoBehaviour
{
    public Text text;
    public int index;

    private void OnEnable()
    {
        text.text = GetPrice();
    }

    // Use this for initialization
    void Start()
    {

    }

    private void FixedUpdate()
    {
        text.text = GetPrice();
    }

    private string GetPrice()
    {
        return CompleteProject.OBMENO_Purchaser.instance.PriceConsumable(index);
    }
}
