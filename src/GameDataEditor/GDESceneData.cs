/*
 * Holds one scene record: four flags, an icon and show-name string, and three references to
 * unlock-item records. Each value lives in a private field and is mirrored into GDEDataManager
 * under a composite key made of the record key, an underscore and the field name. Loading has two
 * layers: LoadFromDict takes values from a definition dictionary, then LoadFromSavedData reads
 * saved values, passing each current field as the fallback argument. Setters write through only on
 * change. The Reset methods restore defaults via ResetToDefault and reread the default dictionary,
 * and ResetAll does this for every field before reloading the whole record.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using ExtensityMethodLibrary;
namespace GameDataEditor
{
// GDESceneData
[System.Serializable]
public class GDESceneData : IGDEData, IGDEPropertyDayTimeUnLock, IGDEPropertyDayTimeUnLockItem, IGDEPropertyIcon, IGDEPropertyInDayTime, IGDEPropertyIsunlock, IGDEPropertyNightTimeUnLock, IGDEPropertyNightTimeUnLockItem, IGDEPropertyShowName, IGDEPropertyUnLockItem
{
	/// <summary>
	/// Leaves the key empty until LoadFromDict or LoadFromSavedData assigns one, so values set
	/// before loading are stored under keys with no record prefix.
	/// </summary>
	public GDESceneData() // Default Constructor
	{
		_key = string.Empty;
	}
	/// <summary>
	/// The key prefixes every saved-data key this instance reads or writes.
	/// </summary>
	public GDESceneData(string key) // Constructor for specific key
	{
		_key = key;
	}
	#region Variable Names
	/// <summary>
	/// Each name serves twice: as the lookup key in the definition dictionary and as the suffix of
	/// the saved-data key, so for a record keyed "Forest" the flag below is saved as
	/// "Forest_isunlock".
	/// </summary>
	private static string isunlockKey = "isunlock";
	private static string inDayTimeKey = "inDayTime";
	private static string dayTimeUnLockKey = "dayTimeUnLock";
	private static string nightTimeUnLockKey = "nightTimeUnLock";
	private static string iconKey = "icon";
	private static string showNameKey = "showName";
	private static string unLockItemKey = "unLockItem";
	private static string dayTimeUnLockItemKey = "dayTimeUnLockItem";
	private static string nightTimeUnLockItemKey = "nightTimeUnLockItem";
	#endregion
	
	#region Data Variables
	[SerializeField]
	private bool _isunlock;
	[SerializeField]
	private bool _inDayTime;
	[SerializeField]
	private bool _dayTimeUnLock;
	[SerializeField]
	private bool _nightTimeUnLock;
	[SerializeField]
	private string _icon;
	[SerializeField]
	private string _showName;
	[SerializeField]
	private GDEUnLockItemData _unLockItem;
	[SerializeField]
	private GDEUnLockItemData _dayTimeUnLockItem;
	[SerializeField]
	private GDEUnLockItemData _nightTimeUnLockItem;
	#endregion
	
	#region Properties
	public bool isunlock
	{
		get { return _isunlock; }
		set
		{ 
			// Skips the store call when the value is unchanged, so repeated assignments of the
			// same flag cause no writes.
			if(_isunlock != value)
			{ 
				_isunlock = value; 
				GDEDataManager.SetBool(_key+"_"+isunlockKey, _isunlock);
			}
		}
	}
	public bool inDayTime
	{
		get { return _inDayTime; }
		set
		{ 
			if(_inDayTime != value)
			{ 
				_inDayTime = value; 
				GDEDataManager.SetBool(_key+"_"+inDayTimeKey, _inDayTime);
			}
		}
	}
	public bool dayTimeUnLock
	{
		get { return _dayTimeUnLock; }
		set
		{ 
			if(_dayTimeUnLock != value)
			{ 
				_dayTimeUnLock = value; 
				GDEDataManager.SetBool(_key+"_"+dayTimeUnLockKey, _dayTimeUnLock);
			}
		}
	}
	public bool nightTimeUnLock
	{
		get { return _nightTimeUnLock; }
		set
		{ 
			if(_nightTimeUnLock != value)
			{ 
				_nightTimeUnLock = value; 
				GDEDataManager.SetBool(_key+"_"+nightTimeUnLockKey, _nightTimeUnLock);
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
	public string showName
	{
		get { return _showName; }
		set
		{ 
			if(_showName != value)
			{ 
				_showName = value; 
				GDEDataManager.SetString(_key+"_"+showNameKey, _showName);
			}
		}
	}
	public GDEUnLockItemData unLockItem
	{
		get { return _unLockItem; }
		set
		{ 
			// Uses != on the unlock-item type, so assigning a value that operator judges equal
			// writes nothing.
			if(_unLockItem != value)
			{ 
				_unLockItem = value; 
				// Stores the nested record under the composite key rather than the nested record's
				// own key.
				GDEDataManager.SetCustom<GDEUnLockItemData>(_key+"_"+unLockItemKey, _unLockItem);
			}
		}
	}
	public GDEUnLockItemData dayTimeUnLockItem
	{
		get { return _dayTimeUnLockItem; }
		set
		{ 
			if(_dayTimeUnLockItem != value)
			{ 
				_dayTimeUnLockItem = value; 
				GDEDataManager.SetCustom<GDEUnLockItemData>(_key+"_"+dayTimeUnLockItemKey, _dayTimeUnLockItem);
			}
		}
	}
	public GDEUnLockItemData nightTimeUnLockItem
	{
		get { return _nightTimeUnLockItem; }
		set
		{ 
			if(_nightTimeUnLockItem != value)
			{ 
				_nightTimeUnLockItem = value; 
				GDEDataManager.SetCustom<GDEUnLockItemData>(_key+"_"+nightTimeUnLockItemKey, _nightTimeUnLockItem);
			}
		}
	}
	#endregion

	#region Load / Save
	/// <summary>
	/// With a null dictionary only saved data is read, and the fields keep their current values as
	/// fallbacks; otherwise definition values are read first.
	/// </summary>
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		_key = dataKey;
		if(dict == null)
		{
			LoadFromSavedData(dataKey);
			return;
		}
		dict.TryGetBool(isunlockKey, out _isunlock);
		dict.TryGetBool(inDayTimeKey, out _inDayTime);
		dict.TryGetBool(dayTimeUnLockKey, out _dayTimeUnLock);
		dict.TryGetBool(nightTimeUnLockKey, out _nightTimeUnLock);
		dict.TryGetString(iconKey, out _icon);
		dict.TryGetString(showNameKey, out _showName);
		// Unlock-item fields are stored in the dictionary as a string naming another entry, which
		// is then resolved through GDEDataManager.DataDictionary into the referenced record.
		string unLockItemKeyFromFile;
		dict.TryGetString(unLockItemKey, out unLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(unLockItemKeyFromFile, out _unLockItem);
		string dayTimeUnLockItemKeyFromFile;
		dict.TryGetString(dayTimeUnLockItemKey, out dayTimeUnLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(dayTimeUnLockItemKeyFromFile, out _dayTimeUnLockItem);
		string nightTimeUnLockItemKeyFromFile;
		dict.TryGetString(nightTimeUnLockItemKey, out nightTimeUnLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(nightTimeUnLockItemKeyFromFile, out _nightTimeUnLockItem);
		// Runs last so that saved values take precedence over the definition values just read.
		LoadFromSavedData(dataKey);
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		// The current field is passed as the fallback, so whatever LoadFromDict placed there is
		// kept when nothing is saved under the composite key.
		_isunlock = GDEDataManager.GetBool(_key+"_"+isunlockKey, _isunlock);
		_inDayTime = GDEDataManager.GetBool(_key+"_"+inDayTimeKey, _inDayTime);
		_dayTimeUnLock = GDEDataManager.GetBool(_key+"_"+dayTimeUnLockKey, _dayTimeUnLock);
		_nightTimeUnLock = GDEDataManager.GetBool(_key+"_"+nightTimeUnLockKey, _nightTimeUnLock);
		_icon = GDEDataManager.GetString(_key+"_"+iconKey, _icon);
		_showName = GDEDataManager.GetString(_key+"_"+showNameKey, _showName);
		_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+unLockItemKey, _unLockItem);
		_dayTimeUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+dayTimeUnLockItemKey, _dayTimeUnLockItem);
		_nightTimeUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+nightTimeUnLockItemKey, _nightTimeUnLockItem);
	}
	#endregion
	
	#region Reset
	/// <summary>
	/// Restores the stored default, then copies it from the record's default dictionary straight
	/// into the field, bypassing the setter so no SetBool write follows.
	/// </summary>
	public void Reset_isunlock()
	{
		GDEDataManager.ResetToDefault(_key, isunlockKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetBool(isunlockKey, out _isunlock);
	}
	public void Reset_inDayTime()
	{
		GDEDataManager.ResetToDefault(_key, inDayTimeKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetBool(inDayTimeKey, out _inDayTime);
	}
	public void Reset_dayTimeUnLock()
	{
		GDEDataManager.ResetToDefault(_key, dayTimeUnLockKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetBool(dayTimeUnLockKey, out _dayTimeUnLock);
	}
	public void Reset_nightTimeUnLock()
	{
		GDEDataManager.ResetToDefault(_key, nightTimeUnLockKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetBool(nightTimeUnLockKey, out _nightTimeUnLock);
	}
	public void Reset_icon()
	{
		GDEDataManager.ResetToDefault(_key, iconKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(iconKey, out _icon);
	}
	public void Reset_showName()
	{
		GDEDataManager.ResetToDefault(_key, showNameKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(showNameKey, out _showName);
	}
	/// <summary>
	/// Re-resolves the referenced record from the defaults, then reads any saved reference with
	/// that as the fallback and assigns it through the property, so SetCustom runs only if the
	/// result differs from the field.
	/// </summary>
	public void Reset_unLockItem()
	{
		GDEDataManager.ResetToDefault(_key, unLockItemKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		string unLockItemKeyFromFile;
		outDict.TryGetString(unLockItemKey, out unLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(unLockItemKeyFromFile, out _unLockItem);
		unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+unLockItemKey, _unLockItem);
		// Resets the referenced record's own fields as well, not just the link to it.
		unLockItem.ResetAll();
	}
	public void Reset_dayTimeUnLockItem()
	{
		GDEDataManager.ResetToDefault(_key, dayTimeUnLockItemKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		string dayTimeUnLockItemKeyFromFile;
		outDict.TryGetString(dayTimeUnLockItemKey, out dayTimeUnLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(dayTimeUnLockItemKeyFromFile, out _dayTimeUnLockItem);
		dayTimeUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+dayTimeUnLockItemKey, _dayTimeUnLockItem);
		dayTimeUnLockItem.ResetAll();
	}
	public void Reset_nightTimeUnLockItem()
	{
		GDEDataManager.ResetToDefault(_key, nightTimeUnLockItemKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		string nightTimeUnLockItemKeyFromFile;
		outDict.TryGetString(nightTimeUnLockItemKey, out nightTimeUnLockItemKeyFromFile);
		GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(nightTimeUnLockItemKeyFromFile, out _nightTimeUnLockItem);
		nightTimeUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key+"_"+nightTimeUnLockItemKey, _nightTimeUnLockItem);
		nightTimeUnLockItem.ResetAll();
	}
	
	/// <summary>
	/// Resets every stored field to its default, resets the three referenced records, and then
	/// reloads all fields from the default dictionary.
	/// </summary>
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(_key, isunlockKey);
		GDEDataManager.ResetToDefault(_key, iconKey);
		GDEDataManager.ResetToDefault(_key, unLockItemKey);
		GDEDataManager.ResetToDefault(_key, inDayTimeKey);
		GDEDataManager.ResetToDefault(_key, dayTimeUnLockKey);
		GDEDataManager.ResetToDefault(_key, dayTimeUnLockItemKey);
		GDEDataManager.ResetToDefault(_key, nightTimeUnLockKey);
		GDEDataManager.ResetToDefault(_key, nightTimeUnLockItemKey);
		GDEDataManager.ResetToDefault(_key, showNameKey);
		// These calls call ResetToDefault again for the three reference keys and also reset the
		// nested records, which the plain ResetToDefault calls above do not do.
		Reset_unLockItem();
		Reset_dayTimeUnLockItem();
		Reset_nightTimeUnLockItem();
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		// Reloads all nine fields at once; because LoadFromDict ends with LoadFromSavedData, any
		// value still present under a composite key is read back last.
		LoadFromDict(_key, outDict);
	}
	#endregion
}
}
