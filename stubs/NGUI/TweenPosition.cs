// Stand-in for NGUI's TweenPosition: tweens the object's local position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    internal override void Sample(float factor)
    {
        transform.localPosition = from + (to - from) * factor;
    }
}
