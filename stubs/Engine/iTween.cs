// Stand-in for the iTween plug-in: ScaleTo/MoveTo/Stop/Hash on the DOTween stand-in's machinery (frames of Host).
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart,
		easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
		easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce,
		easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	// Keys: scale (Vector3 or Transform) or x/y/z, time (1), delay, easetype (easeOutExpo), oncomplete, oncompletetarget, oncompleteparams.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Hashtable a = Clean(args);
		Transform tr = target.transform;
		Launch(target, "scale", a, () => tr.localScale, v => tr.localScale = v, s => EndValue(a, "scale", s, true));
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	// Keys as ScaleTo with position (Vector3 or Transform) or x/y/z, and islocal.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable a = Clean(args);
		Transform tr = target.transform;
		bool local = a["islocal"] is bool b && b;
		if (local) Launch(target, "move", a, () => tr.localPosition, v => tr.localPosition = v, s => EndValue(a, "position", s, false));
		else Launch(target, "move", a, () => tr.position, v => tr.position = v, s => EndValue(a, "position", s, false));
	}

	public static void Stop(GameObject target)
	{
		foreach (Tween t in Host.tweens.ToArray()) if (t.kind != null && t.gate == target) t.Kill();
	}
	public static void Stop()
	{
		foreach (Tween t in Host.tweens.ToArray()) if (t.kind != null) t.Kill();
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry e in args) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return h;
	}

	static Vector3 EndValue(Hashtable a, string key, Vector3 start, bool scale)
	{
		Vector3 v = start;
		if (a[key] is Vector3 p) v = p;
		else if (a[key] is Transform t) v = scale ? t.localScale : t.position;
		if (a.ContainsKey("x")) v.x = Convert.ToSingle(a["x"]);
		if (a.ContainsKey("y")) v.y = Convert.ToSingle(a["y"]);
		if (a.ContainsKey("z")) v.z = Convert.ToSingle(a["z"]);
		return v;
	}

	static void Launch(GameObject target, string kind, Hashtable a, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> endFrom)
	{
		foreach (Tween old in Host.tweens.ToArray()) if (old.gate == target && old.kind == kind) old.Kill();
		Tween t = DOTween.To(target, target, a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 1f, get, set, endFrom, Vector3.LerpUnclamped);
		t.gate = target;
		t.kind = kind;
		if (a.ContainsKey("delay")) t.delay = Convert.ToSingle(a["delay"]);
		object ease = a["easetype"];
		EaseType et = ease is EaseType e ? e : ease is string s && Enum.TryParse(s, true, out EaseType parsed) ? parsed : EaseType.easeOutExpo;
		if (et == EaseType.spring) t.curve = SpringCurve;
		else t.ease = et == EaseType.linear || et == EaseType.punch ? Ease.Linear : (Ease)Enum.Parse(typeof(Ease), et.ToString().Substring(4));
		if (a["oncomplete"] is string method)
		{
			GameObject receiver = a["oncompletetarget"] as GameObject ?? target;
			object param = a["oncompleteparams"];
			t.onComplete = () => { if (receiver != null) receiver.SendMessage(method, param, SendMessageOptions.DontRequireReceiver); };
		}
	}

	static float SpringCurve(float t) { return 1f - Mathf.Cos(t * 2.5f * Mathf.PI) * (float)Math.Exp(-6f * t); }
}
