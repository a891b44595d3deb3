// Stand-in for the Unity engine: Object (name, null-equality once destroyed, Destroy, Instantiate by deep copy, FindObjectOfType).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		// Destroyed at the end of the frame (or t seconds later); a GameObject takes its children and components with it.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		/// <summary>
		/// A Transform gets past this check and is queued, but EngineHost.Kill skips it, so it
		/// quietly stays. Unity refuses to destroy a Transform and logs an error.
		/// </summary>
		public static void Destroy(Object obj, float t) { if (!Dead(obj)) EngineHost.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

		// Kept across Application.LoadLevel (the whole root object).
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type) { return EngineHost.LiveObjects(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) { return EngineHost.LiveObjects(type).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.LiveObjects(typeof(T)).Cast<T>().ToArray(); }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		// Copies the GameObject tree with its components; Awake/OnEnable run on the copy once it is complete.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Any Object that is neither a GameObject nor a Component, such as a ScriptableObject,
			// throws here, where Unity's Instantiate copies it too.
			if (source == null) throw new NotSupportedException("Instantiate of " + original.GetType().Name);
			var map = new Dictionary<Object, Object>();
			var outer = EngineHost.BeginDefer();
			try
			{
				GameObject copy = CopyTree(source, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map, 0);
				copy.name = source.name + "(Clone)";
				Transform t = copy.transform, st = source.transform;
				t.position = place ? position : st.position;
				t.rotation = place ? rotation : st.rotation;
			}
			finally { EngineHost.EndDefer(outer); }
			return map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer };
			g.activeSelfField = s.activeSelfField;
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.CopyLocal(s.transform, parent);
			foreach (Component c in s.components.ToArray())
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)n).enabledField = b.enabledField;
				g.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in s.transform.children.ToArray()) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static readonly object Skip = new object();
		static readonly Type[] CoreTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(object) };

		// Fields copied as Unity serializes them: public or [SerializeField] ones of scripts; every field of the
		// engine's and plug-ins' own components (their state is what a scene or prefab sets).
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && !CoreTypes.Contains(t); t = t.BaseType)
			{
				string asm = t.Assembly.GetName().Name;
				bool all = asm == "UnityEngine" || asm == "Plugins";
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!all && !f.IsPublic && !f.CustomAttributes.Any(a => a.AttributeType.Name == "SerializeField")) continue;
					object v = CopyValue(f.GetValue(from), map, depth, all);
					if (v != Skip) f.SetValue(to, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth, bool all)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object r) ? r : o;
			Type t = v.GetType();
			if (depth > 7) return Skip;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, depth + 1, all); n.SetValue(e == Skip ? a.GetValue(i) : e, i); }
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) { object c = CopyValue(e, map, depth + 1, all); n.Add(c == Skip ? e : c); }
				return n;
			}
			if ((t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsGenericType && !(t.Namespace ?? "").StartsWith("System"))
			{
				object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				CopyFields(v, n, t, map, depth + 1);
				return n;
			}
			return all ? v : Skip;
		}
	}
}
