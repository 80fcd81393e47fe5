// Stand-in for DG.Tweening (DOTween tween engine), core: tweens advanced each frame by a hidden updater object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease { Unset, Linear, OutQuad, OutBounce }

	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast }

	/// <summary>
	/// A running tween: waits its delay, then plays its loops of duration seconds, setting the
	/// eased value each frame; killed when done, on Kill, or when its target or owner is destroyed.
	/// </summary>
	public class Tween
	{
		internal object id;
		internal object target;
		internal UnityEngine.Object owner;
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool yoyoInverse;
		internal Ease ease = Ease.OutQuad;
		internal bool unscaled;
		internal TweenCallback onComplete;
		internal bool active = true;
		bool started;
		float elapsed;

		internal Tween(float duration)
		{
			this.duration = duration;
			TweenManager.Add(this);
		}

		/// <summary>
		/// Reads the start value when the delay is over.
		/// </summary>
		internal virtual void Startup()
		{
		}

		/// <summary>
		/// Sets the value at the given eased share of the way from start to end.
		/// </summary>
		internal virtual void Apply(float share)
		{
		}

		internal bool Dead
		{
			get
			{
				// A destroyed engine object compares equal to null while the reference is still held.
				if (target is UnityEngine.Object t && t == null) return true;
				return (object)owner != null && owner == null;
			}
		}

		internal void Advance(float dt)
		{
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f) return;
				dt = -delay;
				delay = 0f;
			}
			if (!started)
			{
				started = true;
				Startup();
			}
			elapsed += dt;
			float total = loops < 0 ? float.PositiveInfinity : duration * loops;
			if (!(duration > 0f) || elapsed >= total)
			{
				Finish();
				return;
			}
			int loop = (int)(elapsed / duration);
			SetAt(loop, (elapsed - loop * duration) / duration);
		}

		void SetAt(int loop, float t)
		{
			bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
			if (!back) Apply(Eases.Evaluate(ease, t));
			else if (yoyoInverse) Apply(1f - Eases.Evaluate(ease, t));
			else Apply(Eases.Evaluate(ease, 1f - t));
		}

		/// <summary>
		/// Sets the end value of the last loop, kills the tween and runs OnComplete.
		/// </summary>
		internal void Finish()
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			int last = loops > 0 ? loops - 1 : 0;
			SetAt(last, 1f);
			active = false;
			if (onComplete != null) TweenManager.Run(onComplete);
		}
	}

	/// <summary>
	/// A tween that moves a value between a start read by a getter and an end, through a setter.
	/// </summary>
	public class Tweener : Tween
	{
		internal Tweener(float duration) : base(duration)
		{
		}
	}

	internal class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly T end;
		readonly Func<T, T, float, T> lerp;
		T start;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp) : base(duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.end = end;
			this.lerp = lerp;
			owner = TweenManager.OwnerOf(setter);
		}

		internal override void Startup()
		{
			start = getter();
		}

		internal override void Apply(float share)
		{
			setter(lerp(start, end, share));
		}
	}

	internal static class Eases
	{
		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.OutBounce:
					if (t < 1f / 2.75f) return 7.5625f * t * t;
					if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
					if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
					t -= 2.625f / 2.75f;
					return 7.5625f * t * t + 0.984375f;
				default:
					// OutQuad, also DOTween's default for Unset.
					return -t * (t - 2f);
			}
		}

		internal static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * t;
		}

		internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * t;
		}

		internal static Color Lerp(Color a, Color b, float t)
		{
			return new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
		}
	}

	internal static class TweenManager
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent updater;

		internal static void Add(Tween tween)
		{
			if (updater == null)
			{
				// Re-created after the engine destroyed everything (EngineHost.Reset); old tweens go with it.
				tweens.Clear();
				var go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				updater = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(tween);
		}

		/// <summary>
		/// Advances the tweens alive at the start of the frame; tweens made meanwhile start next frame.
		/// </summary>
		internal static void Update()
		{
			var now = tweens.ToArray();
			for (int i = 0; i < now.Length; i++)
			{
				Tween t = now[i];
				if (!t.active) continue;
				if (t.Dead)
				{
					t.active = false;
					continue;
				}
				try
				{
					t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
				}
				catch (Exception e)
				{
					// As DOTween's safe mode: a tween whose target fails is killed, the frame goes on.
					t.active = false;
					Debug.LogWarning("DOTween: tween killed after an error: " + e);
				}
			}
			tweens.RemoveAll(t => !t.active);
		}

		internal static int Kill(Func<Tween, bool> match, bool complete)
		{
			var hit = tweens.FindAll(t => t.active && match(t));
			foreach (var t in hit)
			{
				if (!t.active) continue;
				if (complete && !t.Dead) t.Finish();
				t.active = false;
			}
			tweens.RemoveAll(t => !t.active);
			return hit.Count;
		}

		internal static void Run(TweenCallback callback)
		{
			UnityEngine.Object who = OwnerOf(callback);
			if ((object)who != null && who == null) return;
			callback();
		}

		/// <summary>
		/// The engine object a lambda or method belongs to (its 'this'), if any: its tween dies with it.
		/// </summary>
		internal static UnityEngine.Object OwnerOf(Delegate d)
		{
			object t = d == null ? null : d.Target;
			if (t == null || t is UnityEngine.Object) return t as UnityEngine.Object;
			FieldInfo self = t.GetType().GetField("<>4__this", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return self == null ? null : self.GetValue(t) as UnityEngine.Object;
		}
	}

	/// <summary>
	/// The hidden "[DOTween]" object (kept across scene loads) whose Update advances every tween.
	/// </summary>
	internal class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			TweenManager.Update();
		}
	}
}
