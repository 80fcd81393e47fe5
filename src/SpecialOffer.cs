/*
 * Special-offer purchase component. ClickBuy logs an analytics click and asks the SDK to bill the
 * product under key, passing this component along. BuySucceeded logs success and credits AddCoin
 * coins. When removeAd is set it also turns off interstitial and banner ads, and it finally hides
 * SpecialPanel.
 */
using UnityEngine;
using milaTor.Widget;

public class SpecialOffer : ZallalinComponent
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
        Main.EarnMoney(AddCoin,false);
        Debug.Log("BuyOK");
        if(removeAd)
        {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
        }

        milaTor.Widget.UITween.HideTween("SpecialPanel", true);
    }
}
