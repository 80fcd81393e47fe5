/*
 * A shop entry that shows a coin pack and buys it through ZallalinSDK. FillInfo binds the shop
 * data and fills the icon, coin and price texts. ClickBuy passes this component to BillItem, and
 * BuySucceeded credits the coins and lowers the item's stock through Main.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCashButton : ZallalinComponent {
	public GameDataEditor.GDEShopData _data;
	public bool removeAd;
	public Image icon;
	public Text coinText;
	public Text priceText;
	public GameObject hotFlag;

	void Start ()
	{	
	}

	public void ClickBuy()
	{
		// The SDK receives this component as well as the purchase id, so it can call the
		// BuySucceeded override back.
		ZallalinSDK.Instance().BillItem( this, _data.unLockItem.purchaseId);
	}
	
	public override void BuySucceeded(){
		Main.EarnMoney(_data.unLockItem.coin);
		Main.SellUnlockItems(_data.unLockItem);

		// Packs flagged removeAd also turn off interstitial and banner ads after the coins are
		// credited.
		if(removeAd){
			ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
			ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
		}
	}

	public void FillInfo(GameDataEditor.GDEShopData target){
		_data = target;
		FillInfo();
	}
	
	private void FillInfo(){
		name = _data.Key;		
		
		string spriteName = _data.icon;
		// An empty shop icon name falls back to the unlock item's firstPurchaseIcon, and either
		// name is loaded as a sprite from Resources.
		if(string.IsNullOrEmpty(spriteName)){
			spriteName = _data.unLockItem.firstPurchaseIcon;
		}

		icon.sprite = Resources.Load<Sprite>(spriteName);
		coinText.text = _data.unLockItem.coin.ToString();
		priceText.text = UnlockTypePanel.GetUsdPrice(_data.unLockItem.usd);
		if(hotFlag != null){
			hotFlag.SetActive(_data.hotFlag);
		}
	}
}
