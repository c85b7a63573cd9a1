/*
 * Shows a warming effect or a hot-streak effect after each spin on a werewolf machine, and tracks
 * which one in state. Only a WerewolfSlotMachine subscribes to spin-end notifications, and both
 * effect roots start hidden.
 */
using UnityEngine;

public class WereWolfHotStreakEffect : MonoBehaviour {
	public enum HotStreakState {
		Off,
		Warming,
		HotStreak
	}
	public HotStreakState state;
	private WerewolfSlotMachine werewolfMachine;

	[Header("Warming up effect")]
	public Transform warmingRoot;
	[Header("Hot Streak effect")]
	public Transform hotStreakRoot;

	void Start () {
		werewolfMachine = SlotsEngine.Instance.machine as WerewolfSlotMachine;
		if (werewolfMachine != null)
		{
			NotificationCenter.DefaultCenter.AddObserver (this, "OnSpinEnded");
		}
		NGUITools.SetActiveSelf (warmingRoot.gameObject, false);
		NGUITools.SetActiveSelf (hotStreakRoot.gameObject, false);
		state = HotStreakState.Off;
	}

	void OnSpinEnded ()
	{
		// With no hot streak, a locked bet selection starts the warming effect. A hot streak
		// advances to the hot-streak effect, and otherwise both effects are hidden.
		if (!werewolfMachine.hotStreak && SlotsEngine.Instance.betSelectionLocked)
		{
			StartWarming();
		}
		else if (werewolfMachine.hotStreak)
		{
			StartHotStreak();
		}
		else 
		{
			StopHotStreak();
		}
	}

	void StartWarming()
	{
		state = HotStreakState.Warming;

		NGUITools.SetActiveSelf (warmingRoot.gameObject, true);
		NGUITools.SetActiveSelf (hotStreakRoot.gameObject, false);
	}

	void StartHotStreak()
	{
		// The hot-streak effect starts only from Warming, so a streak reported while Off shows
		// nothing.
		if (state == HotStreakState.Warming)
		{
			state = HotStreakState.HotStreak;

			NGUITools.SetActiveSelf (warmingRoot.gameObject, false);
			NGUITools.SetActiveSelf (hotStreakRoot.gameObject, true);
		}
	}

	void StopHotStreak()
	{
		if (state != HotStreakState.Off)
		{
			NGUITools.SetActiveSelf (warmingRoot.gameObject, false);
			NGUITools.SetActiveSelf (hotStreakRoot.gameObject, false);
		}
	}
}
