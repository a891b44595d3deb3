// Stand-in for the Unity engine: Input (one finger, mirrored as mouse button 0; keys), Touch, Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		internal static bool _touching, _down, _up;
		internal static Touch _touch;
		internal static Vector2 _mouse;
		internal static readonly HashSet<KeyCode> _keysUp = new HashSet<KeyCode>();

		/// <summary>
		/// At most one touch here, where Unity counts every finger on the screen.
		/// </summary>
		public static int touchCount { get { return _touching ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (!_touching || index != 0) throw new ArgumentException("Index out of bounds.");
			return _touch;
		}
		public static Vector3 mousePosition { get { return _mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && _down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && _up; }
		public static bool GetMouseButton(int button) { return button == 0 && _touching && !_up; }
		public static bool GetKeyUp(KeyCode key) { return _keysUp.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 here, where Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}
}
