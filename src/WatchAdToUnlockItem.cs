/*
 * A popup offering to unlock something by paying or by watching a reward ad, which reports the
 * choice by sending a method name to a target object. AddInfo finds the one instance, shows it,
 * resets its placement and stores the texts, the target and both method names; OnBuy or a
 * completed reward ad sends the matching name to the target and closes the popup. Showing and
 * hiding go through UITween under the WatchAdToUnlockItem name, instantly or animated depending on
 * withoutTween.
 */
using UnityEngine;
using milaTor.Widget;
using UnityEngine.UI;

public class WatchAdToUnlockItem : ZallalinComponent {
    /// <summary>
    /// Cached on first use by FindObjectOfType; if nothing is found it stays null and the next call
    /// searches again.
    /// </summary>
    static WatchAdToUnlockItem sington;

    public Text info;
    public Transform body;

    public GameObject messTarget;

    public string buyFunction;
    public string watchadFunction;

    public Text itembuyText;

    public Image buttonimage;
    public Sprite noad;
    public Sprite havead;

    public bool withoutTween;

    public void OnBuy() {
        messTarget.SendMessage(buyFunction);
        Close();
    }

    void Update()
    {
        // Swaps the ad button's sprite every frame to show whether a reward ad is ready.
        if (ZallalinSDK.Instance().IsRewardAdReady())
            buttonimage.sprite = havead;
        else
            buttonimage.sprite = noad;
    }

    public void OnWatchAd() {
        // An empty watchadFunction makes the ad button do nothing, not even the no-ad dialog.
        if (watchadFunction != string.Empty) {
            if (ZallalinSDK.Instance().IsRewardAdReady())
            {
                ZallalinSDK.Instance().WatchRewardAd(this);
            }
            else {
                showNoAdDialog();
            }
        }
    }

    public void showNoAdDialog()
    {
        InfoWindowsCtrl.AddInfo(gameObject, InfoWindowsCtrl.notAdCheckinternet, "", true);
    }

    public override void OnRewardAdCompleted() {
        // Sends watchadFunction, not buyFunction, to the target after the reward ad completes,
        // then closes.
        messTarget.SendMessage(watchadFunction);
        Close();
    }

    public void Close() {
        if (withoutTween) {
            UITween.SetTweenHide("WatchAdToUnlockItem");
        } else {
            UITween.HideTween("WatchAdToUnlockItem", true);
        }
    }

    public static void CloseInfo() {
        if (sington == null) {
            sington = FindObjectOfType<WatchAdToUnlockItem>();
        }
        if (sington != null) {
            sington.Close();
        } else {
            // With no instance found, the popup is still hidden by its tween name.
            UITween.SetTweenHide("WatchAdToUnlockItem");
        }
    }

    public static void AddInfo(GameObject target, string info, string itemtext = "", string buyFunction = "", string watchadFunction = "") {
        if (sington == null) {
            sington = FindObjectOfType<WatchAdToUnlockItem>();
        }


        if (sington != null) {

            if (sington.withoutTween) {
                UITween.SetTweenTarget("WatchAdToUnlockItem");
            } else {
                UITween.ShowTween("WatchAdToUnlockItem", true);
            }
            // Scale and position are reset so the popup opens at full size and centred on its
            // anchors, whatever state it was left in.
            sington.transform.localScale = Vector3.one;
            sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            sington.info.text = info;
            sington.itembuyText.text = itemtext;
            sington.messTarget = target;
            sington.buyFunction = buyFunction;
            sington.watchadFunction = watchadFunction;

        } else {
            Debug.LogError("Cann't find target object");
        }
    }

}
