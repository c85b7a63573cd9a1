// Stand-in for UnityEngine.Camera: nothing renders; it is a component the scripts look up.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
