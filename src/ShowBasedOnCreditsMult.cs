/*
 * Shows root only while the machine's creditWinningsMult exceeds minimumMutlipler. It rechecks on
 * enable, and on spin start and end through delayed Show or Hide calls. Pending invokes are
 * cancelled before new ones are queued, so an older pending Show or Hide doesn't override a newer
 * one.
 */
using UnityEngine;

public class ShowBasedOnCreditsMult : MonoBehaviour {
	public enum VisiblityConditions {
		DoNothing,
		Show,
		Hide,
	}
	
	[SerializeField]
	[Header("Show this if Winnings > Minimum Multiplier")]
	private Transform root;
	private OnDisableResetTween tweens;
	public float showDelay;
	public float tweenDelay;
	[Tooltip("Use 0 to always show, 1 will show 2X and above")]
	public int minimumMutlipler = 1;
	
	[Header("When to show/hide:")]
	public VisiblityConditions spinStart = VisiblityConditions.Show;
	public VisiblityConditions spinEnd = VisiblityConditions.Hide;
	public bool tweenOnSpinStart = true;
	public bool tweenOnSpinEnd = true;
	public float hideDelay = 2.5f;

	private void Awake ()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, "OnSpinStarted");
		NotificationCenter.DefaultCenter.AddObserver (this, "OnSpinEnded");
		NGUITools.SetActive (root.gameObject, false);
		// Ensures root carries an OnDisableResetTween, which ResetTweens uses.
		tweens = root.GetOrAddComponent<OnDisableResetTween> ();
		CancelInvoke ();
	}
	
	private void OnEnable ()
	{
		CancelInvoke ();
		Show ();
	}
	
	private void Show ()
	{
		CancelInvoke ("Hide");

		// The comparison is strict: with the default of 1, a multiplier of 2 shows root and 1
		// hides it, while with 0, a multiplier of 1 already shows it.
		if (SlotsEngine.Instance.machine.creditWinningsMult > minimumMutlipler)
		{
			NGUITools.SetActive (root.gameObject, true);
		}
		else
		{
			NGUITools.SetActive (root.gameObject, false);
		}
	}
	
	private void Hide ()
	{
		CancelInvoke ("Show");
		NGUITools.SetActive (root.gameObject, false);
	}
	
	private void OnSpinStarted (Notification notification)
	{
		// DoNothing leaves any pending Show or Hide in place.
		switch (spinStart)
		{
			case VisiblityConditions.Show :
				this.CancelInvoke ("Show");
				this.CancelInvoke ("Hide");
				this.Invoke ("Show", showDelay);
				break;
			case VisiblityConditions.Hide :
				this.CancelInvoke ("Show");
				this.CancelInvoke ("Hide");
				this.Invoke ("Hide", hideDelay);
				break;
		}
		
		if (tweenOnSpinStart)
		{
			ResetTweens ();
		}
	}
		
	private void OnSpinEnded (Notification notification)
	{
		switch (spinEnd)
		{
			case VisiblityConditions.Show :
				// Cancels every pending invoke, including a ResetTweens queued by an earlier spin
				// end.
				this.CancelInvoke ();
				this.Invoke ("Show", showDelay);
				break;
			case VisiblityConditions.Hide :
				this.CancelInvoke ();
				this.Invoke ("Hide", hideDelay);
				break;
		}
		
		if (tweenOnSpinEnd)
		{
			this.Invoke ("ResetTweens", tweenDelay);
		}
	}
	
	private void ResetTweens ()
	{
		// Tweens are reset only while root is active.
		if (root.gameObject.activeSelf)
		{
			tweens.ResetEffectRecursively (tweens.transform);
		}
	}
}
