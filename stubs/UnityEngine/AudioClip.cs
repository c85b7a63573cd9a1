// Stand-in for UnityEngine.AudioClip: a blank placeholder; nothing here plays sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
