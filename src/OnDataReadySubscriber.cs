using UnityEngine;

/// <summary>
/// A behaviour that does its set-up on Awake and again on each OnDataReady.
/// </summary>
public abstract class OnDataReadySubscriber : MonoBehaviour
{
	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, VPokerApp.EVENT_DATA_READY);
		DoAwake();
	}

	void OnDataReady()
	{
		DoOnDataReady();
	}

	protected virtual void DoAwake()
	{
	}

	protected virtual void DoOnDataReady()
	{
	}
}
