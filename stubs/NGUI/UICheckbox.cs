// Stand-in for NGUI's UICheckbox: keeps its checked state, toggles on click, and in a radio
// group (the checkboxes under one radioButtonRoot) checking one unchecks the others.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public Transform radioButtonRoot;
    public bool startsChecked;
    public bool optionCanBeNone;
    public OnStateChange onStateChange;

    bool mChecked;
    bool mStarted;

    /// <summary>
    /// Before Start this sets startsChecked, which Start applies. A checked radio button is not
    /// unchecked unless optionCanBeNone is set.
    /// </summary>
    public bool isChecked
    {
        get { return mStarted ? mChecked : startsChecked; }
        set
        {
            if (radioButtonRoot == null || value || optionCanBeNone || !mStarted)
            {
                Set(value);
            }
        }
    }

    void Start()
    {
        mStarted = true;
        mChecked = !startsChecked;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled && !UIButton.BlocksClicks(gameObject))
        {
            isChecked = !isChecked;
        }
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            startsChecked = state;
            return;
        }
        if (mChecked == state)
        {
            return;
        }
        if (state && radioButtonRoot != null)
        {
            foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
            {
                if (other != this)
                {
                    other.Set(false);
                }
            }
        }
        mChecked = state;
        if (onStateChange != null)
        {
            onStateChange(state);
        }
    }
}
