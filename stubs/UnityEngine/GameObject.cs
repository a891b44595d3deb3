// Stand-in for the Unity engine: GameObject (components, activation, tags, finding, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true, keep, isAsset;
		readonly Transform transformField;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			isAsset = EngineHost.BuildingPrefab;
			transformField = new Transform();
			Attach(transformField);
			EngineHost.Register(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return transformField; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get { Transform p = transformField.parent; return activeSelfField && (ReferenceEquals(p, null) || p.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (was != activeInHierarchy) EngineHost.HierarchyChanged(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			EngineHost.ComponentAdded(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (CustomAttributeData a in t.GetCustomAttributesData())
					if (a.AttributeType.Name == "RequireComponent")
						foreach (CustomAttributeTypedArgument arg in a.ConstructorArguments)
							if (arg.Value is Type r && GetComponent(r) == null) AddComponent(r);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform c in transformField.children.ToArray())
				foreach (GameObject g in c.gameObject.Tree(includeInactive)) yield return g;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Tree(includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
		}
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

		public bool CompareTag(string tag) { return this.tag == tag; }

		// Calls the named method (any visibility) on every MonoBehaviour of this object; an inactive object gets no messages.
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				received |= EngineHost.Call(mb, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		static IEnumerable<GameObject> Active { get { return EngineHost.LiveGameObjects().Where(g => g.activeInHierarchy); } }
		/// <summary>
		/// Only the whole name is compared, so "Parent/Child" finds only an object with exactly
		/// that name. Unity reads a name containing '/' as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Active.FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that was never defined just finds nothing here and gives null, where Unity throws
		/// a UnityException.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Active.FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active.Where(g => g.tag == tag).ToArray(); }

		// Unity 4 shortcuts
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}
}
