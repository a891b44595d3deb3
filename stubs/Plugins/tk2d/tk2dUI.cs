// Stand-in for the tk2d (2D Toolkit) plug-in's UI: the UI manager turns the host's single touch into tk2dUIItem events
// (OnDown on the top item under the touch, OnClick when released over the same item, OnRelease), drag items follow the
// touch, the scrollable area scrolls its content, the progress bar keeps its value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class tk2dUIManager
{
	/// <summary>The item the touch went down on, until it is released.</summary>
	public static tk2dUIItem PressedItem { get; private set; }
	/// <summary>The camera through which the pressed item was hit.</summary>
	public static Camera PressCamera { get; private set; }
	/// <summary>The touch's current screen position.</summary>
	public static Vector2 TouchPosition { get; private set; }

	private static tk2dUIDragItem _drag;

	/// <summary>Hooks the manager to the engine's frames; called by every tk2dUIItem's Awake, safe to call again.</summary>
	public static void Install()
	{
		EngineHost.Updated -= Tick;
		EngineHost.Updated += Tick;
	}

	/// <summary>Enabled cameras, the one drawn last (highest depth) first.</summary>
	public static IEnumerable<Camera> Cameras()
	{
		return Camera.allCameras.OrderByDescending(c => c.depth);
	}

	/// <summary>The top (smallest z) enabled collider under the screen point whose object or a parent has an enabled tk2dUIItem.</summary>
	public static tk2dUIItem ItemAt(Vector2 screen, out Camera camera)
	{
		foreach (Camera cam in Cameras())
		{
			Vector3 w = cam.ScreenToWorldPoint(screen);
			Collider best = null;
			float bestZ = float.MaxValue;
			foreach (Collider c in UnityEngine.Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled) continue;
				Bounds b = c.bounds;
				if (w.x < b.min.x || w.x > b.max.x || w.y < b.min.y || w.y > b.max.y || b.min.z >= bestZ) continue;
				best = c;
				bestZ = b.min.z;
			}
			// The top collider takes the touch; one with no item blocks it (as a popup's shade does).
			if (best != null) { camera = cam; return ItemOf(best.transform); }
		}
		camera = null;
		return null;
	}

	private static tk2dUIItem ItemOf(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			tk2dUIItem item = t.GetComponent<tk2dUIItem>();
			if (item != null && item.isActiveAndEnabled) return item;
		}
		return null;
	}

	/// <summary>The screen point of the object's collider centre, through the first camera that shows it; null if none does.</summary>
	public static Vector2? ScreenPointOf(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		Vector3 center = c != null ? c.bounds.center : go.transform.position;
		foreach (Camera cam in Cameras())
		{
			Vector3 s = cam.WorldToScreenPoint(center);
			if (s.x >= 0 && s.y >= 0 && s.x <= Screen.width && s.y <= Screen.height) return new Vector2(s.x, s.y);
		}
		return null;
	}

	/// <summary>The touch's current point in the world of the camera the pressed item was hit through.</summary>
	public static Vector3 TouchWorldPoint { get { return PressCamera.ScreenToWorldPoint(TouchPosition); } }

	private static void Tick()
	{
		try { Touch(); } catch (Exception e) { EngineHost.ScriptError(e); }
	}

	private static void Touch()
	{
		if (Input.touchCount == 0) return;
		Touch t = Input.GetTouch(0);
		TouchPosition = t.position;
		if (t.phase == TouchPhase.Began)
		{
			Camera cam;
			PressedItem = ItemAt(t.position, out cam);
			PressCamera = cam;
			if (PressedItem == null) return;
			_drag = PressedItem.GetComponent<tk2dUIDragItem>();
			if (_drag != null && _drag.isActiveAndEnabled) _drag.Begin(); else _drag = null;
			PressedItem.Down();
			return;
		}
		if (PressedItem == null) return;
		if (_drag != null) _drag.Follow();
		if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) return;
		tk2dUIItem item = PressedItem;
		Camera c;
		bool over = ItemAt(t.position, out c) == item;
		PressedItem = null;
		if (_drag != null) _drag.End();
		_drag = null;
		item.Up(over);
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnClick;
	public event Action OnRelease;

	private void Awake() { tk2dUIManager.Install(); }

	internal void Down() { if (OnDown != null) OnDown(); }

	internal void Up(bool over)
	{
		if (over && OnClick != null) OnClick();
		if (OnRelease != null) OnRelease();
	}
}

/// <summary>While enabled, moves its object with the touch that went down on its tk2dUIItem, keeping the offset from the touch.</summary>
public class tk2dUIDragItem : MonoBehaviour
{
	private Vector3 _offset;
	private bool _dragging;

	internal void Begin()
	{
		_offset = transform.position - tk2dUIManager.TouchWorldPoint;
		_dragging = true;
	}

	internal void Follow()
	{
		if (!_dragging || !isActiveAndEnabled) return;
		Vector3 w = tk2dUIManager.TouchWorldPoint + _offset;
		transform.position = new Vector3(w.x, w.y, transform.position.z);
	}

	internal void End() { _dragging = false; }

	private void OnDisable() { _dragging = false; }
}

/// <summary>Vertical scrolling: dragging on backgroundUIItem moves contentContainer's local y between 0 and ContentLength - VisibleAreaLength.</summary>
public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public tk2dUIItem backgroundUIItem;
	public float VisibleAreaLength = 1f;
	[field: SerializeField] public float ContentLength { get; set; }

	private bool _dragging;
	private float _startTouchY, _startContentY;

	private void Update()
	{
		if (backgroundUIItem == null || tk2dUIManager.PressedItem != backgroundUIItem) { _dragging = false; return; }
		float y = tk2dUIManager.TouchWorldPoint.y;
		if (!_dragging)
		{
			_dragging = true;
			_startTouchY = y;
			_startContentY = contentContainer.transform.localPosition.y;
		}
		float range = Mathf.Max(0f, ContentLength - VisibleAreaLength);
		Vector3 p = contentContainer.transform.localPosition;
		contentContainer.transform.localPosition = new Vector3(p.x, Mathf.Clamp(_startContentY + y - _startTouchY, 0f, range), p.z);
	}
}

/// <summary>Keeps its value (0..1).</summary>
public class tk2dUIProgressBar : MonoBehaviour
{
	[SerializeField] private float _value;

	public float Value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
}
