// Stand-in for UnityEngine.Screen: the screen's values, set by the host (Host.SetScreen), and the
// orientation settings the game makes, kept.
namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Width, height and dpi start from these fixed values and change only through the internal
        /// setters, whereas Unity reports the real display's values.
        /// </summary>
        static int widthValue = 1280;
        static int heightValue = 720;
        static float dpiValue = 320f;

        public static int width
        {
            get { return widthValue; }
            internal set { widthValue = value; }
        }

        public static int height
        {
            get { return heightValue; }
            internal set { heightValue = value; }
        }

        public static float dpi
        {
            get { return dpiValue; }
            internal set { dpiValue = value; }
        }

        public static ScreenOrientation orientation { get; set; }

        public static bool fullScreen { get; set; }

        public static bool autorotateToPortrait { get; set; }

        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static bool autorotateToLandscapeLeft { get; set; }

        public static bool autorotateToLandscapeRight { get; set; }
    }

    public enum ScreenOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation
    }
}
