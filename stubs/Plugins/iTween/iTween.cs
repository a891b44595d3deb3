// Stand-in for the iTween tweening library: one iTween component per tween on the tweened GameObject, run over frames
// (Time.deltaTime); hash keys are case-insensitive; callbacks are called by method name through SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these ten ease curves exist here, while iTween also has sine, circular, elastic,
	/// bounce, spring and punch eases.
	/// </summary>
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeOutCubic, easeInOutCubic, easeInExpo, easeOutExpo, easeInBack, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	private string _kind;
	private Hashtable _args;
	private float _time = 1f, _delay, _elapsed, _percent;
	private bool _local, _started, _reverse;
	private EaseType _ease = EaseType.easeOutExpo;
	private LoopType _loop;
	private Vector3 _from, _to;
	private Vector3[] _path;
	private float _fromF, _toF;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// An odd number of arguments silently drops the last one here, whereas iTween logs an
		// error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shakeposition"); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shakerotation"); }

	/// <summary>Moves toward the point by deltaTime/time of the remaining way this frame (called every frame by the caller).</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		Vector3 cur = local ? t.localPosition : t.position;
		Vector3 to = Axes(args, args.Contains("position") ? (Vector3)args["position"] : cur);
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		Vector3 p = Vector3.Lerp(cur, to, time <= 0f ? 1f : Time.deltaTime / time);
		if (local) t.localPosition = p; else t.position = p;
	}

	/// <summary>Stops (removes) every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.Dispose();
	}

	private static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween t = target.AddComponent<iTween>();
		t._kind = kind;
		t._args = args;
		if (args.Contains("time")) t._time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) t._delay = Convert.ToSingle(args["delay"]);
		if (args.Contains("islocal")) t._local = (bool)args["islocal"];
		if (args.Contains("easetype")) t._ease = args["easetype"] is string s ? (EaseType)Enum.Parse(typeof(EaseType), s, true) : (EaseType)args["easetype"];
		if (args.Contains("looptype")) t._loop = args["looptype"] is string l ? (LoopType)Enum.Parse(typeof(LoopType), l, true) : (LoopType)args["looptype"];
	}

	private static Vector3 Axes(Hashtable a, Vector3 v)
	{
		if (a.Contains("x")) v.x = Convert.ToSingle(a["x"]);
		if (a.Contains("y")) v.y = Convert.ToSingle(a["y"]);
		if (a.Contains("z")) v.z = Convert.ToSingle(a["z"]);
		return v;
	}

	private void Dispose()
	{
		if (_kind == null) return;
		_kind = null;
		enabled = false;
		Destroy(this);
	}

	private Vector3 Pos { get { return _local ? transform.localPosition : transform.position; } set { if (_local) transform.localPosition = value; else transform.position = value; } }
	private Vector3 Euler { get { return _local ? transform.localEulerAngles : transform.eulerAngles; } set { if (_local) transform.localEulerAngles = value; else transform.eulerAngles = value; } }

	// Reads the start values once the delay is over; a newer running tween of the same kind replaces an older one on the object.
	private void Begin()
	{
		foreach (iTween o in GetComponents<iTween>())
			if (o != this && o._started && o._kind == _kind) o.Dispose();
		_started = true;
		Hashtable a = _args;
		float length = 0f;
		switch (_kind)
		{
			case "move":
				_from = Pos;
				if (a.Contains("path"))
				{
					List<Vector3> pts = new List<Vector3>();
					// Path points are read only from a Transform array and joined by straight
					// segments here, whereas iTween also accepts a Vector3 array and moves along a
					// smooth curve through the points.
					foreach (Transform p in (Transform[])a["path"]) pts.Add(_local ? p.localPosition : p.position);
					if (pts[0] != _from) pts.Insert(0, _from);
					_path = pts.ToArray();
					for (int i = 1; i < _path.Length; i++) length += Vector3.Distance(_path[i - 1], _path[i]);
				}
				else
				{
					_to = Axes(a, a.Contains("position") ? (Vector3)a["position"] : _from);
					length = Vector3.Distance(_from, _to);
				}
				break;
			case "scale":
				_from = transform.localScale;
				_to = Axes(a, a.Contains("scale") ? (Vector3)a["scale"] : _from);
				length = Vector3.Distance(_from, _to);
				break;
			case "rotate":
				_from = Euler;
				_to = Axes(a, _from);
				_to = new Vector3(_from.x + Mathf.DeltaAngle(_from.x, _to.x), _from.y + Mathf.DeltaAngle(_from.y, _to.y), _from.z + Mathf.DeltaAngle(_from.z, _to.z));
				break;
			case "value":
				// Only numbers are tweened here, whereas iTween's ValueTo also takes vectors,
				// colours and rectangles as matching from and to values.
				_fromF = Convert.ToSingle(a["from"]);
				_toF = Convert.ToSingle(a["to"]);
				length = Mathf.Abs(_toF - _fromF);
				break;
			case "shakeposition":
				_from = Pos;
				_to = Axes(a, Vector3.zero);
				break;
			case "shakerotation":
				_from = Euler;
				_to = Axes(a, Vector3.zero);
				break;
		}
		if (a.Contains("speed")) _time = length / Convert.ToSingle(a["speed"]);
		_elapsed -= _delay;
	}

	private void Update()
	{
		if (_kind == null) return;
		_elapsed += Time.deltaTime;
		if (!_started)
		{
			if (_elapsed < _delay) return;
			Begin();
		}
		_percent = _time <= 0f ? 1f : Mathf.Clamp01(_elapsed / _time);
		Apply(Ease(_ease, _reverse ? 1f - _percent : _percent));
		if (_kind == null || _percent < 1f) return;
		if (_loop == LoopType.none)
		{
			Dispose();
			Call("oncomplete", null);
			return;
		}
		_elapsed = 0f;
		if (_loop == LoopType.pingPong) _reverse = !_reverse;
	}

	private void Apply(float e)
	{
		switch (_kind)
		{
			case "move":
				if (_path == null) Pos = _from + (_to - _from) * e;
				else Pos = OnPath(_path, e);
				break;
			case "scale": transform.localScale = _from + (_to - _from) * e; break;
			case "rotate": Euler = _from + (_to - _from) * e; break;
			case "value": Call("onupdate", _fromF + (_toF - _fromF) * e); break;
			case "shakeposition":
			case "shakerotation":
				float k = 1f - _percent;
				Vector3 v = _percent >= 1f ? _from : _from + new Vector3(UnityEngine.Random.Range(-_to.x, _to.x) * k, UnityEngine.Random.Range(-_to.y, _to.y) * k, UnityEngine.Random.Range(-_to.z, _to.z) * k);
				if (_kind == "shakeposition") Pos = v; else Euler = v;
				break;
		}
	}

	// Point at fraction e of the polyline's length (e may leave 0..1 with back eases: the end segments are extended).
	internal static Vector3 OnPath(Vector3[] pts, float e)
	{
		if (pts.Length == 1) return pts[0];
		float total = 0f;
		for (int i = 1; i < pts.Length; i++) total += Vector3.Distance(pts[i - 1], pts[i]);
		float d = e * total;
		for (int i = 1; i < pts.Length; i++)
		{
			float seg = Vector3.Distance(pts[i - 1], pts[i]);
			if (d <= seg || i == pts.Length - 1) return seg <= 0f ? pts[i] : pts[i - 1] + (pts[i] - pts[i - 1]) * (d / seg);
			d -= seg;
		}
		return pts[pts.Length - 1];
	}

	// onupdate/oncomplete: the method named in the hash, on <name>target (default: the tweened object), with <name>params or the value.
	private void Call(string name, object value)
	{
		if (!_args.Contains(name)) return;
		GameObject target = _args.Contains(name + "target") ? (GameObject)_args[name + "target"] : gameObject;
		if (_args.Contains(name + "params")) value = _args[name + "params"];
		if (target == null) return;
		target.SendMessage((string)_args[name], value, SendMessageOptions.DontRequireReceiver);
	}

	internal static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeOutCubic: t -= 1f; return t * t * t + 1f;
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			default: return t;
		}
	}
}
