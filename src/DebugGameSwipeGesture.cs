/*
 * Turns a drag in one configured direction into a debug action. The object deactivates itself in
 * Start unless AllowedDevices.CompanyDevice() returns true. OnPress zeroes the accumulated drag,
 * and OnDrag adds each delta. OnDrag calls OnRelease as soon as the distance along the chosen
 * direction passes the threshold, and letting go calls it as well. OnRelease activates
 * debugObject, then either opens a DebugTweakPanel view or sends sendEvent to eventReceiver.
 */
using UnityEngine;

public class DebugGameSwipeGesture : MonoBehaviour {
	public enum SwipeDirection {
		Left,
		Right,
		Up,
		Down,
	}

	public enum DebugFeatures {
		None = 0,
		TweakCheatPanel = 1,
		LevelSelector = 2,
		LanguageSelector = 3,
	}

	public GameObject eventReceiver;
	[Header ("Activate debug feature:")]
	public DebugFeatures debugFeature;
	public float minimumDragMagnitude = 16;
	public SwipeDirection activateOnSwipeDirection = SwipeDirection.Right;
	private bool showDebug;
	public GameObject debugObject;
	private Vector2 draggedAmountSincePressed;
	[Header ("or")]
	public string sendEvent = string.Empty;

	public void Start ()
	{
		if (!AllowedDevices.CompanyDevice())
		{
			NGUITools.SetActive (gameObject, false);
		}
		
	}

	/// <summary>
	/// Sets the next language which is available.
	/// Note that this will wrap to the beginning after the last language ends.
	/// </summary>
	public void NextLanguage ()
	{
		// This stays 0 when the current language isn't found, so the first language is picked. A
		// match sets it to the next index: with three languages and the third current, 2 + 1 = 3,
		// and 3 % 3 selects index 0.
		int languageIndex = 0;

		for (int lang = 0; lang < Localization.instance.languages.Length; lang++)
		{
			if (Localization.instance.languages [lang].name == Localization.instance.currentLanguage)
			{
				languageIndex = lang + 1;
			}
		}

		Localization.instance.currentLanguage = Localization.instance.languages [languageIndex % Localization.instance.languages.Length].name;
		Debug.Log ("Set Language to " + Localization.instance.currentLanguage);
	}

	public void OnPress (bool isPressed)
	{
		if (isPressed)
		{
			draggedAmountSincePressed = Vector2.zero;
		}
		else
		{
			OnRelease ();
		}
	}

	public void OnDrag (Vector2 delta)
	{
		draggedAmountSincePressed += delta;

		// This test is strict while OnRelease returns on less-than, so a drag of exactly
		// minimumDragMagnitude triggers only on release.
		if (GetGestureDragAmount () > minimumDragMagnitude)
		{
			OnRelease ();
		}
	}

	public void OnRelease ()
	{
		if (GetGestureDragAmount () < minimumDragMagnitude)
		{
			return;
		}

		if (debugObject)
		{
			NGUITools.SetActive (debugObject, true);
		}

		// A selected debug feature takes precedence, and sendEvent is used only when debugFeature
		// is None.
		if (debugFeature != DebugFeatures.None)
		{
			if (debugFeature == DebugFeatures.TweakCheatPanel)
			{
				DebugTweakPanel.Instance.ShowDebugTweakPanel (true);
				DebugTweakPanel.Instance.CenterWindowPosition ();
			}
			else
			if (debugFeature == DebugFeatures.LevelSelector)
			{
				DebugTweakPanel.Instance.ShowLevelSelector (true);
			}
			else
			if (debugFeature == DebugFeatures.LanguageSelector)
			{
				DebugTweakPanel.Instance.ShowLanguageSelector (true);
			}
		}
		else
		if (eventReceiver != null && !string.IsNullOrEmpty (sendEvent))
		{
			eventReceiver.SendMessage (sendEvent);
		}
	}

	private float GetGestureDragAmount ()
	{
		float dragAmount = 0f;

		// Projects the accumulated drag onto the chosen direction, negating it for Left and Down
		// so that a drag that way counts as positive. For example, Right with drags (10,0) and
		// (8,3) gives 18, which passes the default 16.
		switch (activateOnSwipeDirection)
		{
			case SwipeDirection.Left:
				dragAmount = -draggedAmountSincePressed.x;
				break;
			case SwipeDirection.Right:
				dragAmount = draggedAmountSincePressed.x;
				break;
			case SwipeDirection.Down:
				dragAmount = -draggedAmountSincePressed.y;
				break;
			case SwipeDirection.Up:
				dragAmount = draggedAmountSincePressed.y;
				break;
		}

		return dragAmount;
	}
}
