// Stand-in for UnityEngine.Collider: there is no physics here; NGUI's clicks reach an object
// whose collider is enabled. Bounds are in world space.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; }

        /// <summary>The box scaled by every transform from this one to the root.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 world = size;
                for (Transform t = transform; t != null; t = t.parent)
                {
                    world = Vector3.Scale(world, t.localScale);
                }
                return new Bounds(transform.position, world);
            }
        }
    }
}
