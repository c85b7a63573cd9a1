/*
 * Blocks the required button for a short time after each enable and, when runOnResume is set,
 * after the app resumes from pause. A delayed Invoke of EnableButton turns it back on.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class DisableButtonUntilTime : MonoBehaviour
{
	private UIButton button;

	public float seconds = 0.5f;

	public bool runOnResume = true;

	public float onResumeSeconds = 0.5f;

	private void Awake()
	{
		this.button = base.gameObject.GetComponent<UIButton>();
	}

	private void OnEnable()
	{
		this.button.isEnabled = false;
		// CancelInvoke drops any pending EnableButton call, so only the most recent delay counts.
		base.CancelInvoke();
		base.Invoke("EnableButton", this.seconds);
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			return;
		}
		if (!this.runOnResume)
		{
			return;
		}
		this.button.isEnabled = false;
		base.CancelInvoke();
		base.Invoke("EnableButton", this.onResumeSeconds);
	}

	private void EnableButton()
	{
		this.button.isEnabled = true;
	}
}
