using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// One gift of the first-purchase panel. Its button bills the item through the store; on success
/// the panel grants the reward, the item's stock (and its firstPurchaseUnlock chain) is sold, and
/// the first-purchase buttons check whether the offer is still open.
/// </summary>
public class FirstPurchaseItem : ZallalinComponent
{
	public GDEUnLockItemData item;
	public Image icon;
	public Text infoText;
	public Text priceText;
	private FirstPurchaseControl control;

	public void FillInfo (GDEUnLockItemData target)
	{
		item = target;
		// Named by the item's key, as the shop's pack buttons are.
		name = item.Key;
		icon.sprite = Resources.Load<Sprite> (item.firstPurchaseIcon);
		infoText.text = item.info;
		priceText.text = UnlockTypePanel.GetUsdPrice (item.usd);
	}

	public void ClickBuy ()
	{
		// The record is read afresh: another purchase may have sold this gift (a pack sells its linked gift).
		item = item.Key.TryGetCustom<GDEUnLockItemData> ();
		// A sold-out gift is not billed again.
		if (!Main.CheckUnlockItemsAvailable (item)) {
			return;
		}
		// Kept now: the answer comes later, when the panel may be hidden.
		control = GetComponentInParent<FirstPurchaseControl> ();
		ZallalinSDK.Instance ().BillItem (this, item.purchaseId);
	}

	public override void BuySucceeded ()
	{
		if (control == null) {
			control = FindObjectOfType<FirstPurchaseControl> ();
		}
		if (control != null) {
			control.FistPurchase (this);
		}
		Main.SellUnlockItems (item);
		FirstPurchaseCheckButton.CheckAllButtonState ();
	}
}
