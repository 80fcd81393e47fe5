using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Carousel pager over the items of a SetPositionCircles ring: page p turns the ring by p * 360 /
/// count degrees so that item p is in front. Dragging turns the ring; the end of a drag settles
/// on the nearest page and raises pageEndDragEvnet with the direction of the change.
/// </summary>
public class SelectTypeRotation : PageSelect
{
	[System.Serializable]
	public class PageEvent : UnityEvent<int>
	{
	}

	public SetPositionCircles circles;
	/// <summary>
	/// Degrees turned per pixel of drag.
	/// </summary>
	public float dragAngleRatio = 0.2f;
	public float duration = 0.3f;
	public bool draging;
	public bool inMoving;
	public PageEvent pageEndDragEvnet = new PageEvent();

	float angle;

	protected override int ItemCount()
	{
		return ActiveChildCount(circles.transform);
	}

	float PageAngle
	{
		get { return 360f / Mathf.Max(1, maxPage); }
	}

	void ApplyAngle()
	{
		circles.transform.localRotation = Quaternion.Euler(0, angle, 0);
	}

	protected override void MoveToPage(bool withoutTween)
	{
		DOTween.Kill(this);
		// The nearest turn to the page's angle, so that the ring takes the short way round.
		float target = angle + Mathf.DeltaAngle(angle, nowPage * PageAngle);
		if (withoutTween)
		{
			angle = target;
			ApplyAngle();
			inMoving = false;
			return;
		}
		inMoving = true;
		DOTween.To(() => angle, x =>
		{
			angle = x;
			ApplyAngle();
		}, target, duration).SetUpdate(true).SetId(this).OnComplete(() =>
		{
			inMoving = false;
		});
	}

	public void OnDrag(PointerEventData eventData)
	{
		DOTween.Kill(this);
		draging = true;
		inMoving = true;
		// Dragging to the left brings the next page.
		angle -= eventData.delta.x * dragAngleRatio;
		ApplyAngle();
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		draging = false;
		// Pages turned from the present page, the short way round.
		SetAndClampNowPageIndex(nowPage + Mathf.RoundToInt(Mathf.DeltaAngle(nowPage * PageAngle, angle) / PageAngle));
		TriggerPageEndDragEvent();
	}

	public void TriggerPageEndDragEvent()
	{
		pageEndDragEvnet.Invoke(lastChangeDirection);
	}
}
