/*
 * Shows whether a rewarded ad is ready and routes clicks and ad completion to callbacks set by the
 * caller. Each frame, Update polls the SDK's readiness into adStateFlag. It calls SetAdState only
 * when that value differs from preAdStateFalg, which SetAdState then updates, so the texts and
 * sprite are rewritten only when the state changes. OnClickWatchVideo chooses the available or
 * unavailable callbacks from the last polled flag, and OnRewardAdCompleted logs success and runs
 * the finish callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class RewardWatchAdButton : ZallalinComponent
{
    public bool adStateFlag = false;

    public string analyticsKeyWord = string.Empty;
    public bool sendAnalyticsEvnet = true;

    public Text adStateAvailableText;

    public Text adStateNoAvailableText;

    public Image adStateImage;

    public Sprite availableSprite;
    public Sprite noAvailableSprite;
    public bool preAdStateFalg = true;
    public bool setNativeSize = true;

    public Action availableAction;
    public Action noAvailableAction;
    public Action finishWatchAdAction;

    public Action<RewardWatchAdButton> availableActionButton;
    public Action<RewardWatchAdButton> noAvailableActionButton;
    public Action<RewardWatchAdButton> finishWatchAdActionButton;

    public bool showNoVailableAdDialog = true;

    /// <summary>
    /// Runs before any poll, so with adStateFlag still false it draws the unavailable state and
    /// sets preAdStateFalg to false; the first Update repaints only if the SDK reports ready.
    /// </summary>
    private void Awake()
    {
        SetAdState();
    }

    void Update()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardAdReady();
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if (adStateNoAvailableText != null)
        {
            adStateNoAvailableText.gameObject.SetActive(!adStateFlag);
        }

        if (adStateAvailableText != null)
        {
            adStateAvailableText.gameObject.SetActive(adStateFlag);
        }

        if (adStateImage != null)
        {
            adStateImage.sprite = adStateFlag ? availableSprite : noAvailableSprite;
            if (setNativeSize)
            {
                adStateImage.SetNativeSize();
            }
        }
        // Recording the shown state here is what stops Update from repainting on every frame.
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {
        Debug.Log("OnClickWatchVideo=============>adStateFlag: " + adStateFlag);
        // Uses the value stored by the most recent Update, not a fresh SDK query.
        if (adStateFlag)
        {

            AnalyticsEvent.CheckLogEvent(sendAnalyticsEvnet, () =>
            {
                AnalyticsEvent.LogItemClickEvent("Watch Ad", analyticsKeyWord);
            });


            // The parameterless callback runs before the one that receives this button, and either
            // may be null.
            if (availableAction != null)
            {
                availableAction();
            }
            if (availableActionButton != null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            if (noAvailableAction != null)
            {
                noAvailableAction();
            }
            if (noAvailableActionButton != null)
            {
                noAvailableActionButton(this);
            }

            // This flag is read only after both unavailable callbacks have run, so a callback that
            // clears it skips the info window.
            if (showNoVailableAdDialog)
            {
                OnClickNoAvailableVideo();
            }
        }
    }

    public void OnClickNoAvailableVideo()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notAdCheckinternet);
    }

    public override void OnRewardAdCompleted()
    {
        // Success is logged before the finish callbacks run, under the same keyword as the click
        // event.
        AnalyticsEvent.CheckLogEvent(sendAnalyticsEvnet, () =>
            {
                AnalyticsEvent.LogItemSuccessEvent("Watch Ad", analyticsKeyWord);
            });

        if (finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
        if (finishWatchAdActionButton != null)
        {
            finishWatchAdActionButton(this);
        }
    }
}
