// Stand-in for UnityEngine.Collider: there is no physics here; NGUI's clicks reach an object
// whose collider is enabled.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; }
    }
}
