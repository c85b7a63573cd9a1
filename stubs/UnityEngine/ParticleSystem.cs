// Stand-in for UnityEngine.ParticleSystem: there is no renderer here, so playing, emitting and
// clearing show nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Emit(int count)
        {
        }

        public void Clear()
        {
        }
    }
}
