using System.Collections.Generic;
using UnityEngine;
using System;
namespace GameDataEditor
{
// GDEUnlockTypeData
/// <summary>
/// A way to unlock (sheet UnlockType); callers test the record key against GDEUnlockTypeDataKeys.
/// </summary>
[System.Serializable]
public class GDEUnlockTypeData : IGDEData, IGDEPropertyTypeName
{
	public GDEUnlockTypeData() // Default Constructor
	{
		_key = string.Empty;
	}
	public GDEUnlockTypeData(string key) // Constructor for specific key
	{
		_key = key;
	}
	#region Variable Names
	private static string TypeNameKey = "TypeName";
	#endregion
	
	#region Data Variables
	[SerializeField]
	private string _TypeName;
	#endregion
	
	#region Properties
	public string TypeName
	{
		get { return _TypeName; }
		set
		{ 
			if(_TypeName != value)
			{ 
				_TypeName = value; 
				GDEDataManager.SetString(_key+"_"+TypeNameKey, _TypeName);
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
			LoadFromSavedData(dataKey);
			return;
		}
		dict.TryGetString(TypeNameKey, out _TypeName);
		LoadFromSavedData(dataKey);
	}
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		_TypeName = GDEDataManager.GetString(_key+"_"+TypeNameKey, _TypeName);
	}
	#endregion
	
	#region Reset
	public void Reset_TypeName()
	{
		GDEDataManager.ResetToDefault(_key, TypeNameKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		outDict.TryGetString(TypeNameKey, out _TypeName);
	}
	
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(_key, TypeNameKey);
		Dictionary<string, object> outDict;
		GDEDataManager.Get(_key, out outDict);
		LoadFromDict(_key, outDict);
	}
	#endregion
}
}
