// Stand-in for the iTween plug-in: ScaleTo/Stop/Hash on the DOTween stand-in's machinery (frames of Host).
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutExpo, spring }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	// Keys: scale (Vector3), time (1), easetype (easeOutExpo).
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Hashtable a = Clean(args);
		Transform tr = target.transform;
		Vector3 scale = (Vector3)a["scale"];
		foreach (Tween old in Host.tweens.ToArray()) if (old.gate == target && old.kind == "scale") old.Kill();
		Tween t = DOTween.To(target, target, a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 1f, () => tr.localScale, v => tr.localScale = v, s => scale, Vector3.LerpUnclamped);
		t.gate = target;
		t.kind = "scale";
		if (a["easetype"] is EaseType e && e == EaseType.spring) t.curve = SpringCurve;
		else t.ease = Ease.OutExpo;
	}

	public static void Stop(GameObject target)
	{
		foreach (Tween t in Host.tweens.ToArray()) if (t.kind != null && t.gate == target) t.Kill();
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry e in args) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return h;
	}

	/// <summary>
	/// This damped cosine is not iTween's own spring formula, so scales in mid-tween differ from
	/// iTween's. Like iTween's, it gives 0 at t = 0 and exactly 1 at t = 1.
	/// </summary>
	static float SpringCurve(float t) { return 1f - Mathf.Cos(t * 2.5f * Mathf.PI) * (float)Math.Exp(-6f * t); }
}
