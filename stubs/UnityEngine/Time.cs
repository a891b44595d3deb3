// Stand-in for the Unity engine: Time (simulated: each frame lasts EngineHost.FrameDeltaTime).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return EngineHost.FrameDeltaTime; } }
		public static float time { get { return (float)EngineHost.now; } }
		public static int frameCount { get { return EngineHost.frame; } }
	}
}
