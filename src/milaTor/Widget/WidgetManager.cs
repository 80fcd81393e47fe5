using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
	/// <summary>
	/// Stack of UI panels by WidgetName. Push takes the panel from those it met before (pooled or
	/// placed in the scene), or an active Widget of that id in the scene, or loads the prefab Resources/&lt;WidgetName&gt;
	/// (e.g. "ShopPanle") and instantiates it under the UI root; then it shows the panel and
	/// returns it. Pop hides the top panel (a panel it loaded is destroyed unless IsPoolOnLoad) and
	/// shows again the panel under it when the push had hidden that one.
	/// </summary>
	public class WidgetManager : wSingleton<WidgetManager>
	{
		class Entry
		{
			public Widget widget;
			public bool hidLast;
		}

		/// <summary>
		/// Parent of the loaded panels; when empty, the scene's Canvas, else this object.
		/// </summary>
		public Transform uiRoot;

		List<Entry> stack = new List<Entry>();
		// Panels met before (hidden ones are not found in the scene again), and those loaded here.
		List<Widget> known = new List<Widget>();
		List<Widget> loaded = new List<Widget>();

		public int nowStackSize
		{
			get
			{
				// Panels destroyed by someone else (or a scene change) leave the stack.
				stack.RemoveAll(e => e.widget == null);
				return stack.Count;
			}
		}

		public Widget GetTopWidget()
		{
			return nowStackSize > 0 ? stack[stack.Count - 1].widget : null;
		}

		public bool CheckTopWidget(WidgetName id)
		{
			Widget top = GetTopWidget();
			return top != null && top.Id == id;
		}

		/// <param name="lastActive">the panel under the new one stays shown</param>
		/// <param name="playShowTween">play the new panel's show tweens, else set them shown</param>
		/// <param name="playLastHideTween">play the hide tweens of the panel that gets hidden</param>
		/// <param name="popLast">pop the top panel first (the new one takes its place)</param>
		public Widget Push(WidgetName id, bool lastActive = false, bool playShowTween = true, bool playLastHideTween = true, bool popLast = false)
		{
			int size = nowStackSize;
			for (int i = 0; i < size; i++)
			{
				if (stack[i].widget.Id == id)
				{
					// Already in the stack: the panels over it are popped and it shows again.
					while (stack.Count > i + 1)
					{
						Pop();
					}
					stack[i].widget.Show(playShowTween);
					return stack[i].widget;
				}
			}
			if (popLast)
			{
				Pop();
			}
			Widget widget = GetWidget(id);
			if (widget == null)
			{
				return null;
			}
			Entry entry = new Entry();
			entry.widget = widget;
			Widget last = GetTopWidget();
			if (last != null && !lastActive)
			{
				last.Hide(playLastHideTween);
				entry.hidLast = true;
			}
			stack.Add(entry);
			widget.transform.SetAsLastSibling();
			widget.Show(playShowTween);
			return widget;
		}

		/// <summary>
		/// Pushes the panels in order (e.g. back to mode select then level select after a race).
		/// </summary>
		public void PushWidgets(bool lastActive, bool playShowTween, params WidgetName[] ids)
		{
			for (int i = 0; i < ids.Length; i++)
			{
				Push(ids[i], lastActive, playShowTween, false);
			}
		}

		public void Pop()
		{
			if (nowStackSize == 0)
			{
				return;
			}
			Entry entry = stack[stack.Count - 1];
			stack.RemoveAt(stack.Count - 1);
			if (loaded.Contains(entry.widget) && !entry.widget.IsPoolOnLoad)
			{
				loaded.Remove(entry.widget);
				known.Remove(entry.widget);
				entry.widget.destroyOnHide = true;
			}
			entry.widget.Hide(true);
			if (entry.hidLast && stack.Count > 0)
			{
				stack[stack.Count - 1].widget.Show(true);
			}
		}

		Widget GetWidget(WidgetName id)
		{
			known.RemoveAll(w => w == null);
			loaded.RemoveAll(w => w == null);
			for (int i = 0; i < known.Count; i++)
			{
				if (known[i].Id == id)
				{
					return known[i];
				}
			}
			Widget[] inScene = FindObjectsOfType<Widget>();
			for (int i = 0; i < inScene.Length; i++)
			{
				if (inScene[i].Id == id && !inScene[i].destroyOnHide)
				{
					known.Add(inScene[i]);
					return inScene[i];
				}
			}
			GameObject prefab = Resources.Load<GameObject>(id.ToString());
			if (prefab == null)
			{
				Debug.LogError("WidgetManager: no panel " + id + " in the scene nor in Resources");
				return null;
			}
			GameObject go = Instantiate(prefab, GetRoot(), false);
			go.name = id.ToString();
			Widget widget = go.GetComponent<Widget>();
			if (widget == null)
			{
				widget = go.AddComponent<Widget>();
			}
			widget.Id = id;
			known.Add(widget);
			loaded.Add(widget);
			return widget;
		}

		Transform GetRoot()
		{
			if (uiRoot == null)
			{
				Canvas canvas = FindObjectOfType<Canvas>();
				uiRoot = canvas != null ? canvas.transform : transform;
			}
			return uiRoot;
		}
	}
}
