/*
 * Relays the price-loaded and sale-price-loaded messages from this child object to its parent
 * through SendMessage.
 */
using UnityEngine;

public class BuyItemSaleText : MonoBehaviour {

    private void OnPriceLoaded()
    {
        transform.parent.SendMessage("OnPriceLoaded");
    }

    private void OnSalePriceLoaded()
    {
        transform.parent.SendMessage("OnSalePriceLoaded");
    }
}
