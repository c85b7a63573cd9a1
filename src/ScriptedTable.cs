/*
 * Forwards each UI addition to its paired grid instead of the base hook.
 */
using UnityEngine;

public class ScriptedTable : ScriptedUI
{
    public ScriptedGrid DGrid;

    protected override void OnUIAdded()
    {
        DGrid.TableOnUIAdded();
    }
}
