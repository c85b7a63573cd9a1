/*
 * Hides the inherited label, turns off table sorting and skips per-frame work.
 */
using UnityEngine;

public class ScriptedFloatingHud : DebugInfoPanel
{
    public UILabel windowTitle;
    void Start()
    {
        NGUITools.SetActive(label.gameObject, false);
        table.sorted = false;
    }

    void Update()
    {
        // No Op
    }
}
