// Stand-in for the Unity engine: PlayerPrefs, kept in prefs.json in EngineHost.DataFolder (memory only when that is not set).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public class Store
		{
			public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Float { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
		}

		static Store _store;

		static string FilePath { get { return string.IsNullOrEmpty(EngineHost.DataFolder) ? null : Path.Combine(EngineHost.DataFolder, "prefs.json"); } }

		static Store S
		{
			get
			{
				if (_store == null)
				{
					string p = FilePath;
					_store = p != null && File.Exists(p) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(p)) : new Store();
				}
				return _store;
			}
		}

		internal static void ResetCache() { _store = null; }

		public static void Save()
		{
			string p = FilePath;
			if (p == null) return;
			Directory.CreateDirectory(EngineHost.DataFolder);
			File.WriteAllText(p, JsonSerializer.Serialize(S, new JsonSerializerOptions { WriteIndented = true }));
		}

		static void Drop(string key) { S.Int.Remove(key); S.Float.Remove(key); S.String.Remove(key); }

		/// <summary>
		/// Each Set writes prefs.json at once through Save, whereas Unity writes preferences to
		/// disk only on Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Drop(key); S.Int[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Drop(key); S.Float[key] = value; Save(); }
		public static void SetString(string key, string value) { Drop(key); S.String[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue = 0) { int v; return S.Int.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { float v; return S.Float.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return S.String.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return S.Int.ContainsKey(key) || S.Float.ContainsKey(key) || S.String.ContainsKey(key); }
	}
}
