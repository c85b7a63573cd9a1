// Stand-in for Unity textures: blank placeholders that keep the image bytes they were given.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>The encoded image, as the file held it.</summary>
        public byte[] bytes { get; internal set; }

        public bool LoadImage(byte[] data)
        {
            bytes = data;
            return data != null && data.Length > 0;
        }

        public byte[] EncodeToPNG()
        {
            return bytes;
        }
    }
}
