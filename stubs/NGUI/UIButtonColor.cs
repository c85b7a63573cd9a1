// Stand-in for NGUI's UIButtonColor: names the object that a button tints; nothing is tinted
// here because nothing is drawn.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    GameObject mTweenTarget;

    /// <summary>The object whose color the button changes; its own object unless set.</summary>
    public GameObject tweenTarget
    {
        get { return mTweenTarget != null ? mTweenTarget : gameObject; }
        set { mTweenTarget = value; }
    }

    /// <summary>NGUI tints the target while pressed; nothing is drawn here, so nothing changes.</summary>
    public virtual void OnPress(bool isPressed)
    {
    }
}
