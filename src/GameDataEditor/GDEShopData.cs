/*
 * Keeps one shop coin pack's three fields in step with GDEDataManager's saved values. Each setter
 * saves only a changed value, under the record key, an underscore and the field name, which are
 * the keys LoadFromSavedData reads back. The Reset methods drop saved values and reread the
 * definition. Resetting the unlock item also resets that nested record.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
namespace GameDataEditor
{
// GDEShopData
/// <summary>
/// One coin pack of the shop (sheet Shop); its price and coins are in the unlock item.
/// </summary>
[System.Serializable]
public class GDEShopData : IGDEData, IGDEPropertyHotFlag, IGDEPropertyIcon, IGDEPropertyUnLockItem
{
	public GDEShopData() // Default Constructor
	{
		_key = string.Empty;
	}
	public GDEShopData(string key) // Constructor for specific key
	{
		_key = key;
	}
	#region Variable Names
	/// <summary>
	/// Each name is also the suffix of a saved key, so a record keyed "pack1" stores its flag under
	/// "pack1_hotFlag".
	/// </summary>
	private static string hotFlagKey = "hotFlag";
	private static string iconKey = "icon";
	private static string unLockItemKey = "unLockItem";
	#endregion
	
	#region Data Variables
	[SerializeField]
	private bool _hotFlag;
	[SerializeField]
	private string _icon;
	[SerializeField]
	private GDEUnLockItemData _unLockItem;
	#endregion
	
	#region Properties
	public bool hotFlag
	{
		get { return _hotFlag; }
		set
		{ 
			if(_hotFlag != value)
			{ 
				_hotFlag = value; 
				GDEDataManager.SetBool(_key+"_"+hotFlagKey, _hotFlag);
			}
		}
	}
	public string icon
	{
		get { return _icon; }
		set
		{ 
			if(_icon != value)
			{ 
				_icon = value; 
				GDEDataManager.SetString(_key+"_"+iconKey, _icon);
			}
		}
	}
	public GDEUnLockItemData unLockItem
	{
		get { return _unLockItem; }
		set
		{ 
			if(_unLockItem != value)
			{ 
				_unLockItem = value; 
				GDEDataManager.SetCustom<GDEUnLockItemData>(_key+"_"+unLockItemKey, _unLockItem);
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
			// With no definition dictionary, the fields keep what they hold and only saved values
			// are applied.
			LoadFromSavedData(dataKey);
			return;
		}
		dict.TryGetBool(hotFlagKey, out _hotFlag);
		dict.TryGetString(iconKey, out _icon);
		string unLockItemKeyFromFile;
		// The definition names the unlock item by key string. TryGetCustom turns that key into a
		// record, or null when no record has it, before saved data may replace it.
		dict.TryGetString(unLockItemKey, out unLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(unLockItemKeyFromFile, out _unLockItem);
		LoadFromSavedData(dataKey);
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		// Each read passes the field's present value as the fallback for a key with nothing saved;
		// after LoadFromDict, that value is the definition's.
		_hotFlag = GDEDataManager.GetBool(_key+"_"+hotFlagKey, _hotFlag);
		_icon = GDEDataManager.GetString(_key+"_"+iconKey, _icon);
		_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+unLockItemKey, _unLockItem);
	}
	#endregion
	
	#region Reset
	public void Reset_hotFlag()
	{
		GDEDataManager.ResetToDefault(_key, hotFlagKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetBool(hotFlagKey, out _hotFlag);
	}
	public void Reset_icon()
	{
		GDEDataManager.ResetToDefault(_key, iconKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(iconKey, out _icon);
	}
	public void Reset_unLockItem()
	{
		GDEDataManager.ResetToDefault(_key, unLockItemKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		string unLockItemKeyFromFile;
		outDict.TryGetString(unLockItemKey, out unLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(unLockItemKeyFromFile, out _unLockItem);
		// Assigned through the property, so a record that differs from the current one is saved
		// under this pack's key. Its own ResetAll then resets its fields as well.
		unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+unLockItemKey, _unLockItem);
		unLockItem.ResetAll();
	}
	
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(_key, hotFlagKey);
		GDEDataManager.ResetToDefault(_key, iconKey);
		GDEDataManager.ResetToDefault(_key, unLockItemKey);
		// Runs after the three saved values are dropped, so the nested item is reset too.
		// LoadFromDict then rereads every field from the definition.
		Reset_unLockItem();
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		LoadFromDict(_key, outDict);
	}
	#endregion
}
}
