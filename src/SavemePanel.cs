/*
 * Offers a timed second chance that the player can pay for by coin or rewarded ad through
 * UnlockTypePanel. Show stores the success and cancel callbacks. If a payment is possible or
 * alwayShowSavemePanel is set, it activates the panel and starts a countdown of duration seconds;
 * otherwise it invokes cancel at once. Update cancels half a second after the countdown stops, and
 * SuccessSaveme sets isFinish so that a pending cancel does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
using System;
using DG.Tweening;

public class SavemePanel : MonoBehaviour
{
	public bool alwayShowSavemePanel;
	public UnlockTypePanel unlockTypePanel;
	Action successAction;
	Action cancelAction;
	public SecondClock secondClock;
	public bool detectFlag;
	public bool isFinish;
	public float duration = 5f;
	public GameDataEditor.GDEUnlockTypeDataKeys priceTypes = GameDataEditor.GDEUnlockTypeDataKeys.CoinAndWatchAd;
	public string analyticsKeyWord = string.Empty;
	public float clockDelayInClick = 1f;

	//INPUT
	void Start(){
		unlockTypePanel.UpdateCoinPriceText ();
		unlockTypePanel.UpdateDollarPriceText ();
		unlockTypePanel.SetUnlockAnalyticsAction (analyticsKeyWord);
		// A watch-ad click pauses the countdown for clockDelayInClick seconds via DelayCounter.
		unlockTypePanel.watchAdClickAdditionAction = DelayCounter;
	}

	public void DelayCounter(){
		// Killing the earlier call first means repeated clicks restart the pause instead of
		// stacking.
		DOTween.Kill("DelayCounter",false);
		secondClock.enabled = false;
		DOVirtual.DelayedCall (clockDelayInClick, delegate {
			secondClock.enabled = true;
		}).SetId("DelayCounter");
	}

	public void ResetCounter(){
		DOTween.Kill("DelayCounter",false);
		secondClock.enabled = true;
	}

	//DETECT
	void Update()
	{
		if (detectFlag && !secondClock.inCounting) {
			CancelSaveWithDelay (0.5f);
		}
	}

	//Function
	public void Show(Action _successAction, Action _cancelAction)
	{
		// Kills a pending delayed cancel from an earlier showing, which would otherwise call the
		// newly stored cancelAction.
		DOTween.Kill("DelayCancel",false);
		detectFlag = false;
		isFinish = false;
		successAction = _successAction;
		cancelAction = _cancelAction;
		// Shown when forced, when watching an ad is an allowed price type and a reward ad is
		// ready, or when coin is allowed and the player has enough coins for the item.
		if (alwayShowSavemePanel || (UnlockTypePanel.UnlockTypeAvailable(priceTypes.ToString(),GameDataEditor.GDEUnlockTypeDataKeys.WatchAd) && ZallalinSDK.Instance ().IsRewardAdReady ()) || (UnlockTypePanel.UnlockTypeAvailable(priceTypes.ToString(),GameDataEditor.GDEUnlockTypeDataKeys.Coin) && Main.CheckEnoughtMoney (unlockTypePanel.unLockItem.coin))) {
			unlockTypePanel.SetUnlockSuccessCallback (SuccessSaveme);
			detectFlag = true;
		}
		if (detectFlag) {
			gameObject.SetActive (true);
			secondClock.StartClocks (duration, false);
			ResetCounter ();
			AnalyticsEvent.CheckLogEvent (!string.IsNullOrEmpty (analyticsKeyWord), delegate {
				AnalyticsEvent.LogItemShowEvent (analyticsKeyWord);
			});
		} else {
			UnlockTypePanel.InvokeAction(cancelAction);
		}
	}

	public void CancelSaveme()
	{
		CancelSaveWithDelay (0);
	}

	void CancelSaveWithDelay(float delayTime){
		// Clearing detectFlag first keeps Update from triggering the cancel again.
		detectFlag = false;
		if (secondClock.inCounting) {
			secondClock.StopClocks ();
		}

		gameObject.SetActive (false);
		if (delayTime <= 0) {
			DelayCancelAction ();
		} else {
			DOVirtual.DelayedCall (delayTime, delegate {
				DelayCancelAction ();
			}).SetId("DelayCancel");
		}
	}

	public void DelayCancelAction(){
		if (!isFinish) {
			Debug.Log ("Invoke cancelAction " + Time.time);
			UnlockTypePanel.InvokeAction(cancelAction);
		}
	}

	public void SuccessSaveme()
	{
		isFinish = true;
		detectFlag = false;
		// Exceptions from stopping the clock or hiding the panel are swallowed so that
		// successAction still runs.
		try{
		secondClock.StopClocks ();
		gameObject.SetActive(false);}
		catch(Exception){
		}
		Debug.Log ("Invoke successAction " + Time.time);
		UnlockTypePanel.InvokeAction(successAction);
	}
}
