using UnityEngine;

/// <summary>
/// Because UITables trigger a reposition whenever they are shown or hidden.
/// The last thing we want to see is this thing jump around
/// This will trick the player into thinking the table doesn't jump around even if it does.
/// * Removes sudden table movement when rearranging items.
/// </summary>
public class ScriptedTableOffset : ScriptedUI
{
    #region Component
    /// <summary>
    /// Built lazily as this -&gt; table_offset -&gt; table, so the table can be moved inside the
    /// wrapper without moving this object.
    /// </summary>
    UITable table;
    GameObject tableOffsetParent;
    GameObject tableGameObject;

    /// <summary>
    /// Gets the UITable component.
    /// 
    /// Creates the component the first time it is requested
    /// </summary>
    /// <value>The UITable component.</value>
    public UITable Table
    {
        // The first read builds the hierarchy and sends later generated elements into the inner
        // table object.
        get
        {
            if (null == table)
            {
                tableOffsetParent = NGUITools.AddChild(gameObject);
                tableOffsetParent.name = "table_offset";

                tableGameObject = NGUITools.AddChild(tableOffsetParent);
                tableGameObject.name = "table";

                table = tableGameObject.AddComponent<UITable>();

                // Points later Generate calls at the inner table.
                this.UIParent = tableGameObject.transform;
            }
            return table;
        }
    }
    #endregion


    // We need to do our own reposition and include the offset inside, otherwise our references in the code
    // would never be updated.

    protected override void OnUIAdded()
    {
        // Repositions first so the bounds cover the new layout, then moves the table so its bounds
        // are centred. Bounds of 200x100 give a local position of (-100, -50).
        Table.Reposition();
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(tableGameObject.transform);

        tableGameObject.transform.localPosition = new Vector3(
            -bounds.size.x / 2f, 
            -bounds.size.y / 2f,
            tableGameObject.transform.localPosition.z
            );

        Debug.LogWarning(tableGameObject.transform.localPosition);
        base.OnUIAdded();
    }

    /// <summary>
    /// Centres again on enable; skipped before Table has been read, since nothing exists yet.
    /// </summary>
    void OnEnable()
    {
        if (null == tableGameObject) return;

        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(tableGameObject.transform);

        tableGameObject.transform.localPosition = new Vector3(
            -bounds.size.x / 2f,
            -bounds.size.y / 2f,
            tableGameObject.transform.localPosition.z
            );

        Debug.LogWarning(tableGameObject.transform.localPosition);
    }
}
