using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	// Helpers the scene and prefab builders share: objects, components and their serialized fields, set as the
	// engine's scene loader would before Awake.
	public static class B
	{
		public static GameObject Go(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
		{
			var go = new GameObject(name);
			if (parent != null)
			{
				go.transform.parent = parent;
			}
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		public static GameObject Go(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
		{
			return Go(name, parent == null ? null : parent.transform, x, y, z);
		}

		public static T Add<T>(GameObject go, params object[] fieldsAndValues) where T : Component
		{
			var c = go.GetComponent<T>() ?? go.AddComponent<T>();
			Set(c, fieldsAndValues);
			return c;
		}

		// Sets fields by name, private ones and those of base classes too: "name", value, "name", value ...
		public static void Set(object target, params object[] fieldsAndValues)
		{
			for (var i = 0; i + 1 < fieldsAndValues.Length; i += 2)
			{
				var name = (string)fieldsAndValues[i];
				var field = FindField(target.GetType(), name);
				if (field == null)
				{
					throw new MissingFieldException(target.GetType().Name, name);
				}
				field.SetValue(target, fieldsAndValues[i + 1]);
			}
		}

		public static object Get(object target, string name)
		{
			return FindField(target.GetType(), name).GetValue(target);
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					return f;
				}
			}
			return null;
		}

		// A tappable placeholder: a blank sprite and a box collider of the given size.
		public static BoxCollider Box(GameObject go, float width, float height)
		{
			var box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
			box.size = new Vector3(width, height, 0.2f);
			return box;
		}

		public static tk2dSprite Sprite(GameObject go)
		{
			return go.GetComponent<tk2dSprite>() ?? go.AddComponent<tk2dSprite>();
		}

		public static tk2dTextMesh Text(GameObject go, string text = "")
		{
			var mesh = go.GetComponent<tk2dTextMesh>() ?? go.AddComponent<tk2dTextMesh>();
			mesh.text = text;
			return mesh;
		}

		// A prefab that a scene field points to: built as an asset, never live; the game copies it with Instantiate.
		public static GameObject Prefab(Func<GameObject> build)
		{
			var outer = EngineHost.BuildingPrefab;
			EngineHost.BuildingPrefab = true;
			try
			{
				return build();
			}
			finally
			{
				EngineHost.BuildingPrefab = outer;
			}
		}
	}
}
