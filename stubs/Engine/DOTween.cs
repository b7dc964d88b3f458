// Stand-in for the DOTween plug-in (DG.Tweening): tweens advance with Host's frames and end exactly on the end value.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { OutQuad, OutExpo, InOutBack, OutBounce }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { LocalAxisAdd }

	public abstract class Tween
	{
		internal object target;
		internal UnityEngine.Object owner;  // dropped once this is destroyed
		internal GameObject gate;           // iTween: paused while this object is inactive
		internal string kind;               // iTween: "scale"
		internal float duration, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal Func<float, float> curve;
		internal TweenCallback onComplete;
		internal bool killed, begun;

		internal abstract void Begin();
		internal abstract void Apply(float position);

		public void Kill(bool complete = false)
		{
			if (killed) return;
			if (complete) Finish();
			killed = true;
		}

		// Returns true once the tween is over.
		internal bool Advance(float dt)
		{
			if (killed) return true;
			if ((object)owner != null && owner == null) { killed = true; return true; }
			if (gate != null && !gate.activeInHierarchy) return false;
			if (!begun) { begun = true; Host.Callback(Begin); }
			elapsed += dt;
			if (loops >= 0 && (duration <= 0f || elapsed >= duration * loops - 1e-5f))
			{
				Finish();
				killed = true;
				return true;
			}
			if (duration <= 0f) return false;
			int loop = (int)(elapsed / duration);
			float t = elapsed / duration - loop;
			float p = loopType == LoopType.Yoyo ? (loop % 2 == 0 ? Eval(t) : Eval(1f - t)) : Eval(t);
			Host.Callback(() => Apply(p));
			return false;
		}

		void Finish()
		{
			if (!begun) { begun = true; Host.Callback(Begin); }
			float p = loops < 0 ? 1f : loopType == LoopType.Yoyo ? (loops % 2 == 1 ? 1f : 0f) : 1f;
			Host.Callback(() => Apply(p));
			TweenCallback cb = onComplete;
			onComplete = null;
			if (cb != null) Host.Callback(() => cb());
		}

		float Eval(float t) { return curve != null ? curve(t) : Eases.Evaluate(ease, t); }
	}

	public abstract class Tweener : Tween { }

	sealed class TweenerCore<T> : Tweener
	{
		readonly Func<T> get;
		readonly Action<T> set;
		readonly Func<T, T> endFrom;
		readonly Func<T, T, float, T> lerp;
		T start, end;

		internal TweenerCore(Func<T> get, Action<T> set, Func<T, T> endFrom, Func<T, T, float, T> lerp)
		{
			this.get = get; this.set = set; this.endFrom = endFrom; this.lerp = lerp;
		}
		internal override void Begin() { start = get(); end = endFrom(start); }
		internal override void Apply(float p) { set(p == 1f ? end : p == 0f ? start : lerp(start, end, p)); }
	}

	static class Eases
	{
		internal static float Evaluate(Ease e, float t)
		{
			string n = e.ToString();
			if (n.StartsWith("InOut")) { string f = n.Substring(5); return t < 0.5f ? In(f, 2f * t) / 2f : 1f - In(f, 2f - 2f * t) / 2f; }
			return 1f - In(n.Substring(3), 1f - t);
		}

		static float In(string family, float t)
		{
			switch (family)
			{
				case "Quad": return t * t;
				case "Expo": return t == 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
				case "Back": return t * t * (2.70158f * t - 1.70158f);
				case "Bounce": return 1f - OutBounce(1f - t);
				default: return t;
			}
		}

		static float OutBounce(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}

	public static class DOTween
	{
		public static int Kill(object target, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in Host.tweens.ToArray()) if (!t.killed && ReferenceEquals(t.target, target)) { t.Kill(complete); n++; }
			return n;
		}

		internal static Tweener To<T>(object target, UnityEngine.Object owner, float duration, Func<T> get, Action<T> set, Func<T, T> endFrom, Func<T, T, float, T> lerp)
		{
			TweenerCore<T> t = new TweenerCore<T>(get, set, endFrom, lerp) { target = target, owner = owner, duration = duration };
			Host.tweens.Add(t);
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions
	{
		static readonly Func<Vector3, Vector3, float, Vector3> V3 = Vector3.LerpUnclamped;
		static readonly Func<float, float, float, float> F = (a, b, t) => a + (b - a) * t;
		static readonly Func<Color, Color, float, Color> C = Color.LerpUnclamped;

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
		{
			return DOTween.To(t, t, duration, () => t.localScale, v => t.localScale = v, s => endValue, V3);
		}
		/// <summary>
		/// snapping is ignored in this stub; in DOTween, true rounds the tweened values to whole
		/// numbers.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(t, t, duration, () => t.position, v => t.position = v, s => endValue, V3);
		}
		/// <summary>
		/// Here too snapping is ignored, unlike DOTween.
		/// </summary>
		public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(t, t, duration, () => t.position.y, y => { Vector3 p = t.position; p.y = y; t.position = p; }, s => endValue, F);
		}

		// LocalAxisAdd adds the vector to the local Euler angles.
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
		{
			return DOTween.To(t, t, duration, () => t.localRotation.eulerAngles, v => t.localRotation = Quaternion.Euler(v), s => s + endValue, V3);
		}

		public static Tweener DOColor(this Image target, Color endValue, float duration)
		{
			return DOTween.To(target, target, duration, () => target.color, c => target.color = c, s => endValue, C);
		}

		// Kills every tween of this target.
		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
	}
}
