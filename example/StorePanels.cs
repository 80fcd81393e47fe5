using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

/// <summary>
/// The store: the coin shop and the gift panel WidgetManager loads by WidgetName (Resources path = the
/// member name), and the store pieces of the garage (special offer, gift button, ad buttons).
/// </summary>
public static partial class Scenes
{
	static partial void RegisterStore()
	{
		EngineHost.RegisterPrefab(WidgetName.ShopPanle.ToString(), StoreBuild.Shop);
		EngineHost.RegisterPrefab(WidgetName.FirstPuechasePanel.ToString(), StoreBuild.GiftPanel);
	}

	/// <summary>
	/// The store pieces a scene holds; its builder calls this (the garage holds them all, other scenes none).
	/// </summary>
	public static void AddStoreObjects(string scene)
	{
		if (scene == "Garage") StoreBuild.GaragePieces();
	}
}

static class StoreBuild
{
	internal static GameObject Shop()
	{
		Shop shop = Scenes.Make<Shop>("ShopPanle");
		// the pack template Shop clones once per shop pack (icon, coin and price texts are filled in)
		BuyCashButton pack = Scenes.Make<BuyCashButton>("cashPack", shop);
		pack.hotFlag = Label("hotFlag", pack, "HOT");
		// a bought pack removes the ads, as a dollar unlock does (the data holds no flag per pack)
		pack.removeAd = true;
		shop.cashPackPrefab = pack;
		return shop.gameObject;
	}

	internal static GameObject GiftPanel()
	{
		FirstPurchaseControl control = Scenes.Make<FirstPurchaseControl>("FirstPuechasePanel");
		FirstPurchaseFill fill = control.gameObject.AddComponent<FirstPurchaseFill>();
		control.purchaseFill = fill;
		// the gifts are the pager's pages: its children, side by side
		control.selectType1 = Scenes.Make<SelectType1>("pages", control);
		fill.itemParent = control.selectType1.transform;
		// the gift template sits under the pages, so the fill hides it
		fill.itemPrefab = Scenes.Make<FirstPurchaseItem>("gift", control.selectType1);
		control.leftButton = Scenes.Make<Button>("left", control);
		control.rightButton = Scenes.Make<Button>("right", control);
		return control.gameObject;
	}

	internal static void GaragePieces()
	{
		Canvas canvas = Object.FindObjectOfType<Canvas>();
		// the offer button, shown in its window with the time left; tapped (OnShow) it slides in the offer panel
		SpecialOfferTime offerTime = Scenes.Make<SpecialOfferTime>("SpecialOfferButton", canvas);
		SpecialOffer offer = Scenes.Make<SpecialOffer>("SpecialPanel", canvas);
		Scenes.OutOfView(offer, "SpecialPanel");
		offerTime.remainTime2 = Scenes.Make<Text>("remainTime", offer);
		// the offer's product and what it grants (0 coins by default)
		offer.key = "special_offer";
		offer.AddCoin = 5000;

		// the gift button hides itself once no gift is left; the top bar's button opens the gift panel
		Label("Gift", Scenes.Make<FirstPurchaseCheckButton>("FirstPurchaseButton", canvas), "Gift");

		RewardWatchAdButton watch = Scenes.Make<RewardWatchAdButton>("RewardWatchAdButton", canvas);
		watch.adStateAvailableText = Label("adStateAvailableText", watch, "Watch an ad").GetComponent<Text>();
		watch.adStateNoAvailableText = Label("adStateNoAvailableText", watch, "No ad available").GetComponent<Text>();
		Scenes.Make<NoAdAvailableButton>("NoAdAvailableButton", canvas);
		// RemoveAdButton greys the Image on its own object
		Scenes.Make<RemoveAdButton>("RemoveAdButton", canvas).gameObject.AddComponent<Image>();
	}

	/// <summary>A child object showing a fixed text while it is active (so `screen` shows the state).</summary>
	static GameObject Label(string name, Component parent, string text)
	{
		Text label = Scenes.Make<Text>(name, parent);
		label.text = text;
		return label.gameObject;
	}
}
