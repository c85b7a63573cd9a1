/*
 * Awake caches this object's UIButton and the starting colors of the optional label and icon. The
 * static DisableAll and EnableAll reach every loaded instance and set its button's isEnabled,
 * logging an error for any instance without a cached UIButton.
 */
using UnityEngine;

public class ButtonOpenCoupons: MonoBehaviour
{
	UIButton button;
	[Tooltip("Icon sprite")]
	[SerializeField]
	UIWidget icon;
	Color originalIconColor;
	[Tooltip("Text Label")]
	[SerializeField]
	UILabel label;
	Color originalLabelColor;
	[Tooltip("InfoTip transform to activate when there are no coupons")]
	[SerializeField]
	Transform infoTip;
	
	[Tooltip("Change the color of icon & label to this when disabled")]
	[SerializeField]
	Color dimColor = new Color(0.8f,0.8f,0.8f);

	void Awake ()
	{
		button = gameObject.GetComponent<UIButton>();
		if (label)
			originalLabelColor = label.color;
		if (icon)
			originalIconColor = icon.color;
	}

	void OnEnable ()
	{
	}

	static public void DisableAll ()
	{
		SetActiveAll(false);
	}
	static public void EnableAll ()
	{
		SetActiveAll(true);
	}

	static void SetActiveAll (bool state)
	{
		// FindObjectsOfType skips inactive objects, so buttons on hidden panels keep their current
		// enabled state. An instance whose Awake has not run yet has no cached button and is
		// reported as an error.
		ButtonOpenCoupons [] instances = FindObjectsOfType(typeof(ButtonOpenCoupons)) as ButtonOpenCoupons[];
		foreach( ButtonOpenCoupons i in instances )
		{
			if (i.button != null)
			{
				i.button.isEnabled = state;
			}
			else
			{
				Debug.LogError("No UIButton found on object "+i.gameObject.name);
			}
		}
	}
}
