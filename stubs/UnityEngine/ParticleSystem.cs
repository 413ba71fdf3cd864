// Stand-in for Unity's ParticleSystem (not the real engine): emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Play()
		{
		}

		public void Stop()
		{
		}
	}
}
