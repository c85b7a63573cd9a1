// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout and their styles): nothing is drawn.
// A button or toggle answers true on the frame when the host presses its caption
// (Host.PressButton); what was drawn last frame can be listed (Host.GuiCaptions).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        public static Color color { get; set; }

        public static GUISkin skin { get; set; }
    }

    public class GUIContent
    {
        internal readonly string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUILayoutOption
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }

        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        readonly GUIStyleState normalState = new GUIStyleState();

        public GUIStyleState normal
        {
            get { return normalState; }
        }

        public int fontSize { get; set; }

        public float fixedWidth { get; set; }

        public float fixedHeight { get; set; }
    }

    public class GUISkin : ScriptableObject
    {
        readonly GUIStyle labelStyle = new GUIStyle();
        readonly GUIStyle buttonStyle = new GUIStyle();
        readonly GUIStyle horizontalScrollbarStyle = new GUIStyle();
        readonly GUIStyle horizontalScrollbarThumbStyle = new GUIStyle();
        readonly GUIStyle verticalScrollbarStyle = new GUIStyle();
        readonly GUIStyle verticalScrollbarThumbStyle = new GUIStyle();

        public GUIStyle label { get { return labelStyle; } }

        public GUIStyle button { get { return buttonStyle; } }

        public GUIStyle horizontalScrollbar { get { return horizontalScrollbarStyle; } }

        public GUIStyle horizontalScrollbarThumb { get { return horizontalScrollbarThumbStyle; } }

        public GUIStyle verticalScrollbar { get { return verticalScrollbarStyle; } }

        public GUIStyle verticalScrollbarThumb { get { return verticalScrollbarThumbStyle; } }
    }

    public class GUILayout
    {
        internal static string pressed;
        internal static readonly List<string> drawn = new List<string>();

        /// <summary>
        /// The first button or toggle drawn with the pressed caption takes the press, so a later
        /// control with the same caption stays false; Unity matches a click to a control's screen
        /// rect, not its caption.
        /// </summary>
        static bool Pressed(string caption)
        {
            drawn.Add(caption);
            if (pressed != null && pressed == caption)
            {
                pressed = null;
                return true;
            }
            return false;
        }

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        /// <summary>
        /// The position comes back unchanged, since nothing scrolls here; Unity returns it moved by
        /// dragging or the mouse wheel.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void Box(string text, params GUILayoutOption[] options)
        {
            drawn.Add(text);
        }

        public static void Box(GUIContent content, params GUILayoutOption[] options)
        {
            drawn.Add(content.text);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            drawn.Add(text);
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return Pressed(text);
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return Pressed(text) ? !value : value;
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }
}
