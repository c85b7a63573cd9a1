/*
 * Scales a sprite along the slider's axis, so the slider value from 0 to 1 maps linearly onto a
 * configured min/max range. It subscribes to the slider's value change in Awake and unsubscribes
 * in OnDestroy.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class SliderSpriteLimits : MonoBehaviour {

    public UISprite sprite;

    private UISlider slider;

    [Header ("Note: X/Y = Min/Max")]
    public Vector2 limits = new Vector2(0.0f, 1.0f);

    public bool applyOnlyOnSpecificGames;
    [System.Serializable]
    public class SpecificGameSettings
    {
        public Vector2 limits = new Vector2(0.0f, 1.0f);
    }

    /// <summary>
    /// While this is -1, the shared limits are used even when applyOnlyOnSpecificGames is set.
    /// </summary>
    private int gameSpecific = -1;
    public SpecificGameSettings[] specificSettings;

    void Awake()
    {
        slider = GetComponent<UISlider>();
        slider.onValueChange += OnSliderValueChange;
    }

    /// <summary>
    /// For example, with limits (0.2, 0.8), p 0.5 gives 0.5 × 0.6 + 0.2 = 0.5, and p 0 gives 0.2.
    /// </summary>
    private float SpriteLengthFromPercent(float p)
    {
        if(applyOnlyOnSpecificGames && gameSpecific > -1)
            return p * (specificSettings[gameSpecific].limits.y - specificSettings[gameSpecific].limits.x) + specificSettings[gameSpecific].limits.x;
        else
            return p * (limits.y - limits.x) + limits.x;
    }

    /// <summary>
    /// This inverts the map above: a length of 0.8 with limits (0.2, 0.8) returns 1.
    /// </summary>
    private float SpriteLenghtFromValue(float s)
    {
        if(applyOnlyOnSpecificGames && gameSpecific > -1)
            return (s - specificSettings[gameSpecific].limits.x)/(specificSettings[gameSpecific].limits.y - specificSettings[gameSpecific].limits.x);
        else
            return (s - limits.x)/(limits.y - limits.x);
    }

    private void OnSliderValueChange(float p)
    {
        var newScale = sprite.transform.localScale;
        // Horizontal sliders stretch x; any other direction stretches y, and the other axis keeps
        // its current scale.
        newScale.x = slider.direction == UISlider.Direction.Horizontal ? SpriteLengthFromPercent(p): newScale.x;
        newScale.y = slider.direction == UISlider.Direction.Horizontal ? newScale.y : SpriteLengthFromPercent(p);
        sprite.transform.localScale = newScale;
    }

    void OnDestroy()
    {
        slider.onValueChange -= OnSliderValueChange;
    }

}
