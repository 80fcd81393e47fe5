using UnityEngine;
using DG.Tweening;

/// <summary>
/// Flat pager: the children of this object are the pages, side by side pageWidth apart; the
/// object slides so that nowPage is in view.
/// </summary>
public class SelectType1 : PageSelect
{
	public float pageWidth = 800;
	public float duration = 0.3f;

	bool hasStartPosition;
	Vector3 startPosition;

	protected override int ItemCount()
	{
		return ActiveChildCount(transform);
	}

	protected override void MoveToPage(bool withoutTween)
	{
		if (!hasStartPosition)
		{
			hasStartPosition = true;
			startPosition = transform.localPosition;
		}
		DOTween.Kill(this);
		Vector3 target = startPosition + new Vector3(-nowPage * pageWidth, 0, 0);
		if (withoutTween)
		{
			transform.localPosition = target;
		}
		else
		{
			transform.DOLocalMove(target, duration).SetUpdate(true).SetId(this);
		}
	}
}
