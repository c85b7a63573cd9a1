/*
 * Shows or hides a target object in response to spin notifications, after a delay. The target is
 * this transform unless whoToHide is set. On both spin start and spin end it schedules Show or
 * Hide according to whenSpinning. SetVisible applies the change through widget or panel alpha, an
 * alpha fade tween, or active state, depending on hideType.
 */
using UnityEngine;

public class HideOrShowBasedOnSpinState : MonoBehaviour
{
	public enum ShowOrHide
	{
		Show,
		Hide
	}

	public enum HideType
	{
		HideByAlpha,
		HideByActive,
		HideByFadeAlpha
	}

	[Tooltip("(Optional) - If defined, this will the object that is hidden")]
	public Transform whoToHide;

	public HideOrShowBasedOnSpinState.HideType hideType;

	public HideOrShowBasedOnSpinState.ShowOrHide whenSpinning;

	public float delay;

	private UIWidget widget;

	private UIPanel panel;

	public float fadeTime = 1f;

	private float originalAlpha = 1f;

	private void Awake()
	{
		if (this.whoToHide == null)
		{
			this.whoToHide = base.transform;
		}
		// NotificationCenter calls the methods with these names, so the handlers must keep
		// matching them.
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStarted");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
		UIWidget uIWidget = this.widget = this.whoToHide.gameObject.GetComponent(typeof(UIWidget)) as UIWidget;
		if (uIWidget)
		{
			this.originalAlpha = uIWidget.alpha;
		}
		// When the target has both a widget and a panel, the panel's alpha overwrites the widget's
		// in originalAlpha.
		UIPanel component = this.panel = this.whoToHide.gameObject.GetComponent<UIPanel>();
		if (component)
		{
			this.originalAlpha = component.alpha;
		}
	}

	private void OnSpinStarted()
	{
		if (this.whenSpinning == HideOrShowBasedOnSpinState.ShowOrHide.Show)
		{
			// Cancelling first means a newer notification replaces a pending Show or Hide instead
			// of stacking up behind it.
			base.CancelInvoke();
			base.Invoke("Show", this.delay);
		}
		else
		{
			base.CancelInvoke();
			base.Invoke("Hide", this.delay);
		}
	}

	private void OnSpinEnded()
	{
		if (this.whenSpinning == HideOrShowBasedOnSpinState.ShowOrHide.Show)
		{
			base.CancelInvoke();
			base.Invoke("Show", this.delay);
		}
		else
		{
			base.CancelInvoke();
			base.Invoke("Hide", this.delay);
		}
	}

	private void Hide()
	{
		this.SetVisible(false);
	}

	private void Show()
	{
		this.SetVisible(true);
	}

	private void SetVisible(bool state)
	{
		// Visibility maps to fully opaque or fully transparent; partial alpha values are not used.
		float alpha = (!state) ? 0f : 1f;
		if (this.hideType == HideOrShowBasedOnSpinState.HideType.HideByAlpha)
		{
			// When both are present, the widget is changed and the panel is not.
			if (this.widget)
			{
				this.widget.alpha = alpha;
			}
			else if (this.panel)
			{
				this.panel.alpha = alpha;
			}
		}
		else if (this.hideType == HideOrShowBasedOnSpinState.HideType.HideByFadeAlpha)
		{
			TweenAlpha.Begin(this.whoToHide.gameObject, this.fadeTime, alpha);
		}
		else if (this.hideType == HideOrShowBasedOnSpinState.HideType.HideByActive)
		{
			// HideByActive toggles the whole target object, so any scripts on it stop as well.
			NGUITools.SetActive(this.whoToHide.gameObject, state);
		}
	}
}
