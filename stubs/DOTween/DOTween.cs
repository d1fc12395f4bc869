// Stand-in for the DOTween plug-in: tweens advance with the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease
	{
		Linear,
		InOutSine
	}

	public class Tween
	{
		internal Object target;
		internal bool hasTarget;
		internal DOGetter<Vector3> getter;
		internal DOSetter<Vector3> setter;
		internal Vector3 from;
		internal Vector3 to;
		internal float duration;
		internal float elapsed;
		internal bool started;
		/// <summary>
		/// Defaults to Linear here, so a tween without SetEase runs linearly; DOTween's own default
		/// ease is OutQuad.
		/// </summary>
		internal Ease ease;
		internal bool playing = true;

		internal void Apply(float p)
		{
			if (ease == Ease.InOutSine)
			{
				p = -(Mathf.Cos(Mathf.PI * p) - 1f) / 2f;
			}
			setter(p >= 1f ? to : Vector3.Lerp(from, to, p));
		}
	}

	public class Tweener : Tween
	{
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.Ticked += Tick;
			Engine.Resetting += Clear;
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(null, getter, setter, endValue, duration);
		}

		internal static Tweener Add(Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			Tweener t = new Tweener();
			t.target = target;
			t.hasTarget = (object)target != null;
			t.getter = getter;
			t.setter = setter;
			t.to = endValue;
			t.duration = duration;
			tweens.Add(t);
			return t;
		}

		internal static int Kill(Component target, bool complete)
		{
			int n = 0;
			foreach (Tween t in tweens.ToArray())
			{
				// Besides tweens on the given component, this also matches tweens on its
				// Transform, so a Camera's DOKill also stops a DOMove on that camera's Transform;
				// DOTween only kills tweens whose target is the component itself.
				if (t.hasTarget && (t.target == target || t.target == target.transform))
				{
					if (complete)
					{
						t.Apply(1f);
					}
					Stop(t);
					n++;
				}
			}
			return n;
		}

		static void Stop(Tween t)
		{
			t.playing = false;
			tweens.Remove(t);
		}

		static void Tick()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.playing)
				{
					continue;
				}
				if (t.hasTarget && t.target == null)
				{
					Stop(t);
					continue;
				}
				if (!t.started)
				{
					t.from = t.getter();
					t.started = true;
				}
				t.elapsed += Time.deltaTime;
				float p = t.duration > 0f ? Mathf.Min(1f, t.elapsed / t.duration) : 1f;
				t.Apply(p);
				if (p >= 1f)
				{
					Stop(t);
				}
			}
		}

		static void Clear()
		{
			foreach (Tween t in tweens)
			{
				t.playing = false;
			}
			tweens.Clear();
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
		{
			return DOTween.Add(target, () => new Vector3(target.fieldOfView, 0f, 0f), v => target.fieldOfView = v.x, new Vector3(endValue, 0f, 0f), duration);
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Add(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Add(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static int DOKill(this Component target, bool complete)
		{
			return DOTween.Kill(target, complete);
		}
	}

	public static class TweenExtensions
	{
		public static bool IsPlaying(this Tween t)
		{
			return t.playing;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}
	}
}
