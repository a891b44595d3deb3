// Stand-in helper for the SDK plug-ins: runs an SDK's later callback a few engine frames on (a hidden kept object).
using System;
using System.Collections;

internal class SdkFrames : SA_Singleton<SdkFrames>
{
	public static void Later(int frames, Action action)
	{
		instance.StartCoroutine(Wait(frames, action));
	}

	static IEnumerator Wait(int frames, Action action)
	{
		for (; frames > 0; frames--)
		{
			yield return null;
		}
		action();
	}
}
