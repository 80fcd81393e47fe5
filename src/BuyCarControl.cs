using UnityEngine;
using System;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>
/// Feeds a looping scroller with the garage car list repeated dataNumberMuti times, so the list can
/// wrap without a visible end.
/// </summary>
public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
    //// internal reference to the car data
    private SmallList<GDECarData> _data;
    
    //// reference to the enhanced scroller
    public EnhancedScroller scroller;
    
    //// reference to the car cell view prefab
    public EnhancedScrollerCellView cellViewPrefab;
    
    //// size of the cells
    public float CellViewSize = 113f;

	public Garage garage;

    //// Use this for initialization
    void Start()
    {
        // set the scroller delegate as an IEnhancedScrollerDelegate so we can receive data about the scroller
        scroller.Delegate = this;

        // load the data and reload the scroller
        LoadData();
    }

	/// <summary>
	/// Jump target is counted back from the end of the repeated list. With 3 cars and
	/// dataNumberMuti 3, _data.Count is 9, so itemNumber 0 jumps to index 7.
	/// </summary>
	public void JumpTo(int itemNumber){
		if (_data != null) {
			scroller.JumpToDataIndex (_data.Count -2+itemNumber);	
		}
	}

    //// loads the car data from the garage
    private void LoadData()
    {
        // One copy of the car list per dataNumberMuti. If dataNumberMuti is 0 or the garage has no
        // cars, the scroller gets zero cells.
        _data = new SmallList<GDECarData>();
        for (int i = 0; i < scroller.dataNumberMuti; i++) {
            for (int j = 0; j < garage.cars.Count; j++) {
                _data.Add (garage.cars [j]);
            }
        }
        scroller.ReloadData();
    }

	/// <summary>
	/// Rebuilds the list in place so its length and order match garage.cars. It only repaints the
	/// cells already shown; it does not reload the scroller.
	/// </summary>
	public void freshData(){
		if(_data != null)
		{
			_data.Clear();
			for (int i = 0; i < scroller.dataNumberMuti; i++) {
				for (int j = 0; j < garage.cars.Count; j++) {
					_data.Add (garage.cars [j]);
				}
			}
		}
		scroller.RefreshActiveCellViews();

	}

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // GetNumberOfCells requires LoadData to have run first, because _data is still null until
        // Start.
        return _data.Count;
    }

    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
    /// to be uniform.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell size</param>
    /// <param name="dataIndex">The index of the cell that the scroller is requesting</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return CellViewSize;
    }

    /// <summary>
    /// Gets the cell to be displayed. You can have numerous cell types, allowing variety in your list.
    /// Some examples of this would be headers, footers, and other cells that are for grouping purposes.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the cell</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
    /// <returns>An EnhancedScrollerCellView reference</returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // first, we get a cell from the scroller by passing a prefab.
        // if the scroller finds one it can recycle it will do so, otherwise
        // it will create a new cell.
		BuyCarItemView cellView = scroller.GetCellView(cellViewPrefab) as BuyCarItemView;
        // The second number is the car's index within one copy. With 9 cells and dataNumberMuti 3,
        // dataIndex 7 maps to car 1. This divides by zero if the garage has no cars.
        cellView.name = "Cell_" + dataIndex + "_" + dataIndex % (_data.Count / scroller.dataNumberMuti);
		cellView.number = dataIndex % (_data.Count / scroller.dataNumberMuti);

        // set the cell's data. you can also set the cell style, if different types of cells could exist.
        cellView.parentEnhancedScroller = scroller;
		// Garage must be assigned before SetData, since the cell may read it while refreshing.
		cellView.garage = garage;
        cellView.SetData(_data[dataIndex]);

        // return the cell to the scroller
        return cellView;
    }
}
