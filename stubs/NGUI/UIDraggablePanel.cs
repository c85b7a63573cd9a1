// Stand-in for NGUI's UIDraggablePanel: nothing is dragged here; the drag scale and the drag
// amount that callers set are kept.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public Vector3 scale = Vector3.one;

    Vector2 mDragAmount = Vector2.zero;

    /// <summary>Back to the start of the content: a drag amount of (0, 0).</summary>
    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
    }

    /// <summary>Keeps the drag amount (0..1 across the content); there are no scroll bars to update.</summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        mDragAmount = new Vector2(x, y);
    }
}
