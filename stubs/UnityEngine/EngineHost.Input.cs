// Stand-in for the Unity engine: the host's side of Input (one finger and keys, applied frame by frame).
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		// 0 down, 1 move, 2 up; each frame takes one down, one run of moves, or one up
		static readonly Queue<KeyValuePair<int, Vector2>> _touchEvents = new Queue<KeyValuePair<int, Vector2>>();
		static readonly List<KeyCode> _pressedKeys = new List<KeyCode>();

		public static void TouchDown(Vector2 screen) { _touchEvents.Enqueue(new KeyValuePair<int, Vector2>(0, screen)); }
		public static void TouchMove(Vector2 screen) { _touchEvents.Enqueue(new KeyValuePair<int, Vector2>(1, screen)); }
		public static void TouchUp(Vector2 screen) { _touchEvents.Enqueue(new KeyValuePair<int, Vector2>(2, screen)); }
		public static void PressKey(KeyCode key) { _pressedKeys.Add(key); }

		internal static void BeginFrameInput()
		{
			Input._keysUp.UnionWith(_pressedKeys);
			_pressedKeys.Clear();
			Touch t = Input._touch;
			t.deltaPosition = Vector2.zero;
			if (Input._touching) t.phase = TouchPhase.Stationary;
			while (_touchEvents.Count > 0)
			{
				var e = _touchEvents.Peek();
				if (e.Key == 0)
				{
					if (Input._touching) break;
					_touchEvents.Dequeue();
					t = new Touch { fingerId = 0, position = e.Value, phase = TouchPhase.Began, tapCount = 1 };
					Input._touching = Input._down = true;
					break;
				}
				if (!Input._touching) { _touchEvents.Dequeue(); continue; }
				if (e.Key == 1)
				{
					_touchEvents.Dequeue();
					t.deltaPosition += e.Value - t.position;
					t.position = e.Value;
					t.phase = TouchPhase.Moved;
					continue;
				}
				if (t.phase == TouchPhase.Moved) break;
				_touchEvents.Dequeue();
				t.deltaPosition = e.Value - t.position;
				t.position = e.Value;
				t.phase = TouchPhase.Ended;
				Input._up = true;
				break;
			}
			Input._touch = t;
			if (Input._touching) Input._mouse = t.position;
		}

		internal static void EndFrameInput()
		{
			Input._keysUp.Clear();
			Input._down = false;
			if (Input._up) Input._touching = Input._up = false;
		}

		static void ResetInput()
		{
			_touchEvents.Clear();
			_pressedKeys.Clear();
			Input._keysUp.Clear();
			Input._touching = Input._down = Input._up = false;
			Input._touch = new Touch();
			Input._mouse = Vector2.zero;
		}
	}
}
