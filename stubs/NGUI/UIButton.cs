// Stand-in for NGUI's UIButton: keeps whether it takes clicks. As NGUI turns the collider off,
// a disabled button turns off a collider on its object, and the click scripts on the object
// (UIButtonMessage, UIEventListener, UICheckbox) let the click pass by.
using UnityEngine;

public class UIButton : UIButtonColor
{
    bool mEnabled = true;

    public bool isEnabled
    {
        get { return mEnabled; }
        set
        {
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
        }
    }

    /// <summary>True when a UIButton on the object is disabled, so its clicks should not go through.</summary>
    internal static bool BlocksClicks(GameObject go)
    {
        foreach (UIButton button in go.GetComponents<UIButton>())
        {
            if (!button.mEnabled)
            {
                return true;
            }
        }
        return false;
    }
}
