using System.Collections.Generic;
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>
/// Feeds a looping scroller with one part list of the garage's current car (paints, wheels or
/// engines), repeated dataNumberMuti times, the way BuyCarControl does for the cars.
/// </summary>
public abstract class CarItemsControlBase : MonoBehaviour, IEnhancedScrollerDelegate
{
	private SmallList<GDEItemData> _data;

	public EnhancedScroller scroller;
	public CarItemsView cellViewPrefab;
	public float CellViewSize = 96f;
	public Garage garage;

	/// <summary>
	/// The part list shown, read again on every FreshView(true).
	/// </summary>
	public abstract List<GDEItemData> targetList { get; }

	void Start ()
	{
		FreshView (true);
	}

	/// <summary>
	/// Counted back from the end of the repeated list, so the item lands centerNumber cells after
	/// the first visible one, in the centre.
	/// </summary>
	public void JumpTo (int itemNumber)
	{
		if (_data != null) {
			scroller.JumpToDataIndex (_data.Count - scroller.centerNumber + itemNumber);
		}
	}

	/// <summary>
	/// reload rebuilds the data from targetList (a new car) and reloads the scroller; otherwise only
	/// the cells shown are repainted (an item's lock state changed).
	/// </summary>
	public void FreshView (bool reload)
	{
		if (!reload) {
			scroller.RefreshActiveCellViews ();
			return;
		}
		if (_data == null) {
			_data = new SmallList<GDEItemData> ();
		}
		_data.Clear ();
		List<GDEItemData> list = targetList;
		for (int i = 0; i < scroller.dataNumberMuti; i++) {
			for (int j = 0; j < list.Count; j++) {
				_data.Add (list [j]);
			}
		}
		scroller.Delegate = this;
		scroller.ReloadData ();
	}

	public int GetNumberOfCells (EnhancedScroller scroller)
	{
		return _data == null ? 0 : _data.Count;
	}

	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
	{
		return CellViewSize;
	}

	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		CarItemsView cellView = scroller.GetCellView (cellViewPrefab) as CarItemsView;
		// number is the item's index within one copy of the list.
		int count = _data.Count / scroller.dataNumberMuti;
		cellView.name = "Cell_" + dataIndex + "_" + dataIndex % count;
		cellView.number = dataIndex % count;
		cellView.parentEnhancedScroller = scroller;
		cellView.garage = garage;
		cellView.SetData (_data [dataIndex]);
		return cellView;
	}
}
