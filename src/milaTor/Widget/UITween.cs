using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace milaTor.Widget
{
	/// <summary>
	/// Show / hide tween of one element by its position (anchored position of a RectTransform,
	/// else local position) and, if tweenScale, its local scale. States: hidden, show start and
	/// show target; Set* jumps to a state, Show / Hide tween from where the element is. Tweens that
	/// share an id form a group for the static members. The bool of the animated forms is
	/// ignoreTimeScale: true runs the tween on unscaled time (menus shown while the game is paused).
	/// </summary>
	public class UITween : MonoBehaviour
	{
		static List<UITween> allTweens = new List<UITween>();

		public string id;
		public float duration = 0.3f;
		public float delay;
		public Ease ease = Ease.OutQuad;
		public bool tweenPosition = true;
		public Vector3 showStartPosition;
		public Vector3 showTargetPosition;
		public Vector3 hidePosition;
		public bool tweenScale;
		public Vector3 showStartScale = Vector3.one;
		public Vector3 showTargetScale = Vector3.one;
		public Vector3 hideScale = Vector3.one;

		void Awake()
		{
			if (!allTweens.Contains(this))
			{
				allTweens.Add(this);
			}
		}

		void OnDestroy()
		{
			allTweens.Remove(this);
			DOTween.Kill(this);
		}

		public RectTransform GetRectTrandform()
		{
			return transform as RectTransform;
		}

		Vector3 position
		{
			get
			{
				RectTransform rect = GetRectTrandform();
				return rect != null ? rect.anchoredPosition3D : transform.localPosition;
			}
			set
			{
				RectTransform rect = GetRectTrandform();
				if (rect != null)
				{
					rect.anchoredPosition3D = value;
				}
				else
				{
					transform.localPosition = value;
				}
			}
		}

		void SetState(Vector3 targetPosition, Vector3 targetScale)
		{
			DOTween.Kill(this);
			if (tweenPosition)
			{
				position = targetPosition;
			}
			if (tweenScale)
			{
				transform.localScale = targetScale;
			}
		}

		void TweenTo(Vector3 targetPosition, Vector3 targetScale, bool ignoreTimeScale)
		{
			DOTween.Kill(this);
			Vector3 startPosition = position;
			Vector3 startScale = transform.localScale;
			float share = 0;
			DOTween.To(() => share, x =>
			{
				share = x;
				if (tweenPosition)
				{
					position = startPosition + (targetPosition - startPosition) * x;
				}
				if (tweenScale)
				{
					transform.localScale = startScale + (targetScale - startScale) * x;
				}
			}, 1f, duration).SetDelay(delay).SetEase(ease).SetUpdate(ignoreTimeScale).SetId(this);
		}

		/// <summary>
		/// Jumps to the show start, so that the next Show plays from its beginning.
		/// </summary>
		public void SetShow()
		{
			SetState(showStartPosition, showStartScale);
		}

		void SetTarget()
		{
			SetState(showTargetPosition, showTargetScale);
		}

		public void SetHide()
		{
			SetState(hidePosition, hideScale);
		}

		public void Show(bool ignoreTimeScale = false)
		{
			TweenTo(showTargetPosition, showTargetScale, ignoreTimeScale);
		}

		void Hide(bool ignoreTimeScale)
		{
			TweenTo(hidePosition, hideScale, ignoreTimeScale);
		}

		/// <summary>
		/// Takes the element's present position and scale as its show start.
		/// </summary>
		public void UpdateShowStartValue()
		{
			showStartPosition = position;
			showStartScale = transform.localScale;
		}

		public void UpdateHideValue()
		{
			hidePosition = position;
			hideScale = transform.localScale;
		}

		/// <summary>
		/// Copies the settings of the prefab's tween onto target (a tween added at run time).
		/// </summary>
		public static void PaterConfigureFromPrefabTween(UITween target, UITween prefab)
		{
			target.id = prefab.id;
			target.duration = prefab.duration;
			target.delay = prefab.delay;
			target.ease = prefab.ease;
			target.tweenPosition = prefab.tweenPosition;
			target.showStartPosition = prefab.showStartPosition;
			target.showTargetPosition = prefab.showTargetPosition;
			target.hidePosition = prefab.hidePosition;
			target.tweenScale = prefab.tweenScale;
			target.showStartScale = prefab.showStartScale;
			target.showTargetScale = prefab.showTargetScale;
			target.hideScale = prefab.hideScale;
		}

		static List<UITween> GetTweens(string id)
		{
			List<UITween> list = new List<UITween>();
			allTweens.RemoveAll(t => t == null);
			for (int i = 0; i < allTweens.Count; i++)
			{
				if (allTweens[i].id == id)
				{
					list.Add(allTweens[i]);
				}
			}
			return list;
		}

		public static void ShowTween(string id, bool ignoreTimeScale = false)
		{
			ShowTween(GetTweens(id), ignoreTimeScale);
		}

		public static void HideTween(string id, bool ignoreTimeScale = false)
		{
			HideTween(GetTweens(id), ignoreTimeScale);
		}

		public static void SetTweenTarget(string id)
		{
			SetTweenTarget(GetTweens(id));
		}

		public static void SetTweenHide(string id)
		{
			SetTweenHide(GetTweens(id));
		}

		public static void ShowTween(List<UITween> list, bool ignoreTimeScale)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					list[i].Show(ignoreTimeScale);
				}
			}
		}

		public static void HideTween(List<UITween> list, bool ignoreTimeScale)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					list[i].Hide(ignoreTimeScale);
				}
			}
		}

		public static void SetTweenShow(List<UITween> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					list[i].SetShow();
				}
			}
		}

		public static void SetTweenTarget(List<UITween> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					list[i].SetTarget();
				}
			}
		}

		public static void SetTweenHide(List<UITween> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					list[i].SetHide();
				}
			}
		}
	}
}
