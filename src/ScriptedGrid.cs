/*
 * Wraps a UIGrid for UI built from code: each time an element is added it repositions the grid
 * and, with StretchableCells on, grows cell width and height to fit the largest child. If the grid
 * is inactive at that moment, the resize waits for the next OnEnable. ScriptedTable forwards its
 * additions here through TableOnUIAdded.
 */
using UnityEngine;

/// <summary>
/// Represents a scripted grid
/// </summary>
[RequireComponent(typeof(UIGrid))]
public class ScriptedGrid : ScriptedUI
{
    #region Members
    UIGrid grid;

    /// <summary>
    /// Gets the UIGrid component.
    /// 
    /// Caches the component the first time it is requested
    /// </summary>
    /// <value>The UIGrid component.</value>
    public UIGrid Grid
    {
        get
        {
            if (null == grid)
            {
                grid = this.GetComponent<UIGrid>();
            }
            return grid;
        }
    }

    public bool StretchableCells = false;
    #endregion

    protected override void OnUIAdded()
    {
        Grid.Reposition(false); // Reposition triggers a reset to cache
        if (StretchableCells)
        {
            // An inactive grid defers the size check by setting the flag that OnEnable reads.
            if (!grid.gameObject.activeInHierarchy)
            {
                checkCellSettingsOnEnable = true;
            }
            else
            {
                CheckGridCellSettings();
            }
        }

        base.OnUIAdded();
    }

    bool checkCellSettingsOnEnable = false;
    void OnEnable()
    {
        // Runs only after an addition was deferred while inactive, and clears the flag after a
        // single check.
        if (!checkCellSettingsOnEnable) return;

        if (!StretchableCells) return;

        CheckGridCellSettings();
        checkCellSettingsOnEnable = false;
    }

    void CheckGridCellSettings()
    {
        float maxWidth = 0;
        float maxHeight = 0;

        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            Bounds bounds;
            UILabel textContent = child.gameObject.GetComponent<UILabel>();
            // Labels are measured as relativeSize times local scale, centred on the child's
            // position; e.g. relativeSize (3, 1) at scale (20, 20) gives a 60 by 20 box.
            if (null != textContent)
            {
                float x = textContent.relativeSize.x * textContent.transform.localScale.x;
                float y = textContent.relativeSize.y * textContent.transform.localScale.y;
                
                bounds = new Bounds(child.localPosition, new Vector3(x, y, 1));
            }
            else
            {
                // Other children use NGUI's combined widget bounds relative to that child.
                bounds = NGUIMath.CalculateRelativeWidgetBounds(child);
            }
            if (bounds.size.x > maxWidth) maxWidth = bounds.size.x;
            if (bounds.size.y > maxHeight) maxHeight = bounds.size.y;
        }

        bool changed = false;
        // Cells only grow, never shrink: a cellWidth of 100 with a widest child of 80 stays 100.
        if (Grid.cellWidth < maxWidth)
        {
            Grid.cellWidth = maxWidth;
            changed = true;
        }
        if (Grid.cellHeight < maxHeight)
        {
            Grid.cellHeight = maxHeight;
            changed = true;
        }

        // Repositions again only when a size changed, so children move into the larger cells.
        if (changed)
        {
            Grid.Reposition(false); // Reposition triggers a reset to cache
        }
    }

    /// <summary>
    /// Public entry that lets ScriptedTable run the protected hook.
    /// </summary>
    public void TableOnUIAdded()
    {
        OnUIAdded();
    }
}
