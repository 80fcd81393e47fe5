using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A pager: nowPage among maxPage pages, stepped or set with clamping (or wrapping when loop).
/// maxPage counts the pager's items unless code sets it. pageChangeEvent is raised when nowPage
/// changes.
/// </summary>
public class PageSelect : MonoBehaviour
{
	public int nowPage;
	public bool loop;
	/// <summary>
	/// Sign of the last page change: 1 forward, -1 back.
	/// </summary>
	public int lastChangeDirection = 1;
	public UnityEvent pageChangeEvent = new UnityEvent();

	int pageCount = -1;

	public int maxPage
	{
		get { return pageCount >= 0 ? pageCount : ItemCount(); }
		set { pageCount = value; }
	}

	/// <summary>
	/// Number of items (pages) when code has not set maxPage.
	/// </summary>
	protected virtual int ItemCount()
	{
		return 0;
	}

	/// <summary>
	/// Active children of root.
	/// </summary>
	protected static int ActiveChildCount(Transform root)
	{
		int count = 0;
		for (int i = 0; i < root.childCount; i++)
		{
			if (root.GetChild(i).gameObject.activeSelf)
			{
				count++;
			}
		}
		return count;
	}

	public bool IsFirstPage
	{
		get { return nowPage <= 0; }
	}

	public bool IsLastPage
	{
		get { return nowPage >= maxPage - 1; }
	}

	public bool IsPrePageActionAble
	{
		get { return maxPage > 1 && (loop || !IsFirstPage); }
	}

	public bool IsNextPageActionAble
	{
		get { return maxPage > 1 && (loop || !IsLastPage); }
	}

	public void PageStep(int direction)
	{
		SetAndClampNowPageIndex(nowPage + direction);
	}

	public void SetAndClampNowPageIndex(int index, bool withoutTween = false)
	{
		int count = Mathf.Max(1, maxPage);
		int change = index - nowPage;
		// Looping, the change goes the short way round: from the first page to the last is -1.
		if (loop && Mathf.Abs(change) * 2 > count)
		{
			change -= change > 0 ? count : -count;
		}
		if (change != 0)
		{
			lastChangeDirection = change > 0 ? 1 : -1;
		}
		index = loop ? ((index % count) + count) % count : Mathf.Clamp(index, 0, count - 1);
		bool changed = index != nowPage;
		nowPage = index;
		MoveToPage(withoutTween);
		if (changed)
		{
			pageChangeEvent.Invoke();
		}
	}

	/// <summary>
	/// Brings the view to nowPage, at once or with a tween.
	/// </summary>
	protected virtual void MoveToPage(bool withoutTween)
	{
	}
}
