/*
 * A singleton that routes purchases to the SpecialPurchaseHandler components on its own game
 * object. A completed purchase goes to the first handler whose CanHandlePurchase accepts the id. A
 * failure is logged and then broadcast to every handler.
 */
using System.Linq;
using UnityEngine;

[System.Serializable]
public class SerializableIAP : SerializableKeyValuePair<string, SpecialPurchaseHandler> { }


public class SpecialPurchaseManager : MonoSingleton<SpecialPurchaseManager> 
{

	private SpecialPurchaseHandler[] SPHs;	
	private bool hasInitialized = false;

	void Awake() 
	{
		// A second instance destroys its game object and skips registration, so one manager
		// remains.
		if(MonoSingleton<SpecialPurchaseManager>.Instance != null && MonoSingleton<SpecialPurchaseManager>.Instance.gameObject != gameObject)
		{
			NGUITools.Destroy(gameObject);
			return;
		}
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
        SPHs = gameObject.GetComponents<SpecialPurchaseHandler>();
    }

    private SpecialPurchaseHandler GetHandler(string id)
    {
        // LINQ First throws when no handler accepts the id.
        return SPHs.First(b => b.CanHandlePurchase(id));
    }

	void OnDataReady() {
		Initialize();
	}

	void Initialize() {
		if (!hasInitialized) {
			hasInitialized = true;
		}
	}
	
	public void ErrorInPurchase(string errorMessage)
	{
		D.LogClientError("FAILED: " + errorMessage); 
	    foreach (var item in SPHs)
	    {
	        item.HandlePurchaseFailed();
	    }
	}
	
	public void HandlePurchased(PurchaseModel p){
		DelegatePurchaseToHandler(p.Id);
	}

    public  void DelegatePurchaseToHandler(string purchased)
    {
       GetHandler(purchased).HandlePurchase(purchased);
    }
}
