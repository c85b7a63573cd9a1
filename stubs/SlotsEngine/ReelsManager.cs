// Stand-in for the slots engine's reels manager. This game has no reels: the spin button starts
// a spin and stops it, and each move posts the notifications that the spin's observers watch.
using UnityEngine;

public class ReelsManager : MonoBehaviour
{
	public enum SpinState
	{
		Idle,
		Windup,
		Spin,
		EndOfSpin
	}

	public bool isTumbler;
	private SpinState spinState = SpinState.Idle;

	public SpinState GetSpinState()
	{
		return spinState;
	}

	/// <summary>Idle starts a spin; any other state ends it.</summary>
	public void SpinButtonPressed()
	{
		spinState = spinState == SpinState.Idle ? SpinState.Spin : SpinState.Idle;
		NotificationCenter.DefaultCenter.PostNotification(this, "OnSpinStateChanged");
		NotificationCenter.DefaultCenter.PostNotification(this, spinState == SpinState.Spin ? "OnSpinStarted" : "OnSpinEnded");
	}
}
