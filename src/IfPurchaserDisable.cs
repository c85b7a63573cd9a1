/*
 * Toggles its own GameObject by purchaser status: purchasers get enableInstead and everyone else
 * its opposite. The check runs on awake, on data ready and on every enable, and changes nothing
 * while App.Player is null.
 */
using UnityEngine;

public class IfPurchaserDisable : OnDataReadySubscriber
{
    [SerializeField]
    bool enableInstead = false;

    protected override void DoAwake()
    {
        CheckToDisable();
        base.DoAwake();
    }

    protected override void DoOnDataReady()
    {
        CheckToDisable();
        base.DoOnDataReady();
    }

    void OnEnable()
    {
        CheckToDisable();
    }

    void CheckToDisable()
    {
        if (null != App.Player)
        {
            if (AdsWrapper.IsPurchaser())
            {
                NGUITools.SetActive(gameObject, enableInstead);
            }
            else
            {
                NGUITools.SetActive(gameObject, !enableInstead);
            }
        }
    }
}
