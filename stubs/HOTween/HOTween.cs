// Stand-in for Holoville.HOTween (older tween engine): HOTween.To on a named float member, run as a tween of the DOTween stand-in.
using System;
using System.Reflection;
using DG.Tweening;

namespace Holoville.HOTween
{
	public enum LoopType { Restart, Yoyo, YoyoInverse }

	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public class TweenParms
	{
		internal string propName;
		internal object endValue;
		internal TweenDelegate.TweenCallback onComplete;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			propName = p_propName;
			endValue = p_endVal;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = p_function;
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			delay = p_delay;
			return this;
		}

		public TweenParms Loops(int p_loops, LoopType p_loopType)
		{
			loops = p_loops;
			loopType = p_loopType;
			return this;
		}
	}

	public static class HOTween
	{
		/// <summary>
		/// Tweens the public float property or field p_parms names on p_target (HOTween's default
		/// ease, out-quad, scaled time); YoyoInverse plays the way back with the mirrored ease.
		/// </summary>
		public static void To(object p_target, float p_duration, TweenParms p_parms)
		{
			Type type = p_target.GetType();
			PropertyInfo prop = type.GetProperty(p_parms.propName);
			FieldInfo field = prop == null ? type.GetField(p_parms.propName) : null;
			if (prop == null && field == null)
				throw new ArgumentException("HOTween: " + type.Name + " has no member " + p_parms.propName);
			Tween tween = DOTween.To(
				() => Convert.ToSingle(prop != null ? prop.GetValue(p_target) : field.GetValue(p_target)),
				v => { if (prop != null) prop.SetValue(p_target, v); else field.SetValue(p_target, v); },
				Convert.ToSingle(p_parms.endValue), p_duration)
				.SetDelay(p_parms.delay)
				.SetLoops(p_parms.loops, p_parms.loopType == LoopType.Restart ? DG.Tweening.LoopType.Restart : DG.Tweening.LoopType.Yoyo);
			tween.yoyoInverse = p_parms.loopType == LoopType.YoyoInverse;
			tween.target = p_target;
			if (p_parms.onComplete != null) tween.onComplete = p_parms.onComplete.Invoke;
		}
	}
}
