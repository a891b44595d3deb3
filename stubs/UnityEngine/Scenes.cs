// Stand-in for the Unity engine: level loading (Application.LoadLevel through the scene builders that the host registers).
namespace UnityEngine
{
	public static partial class Application
	{
		public static string loadedLevelName { get { return EngineHost.levelName; } }
		// At the end of the frame (at once when called outside a frame): see EngineHost.LoadLevel.
		public static void LoadLevel(string name) { EngineHost.RequestLevel(name); }
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction { }
}

// the scripts name this namespace (`using UnityEngine.SceneManagement;`) without using a member of it
namespace UnityEngine.SceneManagement { internal static class NamespaceAnchor { } }
