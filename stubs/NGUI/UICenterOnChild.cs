// Stand-in for NGUI's UICenterOnChild: picks the child nearest the draggable panel's center.
// Nothing scrolls here, so the choice is kept and the panel stays put.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    GameObject mCenteredObject;

    /// <summary>Chooses the active child nearest the panel (the parent when there is no UIDraggablePanel above).</summary>
    public void Recenter()
    {
        Transform panel = transform.parent != null ? transform.parent : transform;
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (t.GetComponent<UIDraggablePanel>() != null)
            {
                panel = t;
                break;
            }
        }
        Vector3 center = panel.position;
        float best = float.MaxValue;
        mCenteredObject = null;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Vector3 d = child.position - center;
            float distance = d.x * d.x + d.y * d.y;
            if (distance < best)
            {
                best = distance;
                mCenteredObject = child.gameObject;
            }
        }
    }
}
