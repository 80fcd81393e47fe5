/*
 * Holds the price, stock and store details of one unlockable thing, and writes each change into
 * GDEDataManager's saved values. Eight fields are plain numbers and strings. unlockType and
 * itemType are other records, named by key in the definition and turned into records when loaded.
 * Setters save only changed values, under the record key, an underscore and the field name;
 * LoadFromSavedData reads the same keys. Resetting restores definition values and cascades into
 * both nested records, so a full reset also resets their own fields.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
namespace GameDataEditor
{
// GDEUnLockItemData
/// <summary>
/// Price and stock of one unlockable thing (sheet UnLockItem): coins, or a store product with its
/// USD price, and how it may be unlocked. goodCount -1 is unlimited stock, 0 sold out;
/// firstPurchaseListOrder below 0 keeps it out of the first purchase list.
/// </summary>
[System.Serializable]
public class GDEUnLockItemData : IGDEData, IGDEPropertyCoin, IGDEPropertyFirstPurchaseIcon, IGDEPropertyFirstPurchaseListOrder, IGDEPropertyFirstPurchaseUnlock, IGDEPropertyGoodCount, IGDEPropertyInfo, IGDEPropertyItemType, IGDEPropertyPurchaseId, IGDEPropertyUnlockType, IGDEPropertyUsd
{
	public GDEUnLockItemData() // Default Constructor
	{
		_key = string.Empty;
	}
	public GDEUnLockItemData(string key) // Constructor for specific key
	{
		_key = key;
	}
	#region Variable Names
	/// <summary>
	/// Each name is both the definition column read by LoadFromDict and the suffix of the saved
	/// key: a record keyed "carA" keeps its stock under "carA_goodCount".
	/// </summary>
	private static string coinKey = "coin";
	private static string goodCountKey = "goodCount";
	private static string firstPurchaseListOrderKey = "firstPurchaseListOrder";
	private static string usdKey = "usd";
	private static string purchaseIdKey = "purchaseId";
	private static string firstPurchaseUnlockKey = "firstPurchaseUnlock";
	private static string firstPurchaseIconKey = "firstPurchaseIcon";
	private static string infoKey = "info";
	private static string unlockTypeKey = "unlockType";
	private static string itemTypeKey = "itemType";
	#endregion
	
	#region Data Variables
	[SerializeField]
	private int _coin;
	[SerializeField]
	private int _goodCount;
	[SerializeField]
	private int _firstPurchaseListOrder;
	/// <summary>
	/// Kept as text; UnlockTypePanel.GetUsdPrice turns it into the label that FirstPurchaseItem
	/// shows.
	/// </summary>
	[SerializeField]
	private string _usd;
	/// <summary>
	/// The store product id that FirstPurchaseItem.ClickBuy bills.
	/// </summary>
	[SerializeField]
	private string _purchaseId;
	/// <summary>
	/// Kept as a raw key string, not turned into a record the way unlockType and itemType are.
	/// </summary>
	[SerializeField]
	private string _firstPurchaseUnlock;
	/// <summary>
	/// A Resources path that FirstPurchaseItem loads as the gift's sprite.
	/// </summary>
	[SerializeField]
	private string _firstPurchaseIcon;
	[SerializeField]
	private string _info;
	[SerializeField]
	private GDEUnlockTypeData _unlockType;
	[SerializeField]
	private GDEItemTypeData _itemType;
	#endregion
	
	#region Properties
	public int coin
	{
		get { return _coin; }
		set
		{ 
			if(_coin != value)
			{ 
				_coin = value; 
				GDEDataManager.SetInt(_key+"_"+coinKey, _coin);
			}
		}
	}
	public int goodCount
	{
		get { return _goodCount; }
		set
		{ 
			if(_goodCount != value)
			{ 
				_goodCount = value; 
				// Stock changes are saved under the key that LoadFromSavedData reads, so a record
				// loaded afterwards gets the changed count rather than the definition's.
				GDEDataManager.SetInt(_key+"_"+goodCountKey, _goodCount);
			}
		}
	}
	public int firstPurchaseListOrder
	{
		get { return _firstPurchaseListOrder; }
		set
		{ 
			if(_firstPurchaseListOrder != value)
			{ 
				_firstPurchaseListOrder = value; 
				GDEDataManager.SetInt(_key+"_"+firstPurchaseListOrderKey, _firstPurchaseListOrder);
			}
		}
	}
	public string usd
	{
		get { return _usd; }
		set
		{ 
			if(_usd != value)
			{ 
				_usd = value; 
				GDEDataManager.SetString(_key+"_"+usdKey, _usd);
			}
		}
	}
	public string purchaseId
	{
		get { return _purchaseId; }
		set
		{ 
			if(_purchaseId != value)
			{ 
				_purchaseId = value; 
				GDEDataManager.SetString(_key+"_"+purchaseIdKey, _purchaseId);
			}
		}
	}
	public string firstPurchaseUnlock
	{
		get { return _firstPurchaseUnlock; }
		set
		{ 
			if(_firstPurchaseUnlock != value)
			{ 
				_firstPurchaseUnlock = value; 
				GDEDataManager.SetString(_key+"_"+firstPurchaseUnlockKey, _firstPurchaseUnlock);
			}
		}
	}
	public string firstPurchaseIcon
	{
		get { return _firstPurchaseIcon; }
		set
		{ 
			if(_firstPurchaseIcon != value)
			{ 
				_firstPurchaseIcon = value; 
				GDEDataManager.SetString(_key+"_"+firstPurchaseIconKey, _firstPurchaseIcon);
			}
		}
	}
	public string info
	{
		get { return _info; }
		set
		{ 
			if(_info != value)
			{ 
				_info = value; 
				GDEDataManager.SetString(_key+"_"+infoKey, _info);
			}
		}
	}
	public GDEUnlockTypeData unlockType
	{
		get { return _unlockType; }
		set
		{ 
			if(_unlockType != value)
			{ 
				_unlockType = value; 
				// The nested record is saved with SetCustom under this record's key, not as a
				// plain value.
				GDEDataManager.SetCustom<GDEUnlockTypeData>(_key+"_"+unlockTypeKey, _unlockType);
			}
		}
	}
	public GDEItemTypeData itemType
	{
		get { return _itemType; }
		set
		{ 
			if(_itemType != value)
			{ 
				_itemType = value; 
				GDEDataManager.SetCustom<GDEItemTypeData>(_key+"_"+itemTypeKey, _itemType);
			}
		}
	}
	#endregion

	#region Load / Save
	/// <summary>
	/// Fields are filled from the definition dictionary first, then saved values override them.
	/// </summary>
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		_key = dataKey;
		if(dict == null)
		{
			// With no definition dictionary, the fields keep their present values and only saved
			// data is applied.
			LoadFromSavedData(dataKey);
			return;
		}
		dict.TryGetInt(coinKey, out _coin);
		dict.TryGetInt(goodCountKey, out _goodCount);
		dict.TryGetInt(firstPurchaseListOrderKey, out _firstPurchaseListOrder);
		dict.TryGetString(usdKey, out _usd);
		dict.TryGetString(purchaseIdKey, out _purchaseId);
		dict.TryGetString(firstPurchaseUnlockKey, out _firstPurchaseUnlock);
		dict.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
		dict.TryGetString(infoKey, out _info);
		string unlockTypeKeyFromFile;
		// The definition names the unlock type by key. TryGetCustom turns it into a record, or
		// null when no record has that key, before saved data may replace it.
		dict.TryGetString(unlockTypeKey, out unlockTypeKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnlockTypeData>(unlockTypeKeyFromFile, out _unlockType);
		string itemTypeKeyFromFile;
		dict.TryGetString(itemTypeKey, out itemTypeKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEItemTypeData>(itemTypeKeyFromFile, out _itemType);
		// Saved values are applied last, so any value written through a setter wins over the
		// sheet's.
		LoadFromSavedData(dataKey);
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		// Each read passes the field's present value, which after LoadFromDict is the
		// definition's, as the fallback for a key with nothing saved.
		_coin = GDEDataManager.GetInt(_key+"_"+coinKey, _coin);
		_goodCount = GDEDataManager.GetInt(_key+"_"+goodCountKey, _goodCount);
		_firstPurchaseListOrder = GDEDataManager.GetInt(_key+"_"+firstPurchaseListOrderKey, _firstPurchaseListOrder);
		_usd = GDEDataManager.GetString(_key+"_"+usdKey, _usd);
		_purchaseId = GDEDataManager.GetString(_key+"_"+purchaseIdKey, _purchaseId);
		_firstPurchaseUnlock = GDEDataManager.GetString(_key+"_"+firstPurchaseUnlockKey, _firstPurchaseUnlock);
		_firstPurchaseIcon = GDEDataManager.GetString(_key+"_"+firstPurchaseIconKey, _firstPurchaseIcon);
		_info = GDEDataManager.GetString(_key+"_"+infoKey, _info);
		// Nested records use GetCustom with the resolved record as fallback; the plain fields use
		// the typed getters.
		_unlockType = GDEDataManager.GetCustom<GDEUnlockTypeData>(_key+"_"+unlockTypeKey, _unlockType);
		_itemType = GDEDataManager.GetCustom<GDEItemTypeData>(_key+"_"+itemTypeKey, _itemType);
	}
	#endregion
	
	#region Reset
	public void Reset_coin()
	{
		// Only the coin field is reread from the definition after its saved value is dropped; the
		// rest of the record stays as loaded.
		GDEDataManager.ResetToDefault(_key, coinKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetInt(coinKey, out _coin);
	}
	public void Reset_goodCount()
	{
		GDEDataManager.ResetToDefault(_key, goodCountKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetInt(goodCountKey, out _goodCount);
	}
	public void Reset_firstPurchaseListOrder()
	{
		GDEDataManager.ResetToDefault(_key, firstPurchaseListOrderKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetInt(firstPurchaseListOrderKey, out _firstPurchaseListOrder);
	}
	public void Reset_usd()
	{
		GDEDataManager.ResetToDefault(_key, usdKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(usdKey, out _usd);
	}
	public void Reset_purchaseId()
	{
		GDEDataManager.ResetToDefault(_key, purchaseIdKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(purchaseIdKey, out _purchaseId);
	}
	public void Reset_firstPurchaseUnlock()
	{
		GDEDataManager.ResetToDefault(_key, firstPurchaseUnlockKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(firstPurchaseUnlockKey, out _firstPurchaseUnlock);
	}
	public void Reset_firstPurchaseIcon()
	{
		GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
	}
	public void Reset_info()
	{
		GDEDataManager.ResetToDefault(_key, infoKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(infoKey, out _info);
	}
	public void Reset_unlockType()
	{
		GDEDataManager.ResetToDefault(_key, unlockTypeKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		string unlockTypeKeyFromFile;
		outDict.TryGetString(unlockTypeKey, out unlockTypeKeyFromFile);
		// The definition's unlock type key is resolved first so that record is GetCustom's
		// fallback. Assigning through the property saves it if it differs, and its ResetAll then
		// resets the nested record's own fields.
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnlockTypeData>(unlockTypeKeyFromFile, out _unlockType);
		unlockType = GDEDataManager.GetCustom<GDEUnlockTypeData>(_key+"_"+unlockTypeKey, _unlockType);
		unlockType.ResetAll();
	}
	public void Reset_itemType()
	{
		GDEDataManager.ResetToDefault(_key, itemTypeKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		string itemTypeKeyFromFile;
		outDict.TryGetString(itemTypeKey, out itemTypeKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEItemTypeData>(itemTypeKeyFromFile, out _itemType);
		itemType = GDEDataManager.GetCustom<GDEItemTypeData>(_key+"_"+itemTypeKey, _itemType);
		// Runs GDEItemTypeData.ResetAll, which drops the saved TypeName and reloads that record
		// from its definition.
		itemType.ResetAll();
	}
	
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(_key, coinKey);
		GDEDataManager.ResetToDefault(_key, goodCountKey);
		GDEDataManager.ResetToDefault(_key, firstPurchaseListOrderKey);
		GDEDataManager.ResetToDefault(_key, usdKey);
		GDEDataManager.ResetToDefault(_key, purchaseIdKey);
		GDEDataManager.ResetToDefault(_key, firstPurchaseUnlockKey);
		GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);
		GDEDataManager.ResetToDefault(_key, infoKey);
		GDEDataManager.ResetToDefault(_key, unlockTypeKey);
		GDEDataManager.ResetToDefault(_key, itemTypeKey);
		// The nested resets run after all ten saved values are dropped and before LoadFromDict.
		// LoadFromDict then reloads every field and resolves the nested records again from their
		// definition keys.
		Reset_unlockType();
		Reset_itemType();
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		LoadFromDict(_key, outDict);
	}
	#endregion
}
}
