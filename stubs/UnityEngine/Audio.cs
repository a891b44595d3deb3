// Stand-in for the Unity engine: AudioSource (Play reports "[sound] <clip>"), AudioClip, AudioListener; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float _start = float.NegativeInfinity;
		public AudioClip clip;
		public bool playOnAwake = true;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying { get { return clip != null && (loop ? _start > float.NegativeInfinity : Time.time < _start + clip.length); } }

		public void Play()
		{
			if (clip == null) return;
			_start = Time.time;
			if (AudioListener.volume > 0f && !AudioListener.pause) EngineHost.Report("[sound] " + clip.name);  // a muted device is silent
		}
		public void Stop() { _start = float.NegativeInfinity; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
