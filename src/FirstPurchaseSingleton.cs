using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Tells whether the first-purchase gift offer is still open: some item of the gift list (an
/// unlock item with firstPurchaseListOrder 0 or more, as FirstPurchaseFill lists them) is not
/// sold out.
/// </summary>
public class FirstPurchaseSingleton
{
	private static FirstPurchaseSingleton _instance;

	public static FirstPurchaseSingleton instance {
		get {
			if (_instance == null) {
				_instance = new FirstPurchaseSingleton ();
			}
			return _instance;
		}
	}

	public bool CheckButtonState ()
	{
		List<GDEUnLockItemData> items = GDEDataExtensions.GetDataList<GDEUnLockItemData> ();
		for (int i = 0; i < items.Count; i++) {
			if (items [i].firstPurchaseListOrder >= 0 && Main.CheckUnlockItemsAvailable (items [i])) {
				return true;
			}
		}
		return false;
	}
}
