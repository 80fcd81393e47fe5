using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace milaTor.Widget
{
	/// <summary>
	/// A UI panel that WidgetManager pushes and pops by id. Showing activates the panel, plays (or
	/// sets) the UITweens on its own object, then sends showMessage to the panel's object so that
	/// the panel fills itself (e.g. "InitLevels", "FreshInfo", "FreshInfos", set on the prefab).
	/// Hiding plays the hide tweens and deactivates the panel when they are done.
	/// </summary>
	public class Widget : MonoBehaviour, IWidget
	{
		public WidgetName id;
		public bool isPoolOnLoad;
		/// <summary>
		/// A dialog leaves the view under it as it is (Garage keeps its car view for dialogs).
		/// </summary>
		public bool IsDialogWidget;
		/// <summary>
		/// Method of the panel's object called each time the panel is shown; empty for none.
		/// </summary>
		public string showMessage;

		bool isActive;
		/// <summary>
		/// Set by WidgetManager.Pop for a panel it loaded: the next hide destroys it.
		/// </summary>
		internal bool destroyOnHide;
		List<UITween> tweens = new List<UITween>();

		public WidgetName Id { set { id = value; } get { return id; } }
		public bool IsActive { set { isActive = value; } get { return isActive; } }
		public bool IsPoolOnLoad { set { isPoolOnLoad = value; } get { return isPoolOnLoad; } }

		protected virtual void Awake()
		{
			Init();
		}

		public virtual void Init()
		{
			tweens.Clear();
			tweens.AddRange(GetComponents<UITween>());
		}

		public virtual void Show(bool IsPlayTween = true)
		{
			isActive = true;
			destroyOnHide = false;
			DOTween.Kill(this);
			gameObject.SetActive(true);
			if (IsPlayTween)
			{
				UITween.SetTweenShow(tweens);
				UITween.ShowTween(tweens, true);
			}
			else
			{
				UITween.SetTweenTarget(tweens);
			}
			UpdateWidget();
		}

		/// <summary>
		/// Plays the hide tweens (or sets the hidden state); when they are over the panel is
		/// deactivated, or destroyed after a pop.
		/// </summary>
		public virtual void Hide(bool IsPlayTween = true)
		{
			isActive = false;
			DOTween.Kill(this);
			float wait = 0;
			if (IsPlayTween)
			{
				UITween.HideTween(tweens, true);
				for (int i = 0; i < tweens.Count; i++)
				{
					if (tweens[i] != null)
					{
						wait = Mathf.Max(wait, tweens[i].delay + tweens[i].duration);
					}
				}
			}
			else
			{
				UITween.SetTweenHide(tweens);
			}
			if (wait <= 0)
			{
				Release();
			}
			else
			{
				DOVirtual.DelayedCall(wait, Release, true).SetId(this);
			}
		}

		/// <summary>
		/// Sends showMessage to the panel's object (the panel's own components fill themselves).
		/// </summary>
		public virtual void UpdateWidget()
		{
			if (!string.IsNullOrEmpty(showMessage))
			{
				gameObject.SendMessage(showMessage, SendMessageOptions.DontRequireReceiver);
			}
		}

		public void DestroyWidget()
		{
			Destroy(gameObject);
		}

		void Release()
		{
			if (destroyOnHide)
			{
				DestroyWidget();
			}
			else if (!isActive)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
