// Stand-in for UnityEngine.Camera: nothing renders; it is a component the scripts look up, and
// allCameras lists the enabled ones on active objects.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera[] allCameras
        {
            get { return System.Array.FindAll((Camera[])FindObjectsOfType(typeof(Camera)), camera => camera.enabled); }
        }
    }
}
