// Stand-in for the Unity engine: Resources (the host's prefab registry first, then data files embedded in Assembly-CSharp) and TextAsset.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] _bytes;
		public TextAsset(byte[] bytes) { _bytes = bytes; }
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
		public byte[] bytes { get { return _bytes; } }
		public string text { get { return new UTF8Encoding(false).GetString(_bytes).TrimStart('\uFEFF'); } }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object o = EngineHost.LoadAsset(path);
			return o != null ? o : LoadData(path);
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		// a resource "Dir.Sub.Name.ext" of the game's assembly answers the path "Dir/Sub/Name" (or a path ending so)
		static TextAsset LoadData(string path)
		{
			string p = path.Replace('/', '.').Replace('\\', '.');
			// the game's assembly in this engine's load context (a test boots each device in its own)
			foreach (Assembly a in AssemblyLoadContext.GetLoadContext(typeof(Resources).Assembly).Assemblies)
			{
				if (a.GetName().Name != "Assembly-CSharp") continue;
				foreach (string name in a.GetManifestResourceNames())
				{
					int dot = name.LastIndexOf('.');
					string stem = dot > 0 ? name.Substring(0, dot) : name;
					if (stem != p && !stem.EndsWith("." + p, StringComparison.Ordinal)) continue;
					using (Stream s = a.GetManifestResourceStream(name))
					using (var m = new MemoryStream())
					{
						s.CopyTo(m);
						return new TextAsset(m.ToArray()) { name = Path.GetFileName(path) };
					}
				}
			}
			return null;
		}
	}
}
