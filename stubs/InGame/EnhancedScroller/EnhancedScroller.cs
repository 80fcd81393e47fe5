// Stand-in for EnhancedUI.EnhancedScroller (list plugin; the project holds a modified copy of its cell view and delegates): a headless looping list along +x filled through its Delegate.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// Cells are laid out along +x under a "Container" child, each as wide as the delegate says. The
	/// scroll position is the x of the list where the first shown cell window starts. The window
	/// holds 2 * centerNumber + 1 cells (at least 4), first shown first, so the centred, selected
	/// cell is activeCellViews[centerNumber]. With loop on, the list wraps around.
	/// </summary>
	public class EnhancedScroller : MonoBehaviour, IBeginDragHandler, IEndDragHandler
	{
		public enum TweenType { immediate, linear }

		/// <summary>
		/// How many copies of the data the delegates put in the list.
		/// </summary>
		public int dataNumberMuti = 3;

		/// <summary>
		/// Offset of the centred cell from the first one shown.
		/// </summary>
		public int centerNumber = 2;

		public bool loop = true;

		/// <summary>
		/// Raised with the item number (data index within one copy) of the centred cell when the list
		/// snaps, after a drag ends or on Snap; never on a jump, reload or refresh.
		/// </summary>
		public event Action<int> DragEndEvent;

		public IEnhancedScrollerDelegate Delegate { get; set; }

		public SmallList<EnhancedScrollerCellView> activeCellViews { get; } = new SmallList<EnhancedScrollerCellView>();

		readonly List<float> offsets = new List<float>();
		readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();
		float scrollPosition;
		Transform container;

		public int NumberOfCells
		{
			get { return Delegate == null ? 0 : Delegate.GetNumberOfCells(this); }
		}

		/// <summary>
		/// Moving it (a drag) re-lays the shown cells; cells still shown are kept.
		/// </summary>
		public float ScrollPosition
		{
			get { return scrollPosition; }
			set
			{
				scrollPosition = value;
				Layout(true);
			}
		}

		int WindowSize
		{
			get { return Mathf.Max(4, 2 * centerNumber + 1); }
		}

		int CellCount
		{
			get { return offsets.Count == 0 ? 0 : offsets.Count - 1; }
		}

		/// <summary>
		/// Asks the delegate for the cell count and sizes, and makes every shown cell again.
		/// </summary>
		public void ReloadData()
		{
			offsets.Clear();
			if (Delegate != null)
			{
				int n = Delegate.GetNumberOfCells(this);
				float x = 0f;
				for (int i = 0; i < n; i++)
				{
					offsets.Add(x);
					x += Delegate.GetCellViewSize(this, i);
				}
				if (n > 0) offsets.Add(x);
			}
			Layout(false);
		}

		public void RefreshActive()
		{
			Layout(true);
		}

		public void RefreshActiveCellViews()
		{
			for (int i = 0; i < activeCellViews.Count; i++)
				activeCellViews[i].RefreshCellView();
		}

		/// <summary>
		/// A recycled cell made from the same prefab, else a new clone of cellPrefab.
		/// </summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			for (int i = 0; i < recycled.Count; i++)
			{
				EnhancedScrollerCellView cell = recycled[i];
				if (cell != null && cell.GetType() == cellPrefab.GetType() && cell.cellIdentifier == cellPrefab.cellIdentifier)
				{
					recycled.RemoveAt(i);
					cell.gameObject.SetActive(true);
					return cell;
				}
			}
			return Instantiate(cellPrefab);
		}

		/// <summary>
		/// Brings cell dataIndex (wrapped into the list) first in the window, so the one centerNumber
		/// after it is centred; at once, or linearly over tweenTime (unscaled), then calls jumpComplete.
		/// scrollerOffset (a share of the viewport) is not used: the headless list has no viewport.
		/// </summary>
		public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true,
			TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
		{
			DOTween.Kill(this);
			int n = CellCount;
			if (n == 0)
			{
				if (jumpComplete != null) jumpComplete();
				return;
			}
			dataIndex = ((dataIndex % n) + n) % n;
			float target = offsets[dataIndex] + cellOffset * (offsets[dataIndex + 1] - offsets[dataIndex]);
			if (loop)
			{
				// the short way round
				float length = offsets[n];
				float from = Mathf.Repeat(scrollPosition, length);
				if (target - from > length / 2f) target -= length;
				else if (from - target > length / 2f) target += length;
				scrollPosition = from;
			}
			if (tweenType == TweenType.immediate || !(tweenTime > 0f))
			{
				ScrollPosition = target;
				if (jumpComplete != null) jumpComplete();
				return;
			}
			DOTween.To(() => scrollPosition, x => ScrollPosition = x, target, tweenTime)
				.SetEase(Ease.Linear).SetUpdate(true).SetId(this)
				.OnComplete(() => { if (jumpComplete != null) jumpComplete(); });
		}

		/// <summary>
		/// Moves to the nearest cell start and raises DragEndEvent with the centred item.
		/// </summary>
		public void Snap()
		{
			int n = CellCount;
			if (n == 0) return;
			DOTween.Kill(this);
			int first = FirstAt(Wrap(scrollPosition));
			if (Wrap(scrollPosition) - offsets[first] > (offsets[first + 1] - offsets[first]) / 2f) first++;
			if (first >= n) first = loop ? 0 : n - 1;
			ScrollPosition = offsets[first];
			int centred = activeCellViews.Count > centerNumber ? activeCellViews[centerNumber].dataIndex : (first + centerNumber) % n;
			int perCopy = dataNumberMuti > 0 && n / dataNumberMuti > 0 ? n / dataNumberMuti : n;
			if (DragEndEvent != null) DragEndEvent(centred % perCopy);
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			DOTween.Kill(this);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			Snap();
		}

		float Wrap(float position)
		{
			int n = CellCount;
			if (loop) return offsets[n] > 0f ? Mathf.Repeat(position, offsets[n]) : 0f;
			return Mathf.Clamp(position, 0f, offsets[Mathf.Max(0, n - WindowSize)]);
		}

		int FirstAt(float position)
		{
			int first = 0;
			while (first + 1 < CellCount && offsets[first + 1] <= position) first++;
			return first;
		}

		/// <summary>
		/// Lays out the window at the scroll position. keep: a shown cell that stays shown is kept;
		/// otherwise every cell is recycled and asked from the delegate again.
		/// </summary>
		void Layout(bool keep)
		{
			var old = new List<EnhancedScrollerCellView>();
			for (int i = 0; i < activeCellViews.Count; i++)
				old.Add(activeCellViews[i]);
			activeCellViews.Clear();
			int n = CellCount;
			if (n == 0 || Delegate == null)
			{
				old.ForEach(Recycle);
				return;
			}
			scrollPosition = Wrap(scrollPosition);
			int first = FirstAt(scrollPosition);
			int count = loop ? WindowSize : Mathf.Min(WindowSize, n - first);
			var slots = new EnhancedScrollerCellView[count];
			for (int k = 0; k < count && keep; k++)
			{
				int i = old.FindIndex(c => c != null && c.dataIndex == (first + k) % n);
				if (i < 0) continue;
				slots[k] = old[i];
				old.RemoveAt(i);
			}
			old.ForEach(Recycle);
			float x = offsets[first] - scrollPosition;
			for (int k = 0; k < count; k++)
			{
				int dataIndex = (first + k) % n;
				EnhancedScrollerCellView cell = slots[k];
				if (cell == null)
				{
					cell = Delegate.GetCellView(this, dataIndex, first + k);
					cell.cellIndex = first + k;
					cell.dataIndex = dataIndex;
					cell.active = true;
					cell.transform.SetParent(Container, false);
				}
				cell.transform.localPosition = new Vector3(x, 0f, 0f);
				x += offsets[dataIndex + 1] - offsets[dataIndex];
				activeCellViews.Add(cell);
			}
		}

		void Recycle(EnhancedScrollerCellView cell)
		{
			if (cell == null) return;
			cell.active = false;
			cell.gameObject.SetActive(false);
			recycled.Add(cell);
		}

		Transform Container
		{
			get
			{
				if (container == null)
				{
					container = new GameObject("Container").transform;
					container.SetParent(transform, false);
				}
				return container;
			}
		}
	}
}
