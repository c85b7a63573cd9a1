/*
 * On click, starts the purchase whose id comes from the noAdsUpgrade config key.
 */
using UnityEngine;

public class NoAdsPopupButton : MonoBehaviour
{
	private void OnClick()
	{
		App.Purchases.Purchase(App.Config.Key("noAdsUpgrade"));
	}
}
