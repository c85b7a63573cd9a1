using UnityEngine;

/// <summary>
/// Represents a scripted sprite
/// </summary>
[RequireComponent(typeof(UISprite))]
public class ScriptedSprite : MonoBehaviour
{
    #region Component
    /// <summary>
    /// Cached on first access; RequireComponent ensures GetComponent finds one.
    /// </summary>
    UISprite sprite;

    /// <summary>
    /// Gets the UISprite component.
    /// 
    /// Caches the component the first time it is requested
    /// </summary>
    /// <value>The UISprite component.</value>
    public UISprite SpriteComponent
    {
        get
        {
            if (null == sprite)
            {
                sprite = this.GetComponent<UISprite>();
            }
            return sprite;
        }
    }
    #endregion
}
