/*
 * Animates a UILabel counting toward a target, formatted with SlotsLiteGame.numberFormat and
 * wrapped in prefixString and suffixString. SetText stops running coroutines and waits startDelay
 * seconds. CountUp then adds a per-second rate scaled by frame time and finally snaps the label to
 * the target. Each count leaves startValue at the target, so the next one starts there unless the
 * two-argument SetText resets it.
 */
using UnityEngine;
using System.Collections;

public class CountUpLabel : MonoBehaviour
{
#region public 
    public float startDelay;
    public decimal startValue;
    public decimal targetValue;
    public bool disableAfterFinished;

    // delete after changing to new implementation
    [SerializeField]
    private UILabel uiLabel;
    /// <summary>
    /// Gets the UILabel on this object on first use, adding one if none exists.
    /// </summary>
    public UILabel UiLabel
    {
        get
        {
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

#region private 

    [SerializeField]
    private bool countUpOnEnable = true;
    public float countDuration = 2.0f;

    public string prefixString = string.Empty;
    public string suffixString = string.Empty;
#endregion


#region public methods
    public decimal mStartValue
    {
        get { return startValue; }
        set { startValue = value; }
    }

#endregion

    public void OnEnable()
    {
        if (countUpOnEnable)
        {
            SetText(targetValue);
        }
        else
        {
            // Without counting, the label shows targetValue at once.
            UiLabel.text = prefixString + targetValue.ToString(SlotsLiteGame.numberFormat) + suffixString;
        }
    }
            
    IEnumerator waitSetText(decimal val)
    {
        yield return new WaitForSeconds(startDelay);
        LabelScoreCounter(val);
    }
    public void SetText(decimal val)
    {
        // Coroutines cannot start on an inactive object, so the call is skipped with a warning.
        if (!gameObject.activeSelf)
        {
            Debug.LogWarning("Coroutine couldn't start because the gameObject '" + gameObject.name + "' is inactive. Return out from function -- KM");
            return;
        }

        StopAllCoroutines();
        StartCoroutine(waitSetText(val));
    }


    public void SetTextInstant(decimal amt)
    {
        // Uses the field rather than UiLabel and omits prefixString and suffixString.
        uiLabel.text = amt.ToString(SlotsLiteGame.numberFormat);
    }




    public void SetText(decimal target, decimal countFromValue) // starts counting from the countFromValue
    {
        if (!gameObject.activeSelf)
        {
            Debug.LogWarning("Coroutine couldn't start because the gameObject '" + gameObject.name + "' is inactive. Return out from function -- KM");
            return;
        }

        StopAllCoroutines();
        UpdateCoinLabel(countFromValue);
        startValue = countFromValue;
        StartCoroutine(waitSetText(target));
    }

    private void UpdateCoinLabel(decimal startValue)
    {

        UiLabel.text = prefixString + startValue.ToString(SlotsLiteGame.numberFormat) + suffixString;
    }
    private void LabelScoreCounter(decimal targetValue)
    {
        StartCoroutine(CountUp(targetValue));
    }

    private IEnumerator CountUp(decimal targetValue)
    {
        // This rate closes the gap in countDuration seconds. For example, 0 to 1000 over 2 s gives
        // 500 per second, about 8.3 per frame at 60 fps.
        decimal incrementPerFrame = (targetValue - mStartValue) / (decimal)countDuration;

        // If the target is not above mStartValue, the loop is skipped and the label jumps straight
        // to the target.
        while (mStartValue < targetValue)
        {
            mStartValue += incrementPerFrame * (decimal)Time.deltaTime;

            UpdateCoinLabel(mStartValue);

            yield return null;
        }

        mStartValue = targetValue;

        UpdateCoinLabel(targetValue);
    }
}
