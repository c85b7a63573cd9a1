/*
 * Animates a UILabel's number from currentValue to a target with a coroutine. TickTo stores the
 * target, format and mode, and starts at once if the object is active. Otherwise OnEnable starts
 * the count later if the values differ. Instant writes the target directly, and TickTo and
 * TickUpOnly both count upward. TickDownOnly logs an error. The text is prefix plus the formatted
 * number, or a metric string when useMetricDisplay is set.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UILabel))]
public class TickUpLabel : MonoBehaviour
{

    private UILabel _Label;
    private UILabel Label
    {
	get
	{
	    if (null == _Label)
	    {
		_Label = GetComponent<UILabel>();
	    }
	    return _Label;
	}
    }

    [SerializeField]
    private float countDuration = 2f;

    public enum TickOptions
    {
	TickTo,
	TickUpOnly,
	TickDownOnly,
	Instant
    }

    public bool useMetricDisplay;

    private decimal currentValue;
    private decimal targetValue;

    private string format = "#,##0";
    private float delay;

    private TickOptions tickOptions = TickOptions.TickUpOnly;

    private float ScaledTickDuration
    {
        get
        {
            // With countDuration 2, a gap of 50 takes 0.5 s and a gap of 500 takes 2 s. The
            // duration never drops below 0.1 s.
            float coinRangeMultiplier = Math.Abs(targetValue - currentValue) < 100 ? 0.25f : 1f;
            return Math.Max(countDuration * coinRangeMultiplier, 0.1f);
        }
    }

	[SerializeField]
	private string prefix = string.Empty;

	[SerializeField]
	private string suffix = string.Empty;

    private void OnEnable()
    {
        if ( currentValue != targetValue )
        {
            StartTickTo();
        }
    }

    public void TickTo(decimal toValue, string numberFormat, TickOptions options = TickOptions.TickUpOnly)
    {
        targetValue = toValue;
        format = numberFormat;
        tickOptions = options;
        StartTickTo();
    }

    public void TickTo(decimal toValue, string numberFormat, float startDelay, TickOptions options = TickOptions.TickUpOnly)
    {
        // The delay persists until a count-up finishes, where CountUp resets it to 0.
        delay = startDelay;
        TickTo(toValue,numberFormat,options);
    }
    
    public void TickTo(decimal toValue, decimal fromValue, string numberFormat, float startDelay, TickOptions options = TickOptions.TickUpOnly)
    {
        // SetText also sets currentValue, so the count starts from fromValue.
        SetText(fromValue, numberFormat);
        delay = startDelay;
        TickTo(toValue,numberFormat,options);
    }

    private void StartTickTo()
    {
	    if (gameObject.activeInHierarchy == false)
	    {
		    return;
	    }

        switch( tickOptions )
        {
            case TickOptions.TickTo:
                // Stopping earlier counts keeps a single coroutine changing currentValue.
                StopAllCoroutines();
                StartCoroutine(CountUp(targetValue, format));
                break;
	
            case TickOptions.TickUpOnly:
                StopAllCoroutines();
                StartCoroutine(CountUp(targetValue, format));
                break;
	
            case TickOptions.Instant:
                SetText(targetValue, format);
                break;

            default:
                Debug.LogError("TickOptions " + tickOptions.ToString() + " not implemented yet.", gameObject);
                break;
        }
    }

    public void SetText(decimal targetValue, string numberFormat)
    {
        currentValue = targetValue;
        UpdateLabel(targetValue, numberFormat);
    }

    /// <summary>
    /// The label always shows currentValue, and the targetValue parameter is not read, so callers
    /// set currentValue first.
    /// </summary>
    private void UpdateLabel(decimal targetValue, string numberFormat)
    {
	    if (!useMetricDisplay)
		    Label.text = prefix + currentValue.ToString(numberFormat);
	    else
		    Label.text = prefix + MetricSystem.ConvertCurrencyToMetric(currentValue);
    }
    
    private float CountUpStartTime;
    private float CountUpEndTime;

    private IEnumerator CountUp(decimal targetValue, string numberFormat)
    {
        CountUpStartTime = Time.time;

        // The end time includes the delay.
        CountUpEndTime = CountUpStartTime + delay + ScaledTickDuration;
        
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        // This is a rate per second, scaled by deltaTime below. For example, going from 0 to 1000
        // over 2 s gives 500 per second, about 8.3 per frame at 60 fps.
        decimal incrementPerFrame = (targetValue-currentValue) / (decimal)ScaledTickDuration;

        // When the target is below currentValue, the loop is skipped and the value jumps straight
        // to the target after it.
        while (currentValue < targetValue)
        {
            currentValue += incrementPerFrame * (decimal)Time.deltaTime;
            UpdateLabel(currentValue, numberFormat);

            yield return null;
        }

        // Clamps any overshoot from the last frame's step.
        currentValue = targetValue;
        delay = 0f;


        CountUpStartTime = 0f;
        CountUpEndTime = 0f;

        UpdateLabel(targetValue, numberFormat);
    }

	/// <summary>
	/// Gives the full span from start to planned end, delay included, and does not shrink over
	/// time. It is 0 before any count and after one completes.
	/// </summary>
	public float GetCountUpTimeLeft()
	{
		return (CountUpEndTime - CountUpStartTime);
	}
}
