/*
 * Animates a label's number from startValue to a target with iTween after startDelay seconds,
 * writing each step with digit grouping between prefixString and suffixString. Enabling the
 * component starts the count, or shows targetValue at once when countUpOnEnable is off. The
 * two-argument SetText first stops any pending delay and tween and snaps the text to the new
 * start, so an older count cannot overwrite the new one.
 */
using System.Collections;
using UnityEngine;

public class CountUpLabelFromSlots : MonoBehaviour
{
	#region Members
	[SerializeField]
	private UILabel uiLabel;
	
	[SerializeField]
	private bool countUpOnEnable = true;
	public float countDuration = 2.0f;
	
	public float startDelay = 0.0f;
	
	public string prefixString = string.Empty;
	public string suffixString = string.Empty;
	
	public float startValue = 0.0f;
	public float targetValue = 0.0f;
	
	public iTween.EaseType easeType = iTween.EaseType.easeInOutExpo;
	
	public bool disableAfterFinished = false;
	#endregion

	#region Properties
	public UILabel UiLabel {
		get
		{
			// Falls back to a UILabel already on this object and adds one only if none exists.
			if (null == uiLabel)
			{
				uiLabel = gameObject.GetComponent<UILabel>();
				if (uiLabel == null)
				{
					uiLabel = gameObject.AddComponent<UILabel>();
				}
			}
			
			return uiLabel;
		}
	}
	#endregion

	void Update ()
	{
	}
	
	/// <summary>
	/// Waits startDelay seconds, then hands the target to the tween.
	/// </summary>
	private System.Collections.IEnumerator waitSetText(float val)
	{
		yield return new WaitForSeconds(startDelay);
		
		LabelScoreCounter(val);
	}
	
	
	public void SetText(float val)
	{
		// No count starts while the label's object is inactive in the hierarchy.
		if (UiLabel.gameObject.activeInHierarchy)
		{
			StartCoroutine(waitSetText(val));
		}
	}

	public void SetText(float target, float newStartValue)
	{
		if (UiLabel.gameObject.activeInHierarchy)
		{
			// Stopping coroutines and the tween first keeps a pending start or a running count
			// from overwriting the new one.
			StopAllCoroutines();
			iTween.Stop(gameObject);
			UpdateCoinLabel(newStartValue);
			startValue = newStartValue;
			StartCoroutine(waitSetText(target));
		}
	}
	
	private void UpdateCoinLabel(float startValue)
	{
		// The format rounds to whole numbers with group separators; e.g. 12345.6 with prefix "$"
		// shows "$12,346" under a culture that uses commas.
		UiLabel.text = prefixString + startValue.ToString("#,##0") + suffixString;
	}
	
	private void LabelScoreCounter(float targetValue)
	{
		Hashtable arguments;
		Hashtable hash = new Hashtable();
		hash.Add("from", startValue);
		hash.Add("to", targetValue);
		hash.Add("onupdatetarget", gameObject);
		hash.Add("onupdateparams", startValue);
		hash.Add("onupdate", "UpdateCoinLabel");
		hash.Add("time", countDuration);
		hash.Add("EaseType", easeType);
		
		arguments = hash;
		iTween.ValueTo(gameObject, arguments);
	}
	
	public void OnEnable()
	{
		// With countUpOnEnable off, the final number is shown without animating.
		if(countUpOnEnable)
		{
			SetText(targetValue);
		}
		else
		{
			UiLabel.text = prefixString + targetValue.ToString("#,##0") + suffixString;
		}
	}
	
	public void ForceSetTextEnable()
	{
		SetText(targetValue);
	}
}
