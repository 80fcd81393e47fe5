// Stand-in for DG.Tweening (DOTween tween engine), API: DOTween.To, Kill, DOVirtual.DelayedCall, settings and shortcuts the game calls.
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new ValueTweener<float>(getter, setter, endValue, duration, Eases.Lerp);
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return new ValueTweener<Color>(getter, setter, endValue, duration, Eases.Lerp);
		}

		/// <summary>
		/// Kills the tweens whose id or target is targetOrId; with complete, each first jumps to its end and runs OnComplete.
		/// </summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			if (targetOrId == null) return 0;
			return TweenManager.Kill(t => targetOrId.Equals(t.id) || targetOrId.Equals(t.target), complete);
		}
	}

	public static class DOVirtual
	{
		/// <summary>
		/// Calls callback after delay seconds, of unscaled time unless ignoreTimeScale is false.
		/// </summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			var tween = new Tween(delay);
			tween.ease = Ease.Linear;
			tween.unscaled = ignoreTimeScale;
			tween.onComplete = callback;
			tween.owner = TweenManager.OwnerOf(callback);
			return tween;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		/// <summary>
		/// isIndependentUpdate true: the tween runs on unscaled time (on while Time.timeScale is 0).
		/// </summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.unscaled = isIndependentUpdate;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		/// <summary>
		/// loops -1 plays forever; Yoyo plays every other loop backwards.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetId<T>(this T t, object id) where T : Tween
		{
			t.id = id;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return On(target, new ValueTweener<Vector3>(() => target.position, v => target.position = Snap(v, snapping), endValue, duration, Eases.Lerp));
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return On(target, new ValueTweener<Vector3>(() => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, Eases.Lerp));
		}

		/// <summary>
		/// Turns to the Euler angles endValue by the shortest way (RotateMode.Fast).
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return On(target, new ValueTweener<Quaternion>(() => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration, Quaternion.Lerp));
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return On(target, new ValueTweener<Quaternion>(() => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration, Quaternion.Lerp));
		}

		/// <summary>
		/// Kills the tweens made on this component by the shortcuts (their target), as DOTween.Kill(target).
		/// </summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		static Tweener On(Object target, Tweener tween)
		{
			tween.target = target;
			return tween;
		}

		static Vector3 Snap(Vector3 v, bool snapping)
		{
			return snapping ? new Vector3(System.MathF.Round(v.x), System.MathF.Round(v.y), System.MathF.Round(v.z)) : v;
		}
	}
}
