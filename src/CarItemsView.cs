/*
 * Displays one wheel, paint or engine item as a scroller cell. SetData stores the item, and
 * RefreshCellView draws the lock overlay, the paint colour or loaded icon, and the unlock flags.
 * Clicking a locked item opens an unlock prompt that names BuyYes and WatchBuyOk and asks the
 * garage to show its lock button; both the locked and unlocked paths post changeMessage. A
 * successful unlock marks the item unlocked, tells the garage and bumps the custom-count
 * achievement. OnClick_Jump scrolls the cell to the centre, then reports its number to the garage
 * handler for its type.
 */
using DarkTonic.MasterAudio;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using milaTor.Widget;
using GameDataEditor;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CarItemsView : EnhancedScrollerCellView
{

	public enum ItemType
	{
		wheel, paint, engine
	}

	public GDEItemData _data;
	public Vector2 viewSize = new Vector2 (96, 96);
	public bool setNativeSize = true;
	public Image view;
	private Vector3 sizeScale;
	private Vector2 sourceSize;
	public List<Image> additionView = new List<Image> ();
	public List<GameObject> unlockAbleFlags = new List<GameObject>();
	public List<GameObject> limitUnlockAbleFlags = new List<GameObject>();
	public GameObject lockObj;
	public ItemType type;
	public Garage garage;
	public string unlockMessage = "Do you wanna unlock this paint?";
	public string changeMessage = "ChangeColor";
	public int number;
	/// <summary>
	/// Copy of number taken at click time, handed to the garage once the jump finishes.
	/// </summary>
	int clickedNumber;

	public void SetData (GDEItemData data)
	{
		this._data = data;
		RefreshCellView ();
	}

	public override void RefreshCellView ()
	{
		SetLock (!_data.isunlock);

		if (type == ItemType.paint) {
			view.color = _data.paintcolor;
		} else {
			view.sprite = Resources.Load<Sprite> (UnlockTypePanel.GetIconPath (_data));
            // Native size is applied first so the rect reports the sprite's own size before any
            // scaling is measured.
            view.SetNativeSize();
			if (!setNativeSize) {
				sourceSize = new Vector2 (view.rectTransform.rect.size.x, view.rectTransform.rect.size.y);
				// Fits the icon inside viewSize while keeping its aspect ratio: a 192x128 sprite
				// in a 96x96 box gives scales 0.5 and 0.75, so s is 0.5 and the icon becomes
				// 96x64.
				sizeScale = new Vector3 (viewSize.x / sourceSize.x, viewSize.y / sourceSize.y, 0);
				float s = Mathf.Min (sizeScale.x, sizeScale.y);
				sizeScale.z = s;
                view.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, sourceSize.x * s);
                view.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, sourceSize.y * s);
            }
		}

		for (int i = 0; i < additionView.Count; i++) {
			if (type == ItemType.paint) {
                additionView [i].color = view.color;
			}
			additionView [i].sprite = view.sprite;
            
            additionView[i].rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, additionView[i].rectTransform.sizeDelta.x);
            additionView[i].rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, additionView[i].rectTransform.sizeDelta.y);
        }

		// A locked item shows unlockAbleFlags when it can be unlocked and limitUnlockAbleFlags
		// when it cannot; an unlocked item shows neither.
		UnlockTypePanel.ToggleOjectActive (unlockAbleFlags, !_data.isunlock && _data.isunlockable);
		UnlockTypePanel.ToggleOjectActive (limitUnlockAbleFlags, !_data.isunlock && !_data.isunlockable);
	}

	public void SetLock (bool isLock = true)
	{
		lockObj.SetActive (isLock);
	}

	public void OnClick ()
	{
		if (_data.isunlock) {
			WatchAdToUnlockItem.CloseInfo ();
		} else {
			WatchAdToUnlockItem.AddInfo (gameObject, unlockMessage, _data.unLockItem.coin.ToString (), "BuyYes", "WatchBuyOk");
			garage.ShowItemLockButton (type, _data);
		}
		ChangeData ();
	}

	void ChangeData ()
	{
		NotificationCenter.DefaultCenter.PostNotification (this, changeMessage);
	}

	void WatchBuyOk ()
	{
		AnalyticsEvent.LogUnlockItemSuccessEvent (type.ToString (), "ByWatch Ad");
		UnlockItemSuccess ();
		MasterAudio.PlaySound ("Buy"); 
	}

	void BuyYes ()
	{
		// Coins are charged only when there is enough money; otherwise a not-enough-money message
		// is shown that names GoShop.
		if (Main.CheckEnoughtMoney (_data.unLockItem)) {
			AnalyticsEvent.LogUnlockItemSuccessEvent (type.ToString (), "ByCoins");
			Main.PayMoeny (_data.unLockItem);
			UnlockItemSuccess ();
		} else {
			InfoWindowsCtrl.AddInfo (gameObject, InfoWindowsCtrl.notenoughMoney, "GoShop", false);
		}
	}

	public void UnlockItemSuccess ()
	{
		_data.isunlock = true;
		garage.ItemUnLockSuccess (type, _data);
		SetLock (false);
		ChangeData ();
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalCustomCount, 1);
        MissionSystem.SaveAndCheckNewAchivenemt();
    }

	void GoShop ()
	{
		wSingleton<WidgetManager>.Instance.Push (WidgetName.ShopPanle, true, true, false);
	}

	public void OnClick_Jump ()
	{
		// Moves back by centerNumber so the clicked cell lands in the centre, wrapping negatives:
		// with dataIndex 1, centerNumber 2 and 9 cells, the target is 8.
		int targetIndex = dataIndex - parentEnhancedScroller.centerNumber;
		if (targetIndex < 0) {
			targetIndex = dataIndex - parentEnhancedScroller.centerNumber + parentEnhancedScroller.NumberOfCells;
		}
		clickedNumber = number;
		parentEnhancedScroller.JumpToDataIndex (targetIndex, 0f, 0f, true, EnhancedScroller.TweenType.linear, 0.2f, JumpOver);
	}

	public void JumpOver(){
		if (type == ItemType.paint) {
			garage.PaintDragEnd (clickedNumber);
		} else if (type == ItemType.wheel) {
			garage.WheelDragEnd (clickedNumber);
		} else if (type == ItemType.engine) {
			garage.EngineDragEnd (clickedNumber);
		}
	}
}
