/*
 * Follows the same purchase flow as SpecialOffer. ClickBuy logs a click and bills key through the
 * SDK with this component passed along. BuySucceeded logs success, credits AddCoin, switches off
 * both ad types when removeAd is set, and hides SpecialPanel.
 */
using UnityEngine;
using milaTor.Widget;

public class SpecialOfferButton : ZallalinComponent
{
    public string key;
    public int AddCoin;
    public bool removeAd;

    public void ClickBuy()
    {
        AnalyticsEvent.LogItemClickEvent("Special Offer Purchase");
        ZallalinSDK.Instance().BillItem(this, key);
    }

    public override void BuySucceeded()
    {
        AnalyticsEvent.LogItemSuccessEvent("Special Offer Purchase");
        Main.EarnMoney(AddCoin, false);
        Debug.Log("BuyOK");
        if (removeAd)
        {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
        }
        milaTor.Widget.UITween.HideTween("SpecialPanel", true);
    }
}
