/*
 * Shows or hides a target object, itself by default, depending on whether the player has had an
 * egg, rechecking at start and whenever the data-ready or purchase-completed notification arrives.
 */
using UnityEngine;

public class HideBasedOnEggs : MonoBehaviour
{
    [SerializeField]
    private GameObject targetObject;
    
    private void Awake()
    {
        if (null == targetObject)
        {
            targetObject = gameObject;
        }
        
        // Registering in Awake, before Start, means data-ready and purchase notifications are
        // received from the earliest frame.
        NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
        NotificationCenter.DefaultCenter.AddObserver(this, "OnPurchaseCompleted");
    }
    
    private void Start()
    {
        CheckEggs();
    }
    
    private void OnPurchaseCompleted()
    {
        CheckEggs();
    }
    
    private void OnDataReady()
    {
        CheckEggs();
    }
    
    private void CheckEggs()
    {
        if(App.Player.Properties.HadEgg)
        {
            NGUITools.SetActive(targetObject, true);
        }
        else
        {
            NGUITools.SetActive(targetObject, false);
        }
    }
}
