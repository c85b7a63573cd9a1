// Stand-in for UnityEngine.Bounds: an axis-aligned box kept as its center and size.
namespace UnityEngine
{
    public struct Bounds
    {
        Vector3 centerValue;
        Vector3 sizeValue;

        public Bounds(Vector3 center, Vector3 size)
        {
            centerValue = center;
            sizeValue = size;
        }

        public Vector3 center
        {
            get { return centerValue; }
            set { centerValue = value; }
        }

        public Vector3 size
        {
            get { return sizeValue; }
            set { sizeValue = value; }
        }
    }
}
