using UnityEngine;

/// <summary>
/// Represents a collapsable section for the DebugTweakPanel
/// </summary>
[RequireComponent(typeof(CollapsableSection))]
public class ScriptedCollapsibleSection : ScriptedUI
{
    #region Editor
    /// <summary>
    /// Every sprite here takes the colour passed to SetBannerColor; an unassigned array throws
    /// there.
    /// </summary>
    [SerializeField]
    protected UISprite[] spritesToColor;
    #endregion

    #region Component
    CollapsableSection collapsableSection;
    /// <summary>
    /// Gets the CollapsableSection component.
    /// 
    /// Caches the component the first time it is requested
    /// </summary>
    /// <value>The CollapsableSection component.</value>
    public CollapsableSection CollapsableSection
    {
        get
        {
            if (null == collapsableSection)
            {
                collapsableSection = this.GetComponent<CollapsableSection>();
            }
            return collapsableSection;
        }
    }
    #endregion

    public UILabel SectionLabel;

    /// <summary>
    /// Sets the colour of each entry in spritesToColor.
    /// </summary>
    public void SetBannerColor(Color color)
    {
        for (int i = 0; i < spritesToColor.Length; ++i)
        {
            spritesToColor[i].color = color;
        }
    }

    /// <summary>
    /// Repositions the contents table so the newly added element is laid out before the base hook
    /// runs.
    /// </summary>
    protected override void OnUIAdded()
    {
        CollapsableSection.contentsTable.Reposition();
        base.OnUIAdded();
    }
}
