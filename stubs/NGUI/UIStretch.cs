// Stand-in for NGUI's UIStretch: each frame, scales its object to the size of a container
// widget, less the pixel offsets.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public class PixelOffsets
    {
        public int top;
        public int bottom;
        public int left;
        public int right;
    }

    public UIWidget widgetContainer;
    public Style style = Style.None;
    public PixelOffsets pixelOffsets = new PixelOffsets();

    void Update()
    {
        // With no widgetContainer this stub leaves the scale as it is, unlike NGUI, which then
        // stretches the object to the camera's view.
        if (widgetContainer == null || style == Style.None)
        {
            return;
        }
        Vector2 measured = widgetContainer.MeasuredSize;
        Vector3 containerScale = widgetContainer.transform.localScale;
        Vector3 scale = transform.localScale;
        if (style == Style.Horizontal || style == Style.Both)
        {
            scale.x = measured.x * containerScale.x - pixelOffsets.left - pixelOffsets.right;
        }
        if (style == Style.Vertical || style == Style.Both)
        {
            scale.y = measured.y * containerScale.y - pixelOffsets.top - pixelOffsets.bottom;
        }
        transform.localScale = scale;
    }
}
