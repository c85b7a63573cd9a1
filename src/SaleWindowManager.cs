/*
 * Shows a sale window by type; only "limited" acts, clearing queued windows before enabling the
 * limited-time package popup.
 */
using UnityEngine;

public class SaleWindowManager {
	public static SaleWindowManager Instance {
		get {
			// Each access builds a new instance, since the class keeps no state.
			return new SaleWindowManager();
		}

	}
	
	public void SetSaleAndShow(string type) {

		if(type == "limited") {
			OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
			ConnectionlessPopupManager.EnableWindow<LimitedTimePackage>(0, true);
		}
		
	}

}
