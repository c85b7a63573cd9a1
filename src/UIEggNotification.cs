/*
 * Shows EggManager's cracked-egg count in numberLabel on enable and on RefreshNotification calls.
 */
using UnityEngine;

public class UIEggNotification : MonoBehaviour {
    [SerializeField] private UILabel numberLabel;

	void OnEnable()
	{
		numberLabel.text = EggManager.GetNumOfCrackedEggs().ToString();
	}

	public void RefreshNotification()
	{
		numberLabel.text = EggManager.GetNumOfCrackedEggs().ToString ();
	}
}
