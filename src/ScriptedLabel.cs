using UnityEngine;

/// <summary>
/// Represents a scripted label
/// </summary>
public class ScriptedLabel : ScriptedUI
{
    #region Component
    /// <summary>
    /// Cached on first access; no RequireComponent here, so Label is null when the object has no
    /// UILabel.
    /// </summary>
    UILabel label;

    /// <summary>
    /// Gets the UILabel component.
    /// 
    /// Caches the component the first time it is requested
    /// </summary>
    /// <value>The UILabel component.</value>
    public UILabel Label
    {
        get
        {
            if (null == label)
            {
                label = this.GetComponent<UILabel>();
            }
            return label;
        }
    }
    #endregion
}
