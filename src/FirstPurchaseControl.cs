/*
 * Drives the first-purchase panel. Start builds the entries through FirstPurchaseFill and sets the
 * arrow buttons; each arrow steps selectType1 one page and then re-evaluates both arrows.
 * FistPurchase takes a bought entry and branches on its item type key to vehicle, cash pack, scene
 * or game mode. Each branch except cash finds the record whose unLockItem key matches, grants it
 * and logs analytics. The reward methods mark the record unlocked and post "FreashPage"; scene and
 * game mode rewards also post "PurchaseRewardEvent".
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using System;
using System.Collections.Generic;
using EnhancedUI;
using UnityEngine.UI;

public class FirstPurchaseControl : MonoBehaviour {
	public SelectType1 selectType1;
	public Button leftButton;
	public Button rightButton;
	public FirstPurchaseFill purchaseFill;

	// Use this for initialization
	void Start () {
        purchaseFill.CreateItems();
        FreshButtonState();
	}

	private void OnEnable(){
		AnalyticsEvent.LogItemShowMenuEvent("First Purchase");
        // Listeners are added on enable and removed on disable, so re-enabling the panel does not
        // stack duplicate handlers.
        leftButton.onClick.AddListener(OnLeft);
        rightButton.onClick.AddListener(OnRight);
    }

    private void OnDisable()
    {
        leftButton.onClick.RemoveListener(OnLeft);
        rightButton.onClick.RemoveListener(OnRight);
    }

    public void FistPurchase(FirstPurchaseItem evt)
    {
        GDEUnLockItemData data = evt.item;
		if (data.itemType.Key == GDEItemTypeDataKeys.Vehicle.ToString ()) {
			Garage garage = FindObjectOfType<Garage> ();
			// Prefers the car list held by a Garage in the scene and falls back to all car data
			// when there is no Garage.
			List<GDECarData> listData = null;
			if (garage != null) {
				listData = garage.cars;
			}else{
                listData = GDEDataExtensions.GetDataList<GDECarData>();
			}
			// Only the first car whose unLockItem key equals the bought item's key is rewarded; if
			// nothing matches, no reward is given and nothing is logged.
			for (int i = 0; i < listData.Count; i++) {
				if (listData [i].unLockItem.Key == data.Key) {
					CarReward (listData [i]);
					AnalyticsEvent.LogItemSuccessEvent ("First Purchase Vehicle Index " + i.ToString ());
					break;
				}
			}
		} else if (data.itemType.Key == GDEItemTypeDataKeys.CashPack.ToString ()) {
			CashReward (data.coin);
			AnalyticsEvent.LogItemSuccessEvent ("First Purchase Coin Package " + data.coin);
		} else if (data.itemType.Key == GDEItemTypeDataKeys.Scene.ToString ()) {
            List<GDESceneData> listData = GDEDataExtensions.GetDataList<GDESceneData>();
			for (int i = 0; i < listData.Count; i++) {
				if (listData [i].unLockItem.Key == data.Key) {
					MapReward (listData [i]);
					AnalyticsEvent.LogItemSuccessEvent ("First Purchase Map Index " + i.ToString ());
					break;
				}
			}
		} else if (data.itemType.Key == GDEItemTypeDataKeys.GameMode.ToString ()) {
			var listData = GDEDataExtensions.GetDataList<GDEGameModeData>();
			for (int i = 0; i < listData.Count; i++) {
				if (listData [i].unLockItem.Key == data.Key) {
					GameModeReward (listData [i]);
					AnalyticsEvent.LogItemSuccessEvent ("First Purchase Game Index " + i.ToString ());
					break;
				}
			}
		}


    }

    public void CashReward(int number)
    {
        Main.EarnMoney(number);
    }

    /// <summary>
    /// Unlocks the car in the garage list when its key is found, then separately unlocks the record
    /// found by TryGetCustom; when both succeed, FreashPage is posted twice.
    /// </summary>
    public void CarReward(string carkey)
    {
        Garage garage = FindObjectOfType<Garage>();
        if (garage != null)
        {
            int carIndex = GDEDataExtensions.GetElementIndex(garage.cars, carkey);
            if (carIndex!=-1)
            {
                garage.cars[carIndex].isunlock = true;
                NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
            }
        }
        GDECarData dataCar;
        GDEDataExtensions.TryGetCustom(carkey, out dataCar);
        CarReward(dataCar);
    }


    void CarReward(GDECarData cardata)
    {
        // The record is skipped when null or empty, but the notification is still posted.
        if (!cardata.IsNullOrEmpty()) cardata.isunlock = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
    }

	public void MapReward(string mapKey)
	{
        GDESceneData dataScene;
        GDEDataExtensions.TryGetCustom(mapKey, out dataScene);
        MapReward(dataScene);
    }
    public void MapReward(GDESceneData sceneData)
    {
        if (!sceneData.IsNullOrEmpty()) sceneData.isunlock = true;
        NotificationCenter.DefaultCenter.PostNotification (this, "FreashPage");
		NotificationCenter.DefaultCenter.PostNotification (this, "PurchaseRewardEvent");
    }

	public void GameModeReward(string gameKey){
		GDEGameModeData gameModeData;
		GDEDataExtensions.TryGetCustom (gameKey, out gameModeData);
		GameModeReward(gameModeData);
    }

	public void GameModeReward(GDEGameModeData gameModeData){
        // The notifications below run whether or not the record was found.
        if(!gameModeData.IsNullOrEmpty())	gameModeData.isunlock = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
		NotificationCenter.DefaultCenter.PostNotification (this, "PurchaseRewardEvent");
    }

    public void OnLeft()
    {
        selectType1.PageStep(-1);
        FreshButtonState();
    }

    public void OnRight()
    {
        selectType1.PageStep(1);
        FreshButtonState();
    }

    /// <summary>
    /// Each arrow is interactable only while selectType1 allows a step that way; this runs at Start
    /// and after every step.
    /// </summary>
    public void FreshButtonState()
    {
        leftButton.interactable = selectType1.IsPrePageActionAble;
        rightButton.interactable = selectType1.IsNextPageActionAble;
    }
}
