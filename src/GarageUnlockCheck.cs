/*
 * Shows or hides garage badges that tell the player something for the current car, or another car,
 * can be unlocked or upgraded now. Update counts freshLeftTime down and, when it runs out, calls
 * FreshUnlockStateCheck, which resets the timer, reads the user data, the garage's current car and
 * the coin count, and sets each badge. The static checks go from list to item to unlock entry:
 * CheckUnlockAvailable needs a locked item with an unlock entry, then a coin unlock the player can
 * afford or an ad unlock with a reward ad ready. The refresh can also be reached through
 * NotificationCenter under the method's name.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class GarageUnlockCheck : MonoBehaviour {
    public Garage targetGarage;

    public bool checkItemWatchAdUnlock;
    public bool checkCarWatchAdUnlock = true;
    public float freshInterval = 0.2f;
    public float freshLeftTime;

    public GameObject paintUnlockAvailable;
    public GameObject tyreUnlockAvailable;
    public GameObject engineUnlockAvailable;
    public GameObject upgradeAvailable;
    public GameObject buyCarAvailable;

    public GDEUserData userData;
    public GDECarData preCarData;
    /// <summary>
    /// Stays -1 until the first refresh copies userData.money here.
    /// </summary>
    public int preCoinCount = -1;

    void Start() {
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshUnlockStateCheck");
    }

    void Update() {
        // freshLeftTime starts at 0, so the first Update drops it below zero and refreshes at
        // once; then it refreshes about every freshInterval seconds, 0.2 by default.
        if (freshLeftTime >= 0) {
            freshLeftTime -= Time.deltaTime;
            if (freshLeftTime <= 0) {
                FreshUnlockStateCheck();
            }
        }
    }

    public void FreshUnlockStateCheck() {
        freshLeftTime = freshInterval;
        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;

        // Item badges need a qualifying item in the list and also the current car itself unlocked;
        // the buy-car badge checks every car in the garage instead.
        UnlockTypePanel.ToggleOjectActive(paintUnlockAvailable, CheckItemUnlock(preCarData.paint_list, preCoinCount, checkItemWatchAdUnlock) && preCarData.isunlock);
        UnlockTypePanel.ToggleOjectActive(tyreUnlockAvailable, CheckItemUnlock(preCarData.wheel_list, preCoinCount, checkItemWatchAdUnlock) && preCarData.isunlock);
        UnlockTypePanel.ToggleOjectActive(engineUnlockAvailable, CheckItemUnlock(preCarData.engine_list, preCoinCount, checkItemWatchAdUnlock) && preCarData.isunlock);
        UnlockTypePanel.ToggleOjectActive(upgradeAvailable, CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlock);
        UnlockTypePanel.ToggleOjectActive(buyCarAvailable, CheckBuyCar(targetGarage.cars, preCoinCount, checkCarWatchAdUnlock));
    }

    public static bool CheckUpgrade(GDECarData targetCar,int coinCount) {
        bool result = false;
        // Upgrade is offered only below maxLevel, e.g. nowLevel 3 of 5, and then if upgradeItem
        // passes the coin check or the ad check; the ad check here runs whatever
        // checkItemWatchAdUnlock says.
        if (targetCar.nowLevel < targetCar.maxLevel) {
            if (CheckCoinAvailable<GDEUnLockItemData>(targetCar.upgradeItem, coinCount) ||
                CheckWatchAdAvailable<GDEUnLockItemData>(targetCar.upgradeItem)) {
                result = true;
            }
        }
        
        return result;
    }

    public static bool CheckBuyCar(List<GDECarData> carList, int coinCount, bool checkWatchAdUnlock) {
        bool result = false;
        // The loop does not stop early; the result is true if any car passes, and false for an
        // empty list.
        for (int i = 0; i < carList.Count; i++) {
            if (CheckUnlockAvailable(carList[i], coinCount, checkWatchAdUnlock)) {
                result = true;
            }
        }
        return result;
    }

    static bool CheckItemUnlock(List<GDEItemData> itemList, int coinCount, bool checkWatchAdUnlock) {
        bool result = false;
        for (int i = 0; i < itemList.Count; i++) {
            // Items not marked unlockable are skipped even when they are locked and affordable.
            if (!itemList[i].isunlockable)
                continue;
            if (CheckUnlockAvailable(itemList[i], coinCount, checkWatchAdUnlock)) {
                result = true;
            }
        }
        return result;
    }

    public static bool CheckUnlockAvailable<T>(T item, int coinCount, bool checkWatchAdUnlock) where T : IGDEPropertyIsunlock, IGDEPropertyUnLockItem {
        // && binds tighter than ||, so this is (checkWatchAdUnlock and ad check) or coin check;
        // affordability counts even when ad checks are off.
        return (checkWatchAdUnlock && CheckWatchAdUnlockAvailable(item) || CheckCoinUnlockAvailable(item, coinCount));
    }

    public static bool CheckCoinUnlockAvailable<T>(T item, int coinCount) where T : IGDEPropertyIsunlock, IGDEPropertyUnLockItem {
        bool result = false;
        // Items already unlocked, or without an unLockItem, never count.
        if (!item.isunlock && item.unLockItem != null) {
            if (CheckCoinAvailable(item.unLockItem, coinCount)) {
                result = true;
            }
        }
        return result;
    }

    public static bool CheckWatchAdUnlockAvailable<T>(T item) where T : IGDEPropertyIsunlock, IGDEPropertyUnLockItem {
        bool result = false;
        if (!item.isunlock && item.unLockItem != null) {
            if (CheckWatchAdAvailable(item.unLockItem)) {
                result = true;
            }
        }
        return result;
    }

    static bool CheckCoinAvailable<T>(T unLockItem, int coinCount) where T : IGDEPropertyUnlockType, IGDEPropertyCoin {
        // Passes when the unlock type allows coins and the price does not exceed the coins held:
        // price 500 passes with 500 coins and fails with 499.
        return UnlockTypePanel.CoinUnlockAvailable(unLockItem.unlockType) && !(unLockItem.coin > coinCount);
    }

    static bool CheckWatchAdAvailable<T>(T unLockItem) where T : IGDEPropertyUnlockType {
        // Also needs a reward ad loaded right now, so the result can change between refreshes with
        // no change to the game data.
        return UnlockTypePanel.WatchUnlockAvailable(unLockItem.unlockType) &&
                ZallalinSDK.Instance().IsRewardAdReady();
    }

}
