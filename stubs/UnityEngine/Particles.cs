// Stand-in for the Unity engine: ParticleSystem keeps its play and emission state and emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool enableEmission { get; set; } = true;
		public float emissionRate { get; set; } = 10f;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
