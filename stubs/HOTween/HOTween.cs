// Stand-in for the HOTween plug-in: Vector3 property tweens advance with the engine's frames.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear
	}

	public class TweenParms
	{
		internal readonly List<string> names = new List<string>();
		internal readonly List<Vector3> ends = new List<Vector3>();

		public TweenParms Prop(string name, object endValue)
		{
			names.Add(name);
			// An end value that is not a Vector3 throws InvalidCastException here; HOTween also
			// tweens floats, colors and other types.
			ends.Add((Vector3)endValue);
			return this;
		}

		// Linear is the only ease there is.
		public TweenParms Ease(EaseType ease)
		{
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal float duration;
		internal float elapsed;
		internal PropertyInfo[] props;
		internal Vector3[] from;
		internal Vector3[] to;
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		static HOTween()
		{
			Engine.Ticked += Tick;
			Engine.Resetting += tweens.Clear;
		}

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener t = new Tweener();
			t.target = target;
			t.duration = duration;
			t.props = new PropertyInfo[parms.names.Count];
			for (int i = 0; i < t.props.Length; i++)
			{
				// Only properties are looked up here; HOTween can also tween fields.
				t.props[i] = target.GetType().GetProperty(parms.names[i]);
			}
			t.to = parms.ends.ToArray();
			tweens.Add(t);
			return t;
		}

		static void Tick()
		{
			foreach (Tweener t in tweens.ToArray())
			{
				if (t.target is Object && (Object)t.target == null)
				{
					tweens.Remove(t);
					continue;
				}
				if (t.from == null)
				{
					t.from = new Vector3[t.props.Length];
					for (int i = 0; i < t.props.Length; i++)
					{
						t.from[i] = (Vector3)t.props[i].GetValue(t.target);
					}
				}
				t.elapsed += Time.deltaTime;
				float p = t.duration > 0f ? Mathf.Min(1f, t.elapsed / t.duration) : 1f;
				for (int i = 0; i < t.props.Length; i++)
				{
					t.props[i].SetValue(t.target, p >= 1f ? t.to[i] : Vector3.Lerp(t.from[i], t.to[i], p));
				}
				if (p >= 1f)
				{
					tweens.Remove(t);
				}
			}
		}
	}
}
