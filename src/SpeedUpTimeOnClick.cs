/*
 * Speeds up game time from a tap, either by tweening Time.timeScale up to timeScale once on click
 * or by holding it there while pressed. It can also remove itself after the first enable in a
 * session.
 */
using UnityEngine;

public class SpeedUpTimeOnClick : MonoBehaviour
{
	public enum TimeChangeStyle
	{
		OnClick,
		WhilePressing
	}

	private bool clickedAlready;

	/// <summary>
	/// Static, so every instance shares one session flag.
	/// </summary>
	public static bool alreadyEnabledThisSession = false;

	public bool onlyActivateOncePerSession;

	public SpeedUpTimeOnClick.TimeChangeStyle timeChangeStyle;

	private float m_currentTimeScale = 1f;

	[Tooltip("TimeScale to change to")]
	public float timeScale = 8f;

	[Tooltip("The gradual ramp up time (How long the time change will take to happen) - only applies to OnClick")]
	public float changeDuration = 0.08f;

	/// <summary>
	/// The tween looks up this property by its name, so it must stay a property named
	/// currentTimeScale.
	/// </summary>
	public float currentTimeScale
	{
		get
		{
			return this.m_currentTimeScale;
		}
		set
		{
			this.m_currentTimeScale = value;
		}
	}

	private void OnEnable()
	{
		if (this.onlyActivateOncePerSession && SpeedUpTimeOnClick.alreadyEnabledThisSession)
		{
			NGUITools.SetActive(base.gameObject, false);
		}
		// Set even on the first enable, so every later enable of an instance with
		// onlyActivateOncePerSession turns that object off.
		SpeedUpTimeOnClick.alreadyEnabledThisSession = true;
	}

	private void OnClick()
	{
		if (this.timeChangeStyle != SpeedUpTimeOnClick.TimeChangeStyle.OnClick)
		{
			return;
		}
		if (this.clickedAlready)
		{
			return;
		}
		Debug.LogError("Changing time scale to " + this.timeScale);
		this.clickedAlready = true;
		GoTweenConfig goTweenConfig = new GoTweenConfig();
		// The tween moves currentTimeScale from 1 to timeScale over changeDuration, and each
		// update copies it into Time.timeScale; by default this goes from 1 to 8 over 0.08
		// seconds.
		goTweenConfig.floatProp("currentTimeScale", this.timeScale, false);
		goTweenConfig.onUpdate(delegate(AbstractGoTween action)
		{
			this.UpdateTimeScale();
		});
		Go.to(this, this.changeDuration, goTweenConfig);
	}

	private void OnPress(bool isDown)
	{
		if (this.timeChangeStyle != SpeedUpTimeOnClick.TimeChangeStyle.WhilePressing)
		{
			return;
		}
		if (isDown)
		{
			Time.timeScale = this.timeScale;
		}
		else
		{
			base.CancelInvoke();
			// Invoke counts scaled time, so at a time scale of 8 the reset fires after roughly
			// 0.00125 real seconds.
			base.Invoke("ResetTimeScale", 0.01f);
		}
	}

	private void ResetTimeScale()
	{
		Time.timeScale = 1f;
	}

	private void UpdateTimeScale()
	{
		Time.timeScale = this.m_currentTimeScale;
	}
}
