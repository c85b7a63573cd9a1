using UnityEngine;

/// <summary>
/// Represents a scripted checkbox
/// </summary>
[RequireComponent(typeof(UICheckbox))]
public class ScriptedCheckbox : ScriptedUI
{
    #region Component
    /// <summary>
    /// Cached on first access of Checkbox; RequireComponent ensures GetComponent finds one.
    /// </summary>
    UICheckbox checkbox;

    /// <summary>
    /// Gets the UICheckbox component.
    /// 
    /// Caches the component the first time it is requested
    /// </summary>
    /// <value>The UICheckbox component.</value>
    public UICheckbox Checkbox
    {
        get
        {
            // Unity's overloaded null check also catches a destroyed component, so a destroyed
            // cache is fetched again.
            if (null == checkbox)
            {
                checkbox = this.GetComponent<UICheckbox>();
            }
            return checkbox;
        }
    }
    #endregion
}
