/*
 * Remembers the pack the player last selected and posts UpdateVipPreview so listeners can refresh
 * the VIP preview.
 */
using UnityEngine;

public class VipPreviewer  {
	private static PurchaseModel selectedPack = null;
	public static PurchaseModel LastSelectedPack {
		 get {
				return selectedPack;
	   }
 	}
	
	public static void NewPackSelected(PurchaseModel pack) {
		selectedPack = pack;
		NotificationCenter.DefaultCenter.PostNotification(null, "UpdateVipPreview");
	}
}
