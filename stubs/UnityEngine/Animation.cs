// Stand-in for the Unity engine: Animator and Animation keep what they are told (parameters, triggers, clip played).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// SetBool/SetInteger values by name
		public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
		public readonly List<string> Triggers = new List<string>();   // every trigger set, in order
		public string LastTrigger { get; private set; }

		public void SetTrigger(string name) { Triggers.Add(name); LastTrigger = name; EngineHost.Report("[anim] " + gameObject.name + " " + name); }
		public void SetBool(string name, bool value) { Parameters[name] = value; }
		public void SetInteger(string name, int value) { Parameters[name] = value; }
	}

	public class Animation : Behaviour
	{
		public string LastPlayed { get; private set; }
		public bool isPlaying { get { return LastPlayed != null; } }
		public bool Play(string animation) { LastPlayed = animation; EngineHost.Report("[anim] " + gameObject.name + " " + animation); return true; }
		public void Stop() { LastPlayed = null; }
	}
}
