/*
 * Builds debug UI from code: buttons, collapsible sections, labels, checkboxes, grids, table and
 * grid pairs, floating HUDs, sprites and spacers, each instantiated from a Resources prefab under
 * a parent that defaults to UIParent. Prefabs are loaded lazily into static fields shared by every
 * instance, sprite prefabs into a dictionary keyed by path. Buttons, sections, labels and
 * checkboxes also get localTransformOffset added to their position. Every generator except the
 * floating HUD, sprite and spacer ones then calls OnUIAdded, a virtual hook that subclasses
 * override to reposition their layout.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ScriptedUI offers the ability to create UI-Elements from code. Serialized prefabs 
/// are available in ScriptedUIResources.prefab
/// </summary>
public class ScriptedUI : MonoBehaviour
{
    #region Constant Resource Locations
    const string COLLAPSABLE_SECTION_PREFAB = @"Prefabs/DebugTweakPanel/scripted/prefabs/ScriptedCollapsibleSection";
    const string DEFAULT_LABEL_PREFAB = @"Prefabs/DebugTweakPanel/scripted/prefabs/ScriptedLabel_Default";
    const string CHECKBOX_PREFAB = @"Prefabs/DebugTweakPanel/scripted/prefabs/ScriptedCheckbox";
    const string FLOATING_HUD_PREFAB = @"Prefabs/DebugTweakPanel/scripted/prefabs/ScriptedFloatingHUD";
    #endregion

    #region Static Resources
    /// <summary>
    /// Shared by all instances; each prefab is loaded on first use, and a null result is loaded
    /// again on the next access.
    /// </summary>
    static GameObject _collapsibleSectionPrefab = null;
    static GameObject _DefaultLabelPrefab = null;
    static GameObject _CheckboxPrefab = null;
    static GameObject _FloatingHudPrefab = null;

    /// <summary>
    /// Keyed by resource path; a failed load is stored as null and returned on later calls without
    /// reloading.
    /// </summary>
    static Dictionary<string, GameObject> LoadedSpritePrefabs = new Dictionary<string, GameObject>();

    static GameObject CollapsibleSectionPrefab
    {
        get
        {
            if (null == _collapsibleSectionPrefab)
            {
                _collapsibleSectionPrefab = Resources.Load(COLLAPSABLE_SECTION_PREFAB, typeof(GameObject)) as GameObject;
            }
            return _collapsibleSectionPrefab;
        }
    }

    static GameObject DefaultLabelPrefab
    {
        get
        {
            if (null == _DefaultLabelPrefab)
            {
                _DefaultLabelPrefab = Resources.Load(DEFAULT_LABEL_PREFAB, typeof(GameObject)) as GameObject;
            }
            return _DefaultLabelPrefab;
        }
    }

    static GameObject CheckboxPrefab
    {
        get
        {
            if(null == _CheckboxPrefab)
            {
                _CheckboxPrefab = Resources.Load(CHECKBOX_PREFAB, typeof(GameObject)) as GameObject;
            }
            return _CheckboxPrefab;
        }
    }

    static GameObject FloatingHudPrefab
    {
        get
        {
            if(null == _FloatingHudPrefab)
            {
                _FloatingHudPrefab = Resources.Load(FLOATING_HUD_PREFAB, typeof(GameObject)) as GameObject;
            }
            return _FloatingHudPrefab;
        }
    }
    #endregion

    [SerializeField]
    Transform uiParent;
    /// <summary>
    /// Defaults to this object's transform on first access; ScriptedTableOffset points it at its
    /// inner table object so new elements go inside the table.
    /// </summary>
    protected Transform UIParent {
        get
        {
            if(null == uiParent)
            {
                uiParent = this.transform;
            }
            return uiParent;
        }
        set
        {
            uiParent = value;
        }
    }

    /// <summary>
    /// Added to the local position of buttons, sections, labels and checkboxes after they are
    /// created.
    /// </summary>
    [SerializeField]
    Vector3 localTransformOffset = Vector3.zero;

    #region Game object generator

    /// <summary>
    /// Generates a red clickable button, with toggle set false
    /// </summary>
    /// <param name="labelText">Text displayed on button</param>
    /// <param name="buttonColor">Color of the button</param>
    /// <param name="sizeX">The width of the button. If 0, the width is determined by the length of the string</param>
    /// <param name="sizeY">The height of the button</param>
    /// <param name="posX">Relative X position. +X = Right, -X = Left</param>
    /// <param name="posY">Relative Y position. +Y = Up, -Y = Down</param>
    /// <param name="parentXfm">The parent transform for this button (NULL): inside the panel itself</param>
    public GameObject GenerateButton(
        string labelText, 
        Color buttonColor, 
        float sizeX = 0, 
        float sizeY = 80, 
        float posX = 0, 
        float posY = 0, 
        Transform parentXfm = null,
        string append = "")
    {
        if (null == parentXfm) parentXfm = UIParent;
        // The button prefab is loaded on every call, unlike the cached prefabs above.
        GameObject newButtonPrefab = (GameObject)Resources.Load("Prefabs/DebugTweakPanel/scripted/prefabs/DebugButton", typeof(GameObject));
        GameObject newButton = NGUITools.AddChild(parentXfm.gameObject, newButtonPrefab);

        // The first UILabel, UISprite and BoxCollider under the button, inactive ones included,
        // are the ones configured, so the prefab is expected to contain each.
        Component[] newButtonLabelArray = newButton.GetComponentsInChildren(typeof(UILabel), true);
        UILabel newButtonLabel = (UILabel)newButtonLabelArray[0];
        newButtonLabel.text = labelText;

        Component[] newButtonSpriteArray = newButton.GetComponentsInChildren(typeof(UISprite), true);
        UISprite newButtonSprite = (UISprite)newButtonSpriteArray[0];
        newButtonSprite.color = buttonColor;

        Component[] newButtonBoxColliderArray = newButton.GetComponentsInChildren(typeof(BoxCollider), true);
        BoxCollider newButtonBoxCollider = (BoxCollider)newButtonBoxColliderArray[0];            

        // Moves the button and all its children onto the parent's layer.
        NGUITools.SetLayer(newButton.gameObject, parentXfm.gameObject.layer);
        // Auto width is the label's relative width times 50; e.g. a relative width of 4 gives 200.
        // A width above 600 is clamped to 600 and the label wraps at 550.
        if (sizeX <= 0) sizeX = newButtonLabel.relativeSize.x * 50;
        if (sizeX > 600)
        {
            sizeX = 600;
            newButtonLabel.lineWidth = 550;
        }
        // Sprite scale and collider size are set to the same values so the clickable area matches
        // the drawn button.
        newButtonSprite.transform.localScale = new Vector3(sizeX, sizeY, 1);
        newButtonBoxCollider.size = new Vector2(sizeX, (float)sizeY);
        //change sprite position
        newButtonSprite.transform.localPosition.SetX(posX);
        newButtonSprite.transform.localPosition.SetY(posY);
        //change the box collider position
        newButtonBoxCollider.transform.localPosition.SetX(posX);
        newButtonBoxCollider.transform.localPosition.SetY(posY);

        newButton.gameObject.transform.localPosition += this.localTransformOffset;
        // append lets callers give buttons with the same text distinct object names.
        newButton.gameObject.name = "ScriptedButton_" + labelText + append;

        // Lets a subclass relayout now that the new child exists.
        OnUIAdded();
        return newButton;
    }

    public ScriptedCollapsibleSection GenerateCollapsibleSection(Color bannerColor, string sectionName, Transform parentXfm = null)
    {
        if (null == parentXfm) parentXfm = UIParent;
        // The section prefab is expected to carry a ScriptedCollapsibleSection whose label and
        // banner sprites are set next.
        GameObject newSection = NGUITools.AddChild(parentXfm.gameObject, CollapsibleSectionPrefab);
        newSection.name = "ScriptedSection_" + sectionName;
        newSection.transform.localPosition += this.localTransformOffset;

        // Puts the section and its children on the parent's layer, as buttons are.
        NGUITools.SetLayer(newSection, parentXfm.gameObject.layer);

        ScriptedCollapsibleSection section = newSection.GetComponent<ScriptedCollapsibleSection>();

        //set text/color
        section.SectionLabel.text = sectionName;
        section.SetBannerColor(bannerColor);

        OnUIAdded();

        return section;
    }

    // Used to create scripted grid. Function parameters are based on NGUI's UI Grid component
    public ScriptedTable GenerateTable(
        int columns, UITable.Direction direction, float cellWidth, float cellHeight, 
        bool sorted = false, bool hideInactive = true, bool keepWithinPanel = false,
        Transform parentXfm = null)
        
    {
        if (null == parentXfm) parentXfm = UIParent;
        // AddChild creates a new child object with the component; since ScriptedGrid requires
        // UIGrid, Unity adds the UIGrid that Grid then finds.
        ScriptedGrid grid = NGUITools.AddChild<ScriptedGrid>(parentXfm.gameObject);
        // Table grids always lay out horizontally, centred both ways, with columns items per row.
        grid.Grid.arrangement = UIGrid.Arrangement.Horizontal;
        grid.Grid.center = UIGrid.Center.Both;
        grid.Grid.maxPerLine = columns;
        // Lets the grid grow its cells to fit the widest and tallest child as items are added.
        grid.StretchableCells = true;

        grid.Grid.cellWidth = cellWidth;
        grid.Grid.cellHeight = cellHeight;

        grid.Grid.sorted = sorted;
        grid.Grid.hideInactive = hideInactive;

        // The ScriptedTable on the same object forwards its OnUIAdded to this grid, so items added
        // through the table reposition and resize the grid.
        ScriptedTable table = grid.gameObject.AddComponent<ScriptedTable>();
        table.DGrid = grid;

        // This hook runs on the creating element, not on the new table.
        OnUIAdded();

        return table;
    }

    // Used to create scripted grid. Function parameters are based on NGUI's UI Grid component
    public ScriptedGrid GenerateGrid(
        UIGrid.Arrangement arrangement, UIGrid.Center center, int cellsPerLine, float cellWidth, float cellHeight,
        bool sorted = false, bool hideInactive = true,
        Transform parentXfm = null)
    {
        if (null == parentXfm) parentXfm = UIParent;
        // Here the caller picks arrangement and centring, and StretchableCells stays off, so cells
        // keep the given size.
        ScriptedGrid newGrid = NGUITools.AddChild<ScriptedGrid>(parentXfm.gameObject);
        newGrid.Grid.arrangement = arrangement;
        newGrid.Grid.center = center;
        newGrid.Grid.maxPerLine = cellsPerLine;
        newGrid.Grid.cellWidth = cellWidth;
        newGrid.Grid.cellHeight = cellHeight;

        newGrid.Grid.sorted = sorted;
        newGrid.Grid.hideInactive = hideInactive;

        OnUIAdded();

        return newGrid;
    }

    /// <summary>
    /// Generates the label.
    /// </summary>
    /// <returns>The label.</returns>
    /// <param name="text">Text.</param>
    /// <param name="maxWidth">Max string width, if 0 = 600 string width is used</param>
    /// <param name="maxLines">If you want to set the maximum number of lines.</param>
    /// <param name="parentXfm">Parent xfm.</param>
    public ScriptedLabel GenerateLabel(string text, int maxWidth = 0, int maxLines = 0, Transform parentXfm = null)
    {
        // Zero or any width above 600 becomes 600; e.g. 800 gives 600 and 300 stays 300.
        if (0 == maxWidth || maxWidth > 600) maxWidth = 600;
        if (null == parentXfm) parentXfm = UIParent;
        GameObject newLabel = NGUITools.AddChild(parentXfm.gameObject, DefaultLabelPrefab);
        // Spaces become underscores in the object name; e.g. "Max speed" becomes
        // ScriptedLabel_Max_speed.
        newLabel.name = "ScriptedLabel_" + text.Replace(" ", "_");
        newLabel.transform.localPosition += this.localTransformOffset;

        ScriptedLabel label = newLabel.GetComponent<ScriptedLabel>();
        label.Label.text = text;

        label.Label.lineWidth = maxWidth;
        // The default of 0 is passed on unchanged, which NGUI treats as no line limit.
        label.Label.maxLineCount = maxLines;

        OnUIAdded();

        return label;
    }

    public ScriptedCheckbox GenerateCheckbox(bool isChecked, bool optionCanBeNone = true, bool setRadioRoot = false, Transform parentXfm = null)
    {
        if (null == parentXfm) parentXfm = UIParent;
        GameObject newCheckbox = NGUITools.AddChild(parentXfm.gameObject, CheckboxPrefab);
        newCheckbox.transform.localPosition += this.localTransformOffset;

        ScriptedCheckbox checkbox = newCheckbox.GetComponent<ScriptedCheckbox>();
        // Sets the state the checkbox takes when it starts.
        checkbox.Checkbox.startsChecked = isChecked;

        // With setRadioRoot, the parent becomes the radio root, so checkboxes created the same way
        // under that parent act as one group.
        if (setRadioRoot)
            checkbox.Checkbox.radioButtonRoot = parentXfm;

        // Decides whether a radio group may end up with nothing checked.
        checkbox.Checkbox.optionCanBeNone = optionCanBeNone;

        OnUIAdded();
        return checkbox;
    }

    public ScriptedFloatingHud GenerateScriptedFloatingHud(string HudName = "Scripted HUD", Transform parentXfm = null)
    {
        if (null == parentXfm) parentXfm = UIParent;
        GameObject newHud = NGUITools.AddChild(parentXfm.gameObject, FloatingHudPrefab);
        newHud.name = "ScriptedFloatingHUD_" + HudName;

        // No offset and no OnUIAdded call, so the HUD keeps the prefab's position and the parent
        // layout is not refreshed.
        ScriptedFloatingHud floatingHud = newHud.GetComponent<ScriptedFloatingHud>();
        floatingHud.windowTitle.text = HudName;

        return floatingHud;
    }

    /// <summary>
    /// Can be used to create white space
    /// </summary>
    /// <returns>The space.</returns>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    /// <param name="parentXfm">Parent xfm.</param>
    public ScriptedSprite GenerateSpace(float width, float height, Transform parentXfm = null)
    {
        // A null parent is passed through, and GenerateSprite then uses UIParent.
        Transform transform = parentXfm;
        // A white sprite with alpha 0 at the given size, so it takes up layout space but is not
        // visible.
        return GenerateSprite(width, height, 1, 1, 1, 0, "Box_Blue", true, "Common_UI", transform);
    }

    public ScriptedSprite GenerateSprite(
        float sizeX = 0, float sizeY = 0, float R = 1, float G = 1, float B = 1, float A = 1,
        string spriteName = @"Box_Blue", bool isSliced = true, string atlasName = "Common_UI", Transform parentXfm = null
        )
    {
        // Each atlas name maps to its own prefab path; e.g. Common_UI loads
        // ScriptedSprite_Common_UI.
        string resourceLocation = @"prefabs/DebugTweakPanel/scripted/prefabs/ScriptedSprite_" + atlasName;

        GameObject samplePrefab;
        if (LoadedSpritePrefabs.ContainsKey(resourceLocation))
        {
            samplePrefab = LoadedSpritePrefabs[resourceLocation];
        }
        else
        {
            // The loaded prefab is cached even when null, so a bad atlas name is not retried.
            samplePrefab = Resources.Load(resourceLocation, typeof(GameObject)) as GameObject;
            LoadedSpritePrefabs.Add(resourceLocation, samplePrefab);
        }

        if (null == parentXfm) parentXfm = UIParent;
        GameObject newSprite = NGUITools.AddChild(parentXfm.gameObject, samplePrefab);
        newSprite.name = "ScriptedSprite_" + spriteName + "_" + atlasName;
        ScriptedSprite sprite = newSprite.GetComponent<ScriptedSprite>();

        sprite.SpriteComponent.spriteName = spriteName;
        sprite.SpriteComponent.type = isSliced ? UISprite.Type.Sliced : UISprite.Type.Simple;

        // If either size is 0 the sprite keeps its native pixel size; e.g. (0, 40) ignores the 40.
        if (0 == sizeX || 0 == sizeY)
        {
            sprite.SpriteComponent.MakePixelPerfect();
        }
        else
        {
            sprite.SpriteComponent.transform.localScale = new Vector3(sizeX, sizeY, 1);
        }
        // Colour channels are floats from 0 to 1, with A as opacity.
        sprite.SpriteComponent.color = new Color(R, G, B, A);

        return sprite;
    }

    #endregion

    /// <summary>
    /// Empty base hook called after each generator that adds to the layout; ScriptedGrid,
    /// ScriptedTable, ScriptedCollapsibleSection and ScriptedTableOffset override it to reposition.
    /// </summary>
    protected virtual void OnUIAdded()
    {
        // This, this is something we can override
    }
}
