// Stand-in for the LeanTween tweening library: tweens kept in one list and advanced each engine frame
// (EngineHost.FrameStarted, Time.deltaTime); start values are read on the first frame; a destroyed target's tweens are dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeInBack, easeOutBack }

/// <summary>
/// Holds only ease, update and completion settings, where LeanTween's descriptor also offers
/// delays, loops and more.
/// </summary>
public class LTDescr
{
	internal GameObject go;
	internal float time, passed;
	internal bool started;
	internal Action init;
	internal Action<float> apply;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action<float> onUpdateFloat;
	internal Action<Color> onUpdateColor;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { onUpdateFloat = onUpdate; return this; }
	public LTDescr setOnUpdate(Action<Color> onUpdate) { onUpdateColor = onUpdate; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween
{
	private static readonly List<LTDescr> _tweens = new List<LTDescr>();

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Vector3 from = Vector3.zero;
		return Add(go, time, () => from = go.transform.localScale, e => go.transform.localScale = from + (to - from) * e);
	}

	public static LTDescr moveLocal(GameObject go, Vector3[] path, float time)
	{
		// Runs through every point on iTween's path curve, where LeanTween reads such a path as
		// cubic Bezier groups of four points.
		return Add(go, time, null, e => go.transform.localPosition = iTween.OnPath(path, e));
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		float from = 0f;
		return Add(go, time, () => from = go.transform.localPosition.x, e =>
		{
			Vector3 p = go.transform.localPosition;
			go.transform.localPosition = new Vector3(from + (to - from) * e, p.y, p.z);
		});
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		float from = 0f;
		return Add(go, time, () => from = go.transform.localPosition.y, e =>
		{
			Vector3 p = go.transform.localPosition;
			go.transform.localPosition = new Vector3(p.x, from + (to - from) * e, p.z);
		});
	}

	/// <summary>Catmull-Rom spline in world space through path[1..n-2]; the first and last points are only control handles.</summary>
	public static LTDescr moveSpline(GameObject go, Vector3[] path, float time)
	{
		return Add(go, time, null, e =>
		{
			int n = path.Length - 3;
			float f = Mathf.Clamp01(e) * n;
			int i = Mathf.Min((int)f, n - 1);
			float u = f - i;
			Vector3 p0 = path[i], p1 = path[i + 1], p2 = path[i + 2], p3 = path[i + 3];
			go.transform.position = 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
		});
	}

	/// <summary>Turns the local z angle the short way round.</summary>
	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		float from = 0f, delta = 0f;
		return Add(go, time, () => { from = go.transform.localEulerAngles.z; delta = Mathf.DeltaAngle(from, to); }, e =>
		{
			Vector3 r = go.transform.localEulerAngles;
			go.transform.localEulerAngles = new Vector3(r.x, r.y, from + delta * e);
		});
	}

	public static LTDescr value(GameObject go, float from, float to, float time)
	{
		LTDescr d = null;
		d = Add(go, time, null, e => { if (d.onUpdateFloat != null) d.onUpdateFloat(from + (to - from) * e); });
		return d;
	}

	public static LTDescr value(GameObject go, Color from, Color to, float time)
	{
		LTDescr d = null;
		d = Add(go, time, null, e => { if (d.onUpdateColor != null) d.onUpdateColor(from + (to - from) * e); });
		return d;
	}

	/// <summary>Drops the object's tweens without calling their completion.</summary>
	public static void cancel(GameObject go)
	{
		_tweens.RemoveAll(d => d.go == go);
	}

	private static LTDescr Add(GameObject go, float time, Action init, Action<float> apply)
	{
		EngineHost.FrameStarted -= Tick;
		EngineHost.FrameStarted += Tick;
		LTDescr d = new LTDescr { go = go, time = time, init = init, apply = apply };
		_tweens.Add(d);
		return d;
	}

	private static void Tick()
	{
		foreach (LTDescr d in _tweens.ToArray())
		{
			if (!_tweens.Contains(d)) continue;
			if (d.go == null) { _tweens.Remove(d); continue; }
			try { Advance(d); } catch (Exception e) { _tweens.Remove(d); EngineHost.ScriptError(e); }
		}
	}

	private static void Advance(LTDescr d)
	{
		if (!d.started) { d.started = true; if (d.init != null) d.init(); }
		d.passed += Time.deltaTime;
		float t = d.time <= 0f ? 1f : Mathf.Clamp01(d.passed / d.time);
		// Only linear, easeInBack and easeOutBack exist here, each eased by the iTween curve of
		// the same name, and notUsed counts as linear; LeanTween itself has many more curves.
		iTween.EaseType ease = d.ease == LeanTweenType.notUsed ? iTween.EaseType.linear : (iTween.EaseType)Enum.Parse(typeof(iTween.EaseType), d.ease.ToString());
		d.apply(iTween.Ease(ease, t));
		if (t >= 1f && _tweens.Remove(d) && d.onComplete != null) d.onComplete();
	}
}
