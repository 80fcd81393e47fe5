/*
 * Opens the shop when the interstitial-ad flag is set, and greys the button out at start when the
 * flag is not set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RemoveAdButton : MonoBehaviour, IPointerUpHandler {

	// Use this for initialization
    void Start()
    {
        if (!ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f,0.5f,0.5f,1);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            
			wSingleton<milaTor.Widget.WidgetManager>.Instance.Push(milaTor.Widget.WidgetName.ShopPanle, true);
            // In scenes whose name contains "ingame", the shop slides in with a tween; in other
            // scenes the "SetAllUnchoosed" notification is posted instead.
            if (Application.loadedLevelName.Contains("ingame")) 
            {
                milaTor.Widget.UITween.ShowTween("Shopmove", true);
            }
            else
            {
                NotificationCenter.DefaultCenter.PostNotification(this, "SetAllUnchoosed");
            }
        }

        // Logged on every release, whether or not the shop opened.
        GoogleAnalyticsV4.instance.LogEvent(">>Scene:" + Application.loadedLevelName + ">>RemoveAds", Application.loadedLevelName, " Count:", 0);
    }
}
