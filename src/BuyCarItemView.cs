using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>
/// Cell of the garage car list: the car's icon and name, and a lock overlay while it is locked.
/// Tapping it scrolls it to the centre and selects that car.
/// </summary>
public class BuyCarItemView : EnhancedScrollerCellView
{
	public GDECarData _data;
	public Image icon;
	public Text nameText;
	public GameObject lockObj;
	public Garage garage;
	public int number;
	int clickedNumber;

	public void SetData (GDECarData data)
	{
		_data = data;
		RefreshCellView ();
	}

	public override void RefreshCellView ()
	{
		icon.sprite = UnlockTypePanel.GetIcon (_data);
		nameText.text = UnlockTypePanel.GetShowName (_data);
		lockObj.SetActive (!_data.isunlock);
	}

	public void OnClick_Jump ()
	{
		// As in CarItemsView: the cell centerNumber cells before this one goes first, wrapping
		// round the looping list.
		int targetIndex = dataIndex - parentEnhancedScroller.centerNumber;
		if (targetIndex < 0) {
			targetIndex += parentEnhancedScroller.NumberOfCells;
		}
		// Kept now, since the cell may be recycled during the tween.
		clickedNumber = number;
		parentEnhancedScroller.JumpToDataIndex (targetIndex, 0f, 0f, true, EnhancedScroller.TweenType.linear, 0.2f, JumpOver);
	}

	public void JumpOver ()
	{
		garage.BuyCarDragEnd (clickedNumber);
	}
}
