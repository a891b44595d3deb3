// Stand-in for the Unity engine: the host side (not a Unity API): frame loop, scene builders, object lifetime, messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		public static float FrameDeltaTime = 1f / 30f;
		public static event Action FrameStarted;                   // each frame after input is set, before Start/Update
		public static event Action Updated;                        // each frame after the scripts' Update (tk2d's UI manager runs here)
		public static Action<string> Report = Console.WriteLine;    // what the device shows
		public static Func<string, Object> ResourceProvider;        // Resources.Load asks this first
		public static Action<Exception> ScriptError = e => Console.Error.WriteLine("Exception: " + e);  // an exception in a script (Unity logs it and goes on)
		// While true, new GameObjects are prefab assets: never live (no Awake/Update, not found); only their Instantiate copies are.
		public static bool BuildingPrefab;

		internal static double now;
		internal static int frame;
		internal static string levelName = "";
		static bool inFrame;
		static string pendingLevel;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly List<GameObject> gameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timed> invokes = new List<Timed>();
		static readonly List<Timed> destroyQueue = new List<Timed>();
		static List<MonoBehaviour> deferred;
		static bool resetting;

		class Timed { public MonoBehaviour mb; public Object target; public string method; public double due; public float rate; public bool cancelled, atOnce; }

		// All live root GameObjects (for the player's `scene` command).
		public static IEnumerable<GameObject> Objects { get { return LiveGameObjects().Where(g => g.transform.parent == null); } }

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameDeltaTime - 1e-4);
			for (int i = 0; i < n; i++) Step();
		}

		public static void Step()
		{
			inFrame = true;
			try
			{
				frame++;
				now += FrameDeltaTime;
				BeginFrameInput();
				try { FrameStarted?.Invoke(); } catch (Exception e) { ScriptError(e); }
				MonoBehaviour[] live = behaviours.ToArray();
				foreach (MonoBehaviour mb in live)
					if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed && !DestroyedAtOnce(mb)) { mb.started = true; Call(mb, "Start", null, false); }
				foreach (MonoBehaviour mb in live)
					if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update", null, false);
				try { Updated?.Invoke(); } catch (Exception e) { ScriptError(e); }
				RunInvokes();
				RunCoroutines(false);
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "LateUpdate", null, false);
				RunCoroutines(true);
				RunDestroyQueue();
				if (pendingLevel != null) { string n = pendingLevel; pendingLevel = null; LoadLevel(n); }
				EndFrameInput();
			}
			finally { inFrame = false; }
		}

		// Sends OnApplicationPause(paused) to every live behaviour, as the device does when the app goes to the background and back.
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.awoken && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnApplicationPause", paused, true);
		}

		// A fresh device boot: everything is destroyed (kept objects too; OnDisable runs, OnDestroy does not), time and level start over.
		public static void Reset()
		{
			resetting = true;
			try { foreach (GameObject g in Objects.ToArray()) Kill(g); }
			finally { resetting = false; }
			gameObjects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			deferred = null; pendingLevel = null; levelName = ""; now = 0; frame = 0; inFrame = false;
			ResetPeriphery();
		}

		// Resources.Load's way to the ResourceProvider: what it builds is a prefab asset, not live.
		internal static Object LoadAsset(string path)
		{
			bool outer = BuildingPrefab;
			BuildingPrefab = true;
			try { return ResourceProvider?.Invoke(path); }
			finally { BuildingPrefab = outer; }
		}

		internal static void RequestLevel(string name)
		{
			if (!scenes.ContainsKey(name)) { Console.Error.WriteLine("Level '" + name + "' couldn't be loaded: no scene builder has that name."); return; }
			if (inFrame) pendingLevel = name; else LoadLevel(name);
		}

		// Destroys the roots not kept, builds the new scene, wakes its objects, then sends OnLevelWasLoaded(index) to all
		// (not for the first scene after boot, as on the device).
		static void LoadLevel(string name)
		{
			foreach (GameObject g in Objects.ToArray()) if (!g.keep) Kill(g);
			bool first = levelName == "";
			levelName = name;
			var outer = BeginDefer();
			try { scenes[name](); }
			finally { EndDefer(outer); }
			if (first) return;
			int index = sceneOrder.IndexOf(name);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.awoken && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnLevelWasLoaded", index, true);
		}

		// ---- objects and their lifetime ----
		internal static void Register(GameObject g) { if (!g.isAsset) gameObjects.Add(g); }
		internal static IEnumerable<GameObject> LiveGameObjects() { return gameObjects.Where(g => !g.destroyed).ToArray(); }

		internal static IEnumerable<Object> LiveObjects(Type type)
		{
			foreach (GameObject g in LiveGameObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
			}
		}

		// Objects made until EndDefer wake (Awake/OnEnable) only then: a scene build or an Instantiate.
		internal static List<MonoBehaviour> BeginDefer() { var outer = deferred; deferred = new List<MonoBehaviour>(); return outer; }
		internal static void EndDefer(List<MonoBehaviour> outer)
		{
			List<MonoBehaviour> mine = deferred;
			deferred = outer;
			foreach (MonoBehaviour mb in mine) { mb.deferred = false; Refresh(mb); }
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.go.isAsset) return;
			behaviours.Add(mb);
			if (deferred != null) { mb.deferred = true; deferred.Add(mb); }
			else Refresh(mb);
		}

		// Brings a behaviour's messages in line with its state: Awake once its object is active, OnEnable/OnDisable as it turns on/off.
		internal static void Refresh(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.deferred || mb.go == null || mb.go.isAsset) return;
			bool active = mb.go.activeInHierarchy;
			if (active && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
			if (mb.destroyed) return;
			bool on = active && mb.enabledField && mb.awoken;
			if (on && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable", null, false); }
			else if (!on && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable", null, false); }
			if (!active) StopCoroutines(mb);
		}

		internal static void HierarchyChanged(GameObject g)
		{
			foreach (GameObject x in g.Tree(true).ToArray())
				foreach (MonoBehaviour mb in x.components.OfType<MonoBehaviour>().ToArray()) Refresh(mb);
		}

		internal static void QueueDestroy(Object o, float t) { destroyQueue.Add(new Timed { target = o, due = now + t, atOnce = t <= 0 }); }

		// A behaviour that Destroy (with no delay) has been called on, or on its GameObject, gets no Start, as on the device.
		static bool DestroyedAtOnce(MonoBehaviour mb) { return destroyQueue.Any(d => d.atOnce && (d.target == (object)mb || d.target == (object)mb.go)); }

		static void RunDestroyQueue()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				Timed[] due = destroyQueue.Where(d => d.due <= now + 1e-5).ToArray();
				if (due.Length == 0) return;
				foreach (Timed d in due) { destroyQueue.Remove(d); Kill(d.target); }
			}
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform c in g.transform.children.ToArray()) Kill(c.gameObject);
				foreach (Component c in g.components.ToArray().Reverse()) KillComponent(c);
				g.transform.Detach();
				gameObjects.Remove(g);
			}
			else if (o is Transform) return;
			else if (o is Component c) { KillComponent(c); c.go?.components.Remove(c); }
			o.destroyed = true;
		}

		static void KillComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable", null, false); }
				if (mb.awoken && !resetting) Call(mb, "OnDestroy", null, false);
				behaviours.Remove(mb);
				StopCoroutines(mb);
				CancelInvoke(mb, null);
			}
			c.destroyed = true;
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			invokes.Add(new Timed { mb = mb, method = method, due = now + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			foreach (Timed t in invokes) if (t.mb == (object)mb && (method == null || t.method == method)) t.cancelled = true;
			invokes.RemoveAll(t => t.cancelled);
		}

		static void RunInvokes()
		{
			Timed[] snapshot = invokes.ToArray();
			for (int guard = 0; guard < 10000; guard++)
			{
				Timed next = snapshot.Where(t => !t.cancelled && t.due <= now + 1e-5).OrderBy(t => t.due).FirstOrDefault();
				if (next == null) break;
				if (next.rate > 0) next.due += next.rate; else { next.cancelled = true; invokes.Remove(next); }
				if (next.mb.destroyed) { next.cancelled = true; invokes.Remove(next); continue; }
				if (!Call(next.mb, next.method, null, false))
					Console.Error.WriteLine("Trying to Invoke method: " + next.mb.GetType().Name + "." + next.method + " couldn't be called.");
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			var c = new Coroutine(mb, routine);
			coroutines.Add(c);
			c.Advance();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready(endOfFrame)) c.Advance();
			coroutines.RemoveAll(c => c.done);
		}

		// ---- messages by reflection (any visibility, base classes too; cached per type) ----
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
				m = found.FirstOrDefault(x => x.GetParameters().Length == (withArg ? 1 : 0)) ?? found.FirstOrDefault();
			}
			return methods[(type, name, withArg)] = m;
		}

		// Calls the named method if the behaviour has it (with the argument when it takes one); an IEnumerator result runs as a coroutine.
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, withArg);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { ScriptError(e.InnerException); }
			return true;
		}
	}
}
