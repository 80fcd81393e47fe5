/*
 * Holds one achievement record and mirrors each field into GDEDataManager's saved data under the
 * record key, an underscore and the field name, so key "ach1" and field award give "ach1_award".
 * The setters write through only when the new value differs from the old one. LoadFromDict fills
 * the fields from a dictionary and then overlays saved values. With a null dictionary it reads
 * saved values only. The Reset methods first call ResetToDefault and then reread the affected
 * fields. missionType is held as another record, found through a string key in
 * GDEDataManager.DataDictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace GameDataEditor
{
	[Serializable]
	public class GDEAchievementData : IGDEData, IGDEPropertyAward, IGDEPropertyConditionDescription, IGDEPropertyCurrentValue, IGDEPropertyDescription, IGDEPropertyID, IGDEPropertyIsreward, IGDEPropertyIsunlock, IGDEPropertyMark, IGDEPropertyMissionType, IGDEPropertyPreValue, IGDEPropertyShowName, IGDEPropertyValue
	{
		[SerializeField]
		private bool _isunlock;
		[SerializeField]
		private bool _isreward;
		[SerializeField]
		private int _ID;
		[SerializeField]
		private int _award;
		[SerializeField]
		private float _value;
		[SerializeField]
		private float _preValue;
		[SerializeField]
		private float _currentValue;
		[SerializeField]
		private string _showName;
		[SerializeField]
		private string _description;
		[SerializeField]
		private string _conditionDescription;
		[SerializeField]
		private string _mark;
		[SerializeField]
		private GDEMissionTypeData _missionType;

		/// <summary>
		/// Starts with an empty key, so until LoadFromDict or LoadFromSavedData assigns one, a
		/// setter would write under a key like "_award".
		/// </summary>
		public GDEAchievementData()
		{
			_key = string.Empty;
		}
		public GDEAchievementData(string key)
		{
			_key = key;
		}
		
		/// <summary>
		/// Each name works both as the dictionary key read in LoadFromDict and as the suffix of the
		/// saved-data key, so renaming one changes both lookups at once.
		/// </summary>
		static string isunlockKey = "isunlock";
		static string isrewardKey = "isreward";
		static string IDKey = "ID";
		static string awardKey = "award";
		static string valueKey = "value";
		static string preValueKey = "preValue";
		static string currentValueKey = "currentValue";
		static string showNameKey = "showName";
		static string descriptionKey = "description";
		static string conditionDescriptionKey = "conditionDescription";
		static string markKey = "mark";
		static string missionTypeKey = "missionType";

		public bool isunlock
		{  
			get {return _isunlock;}  
			set	
			{
				// The comparison skips the SetBool call when the same value is assigned again, so
				// repeated assignments cause no saved-data writes.
				if( _isunlock != value )
				{
					_isunlock = value;
					GDEDataManager.SetBool( _key + "_" + isunlockKey, _isunlock );
				}
			}
		}

		public bool isreward
		{  
			get {return _isreward;}  
			set	
			{
				if( _isreward != value )
				{
					_isreward = value;
					GDEDataManager.SetBool( _key + "_" + isrewardKey, _isreward );
				}
			}
		}

		public int ID
		{  
			get {return _ID;}  
			set	
			{
				if( _ID != value )
				{
					_ID = value;
					GDEDataManager.SetInt( _key + "_" + IDKey, _ID );
				}
			}
		}

		public int award
		{  
			get {return _award;}  
			set	
			{
				if( _award != value )
				{
					_award = value;
					GDEDataManager.SetInt( _key + "_" + awardKey, _award );
				}
			}
		}

		public float value
		{  
			get {return _value;}  
			set	
			{
				// Inside this setter, value is the incoming argument and _value is the field, even
				// though the property is also named value.
				if( _value != value )
				{
					_value = value;
					GDEDataManager.SetFloat( _key + "_" + valueKey, _value );
				}
			}
		}

		public float preValue
		{  
			get {return _preValue;}  
			set	
			{
				if( _preValue != value )
				{
					_preValue = value;
					GDEDataManager.SetFloat( _key + "_" + preValueKey, _preValue );
				}
			}
		}

		public float currentValue
		{  
			get {return _currentValue;}  
			set	
			{
				if( _currentValue != value )
				{
					_currentValue = value;
					GDEDataManager.SetFloat( _key + "_" + currentValueKey, _currentValue );
				}
			}
		}

		public string showName
		{  
			get {return _showName;}  
			set	
			{
				// String != compares text, not references, so assigning equal text makes no
				// SetString call.
				if( _showName != value )
				{
					_showName = value;
					GDEDataManager.SetString( _key + "_" + showNameKey, _showName );
				}
			}
		}

		public string description
		{  
			get {return _description;}  
			set	
			{
				if( _description != value )
				{
					_description = value;
					GDEDataManager.SetString( _key + "_" + descriptionKey, _description );
				}
			}
		}

		public string conditionDescription
		{  
			get {return _conditionDescription;}  
			set	
			{
				if( _conditionDescription != value )
				{
					_conditionDescription = value;
					GDEDataManager.SetString( _key + "_" + conditionDescriptionKey, _conditionDescription );
				}
			}
		}

		public string mark
		{  
			get {return _mark;}  
			set	
			{
				if( _mark != value )
				{
					_mark = value;
					GDEDataManager.SetString( _key + "_" + markKey, _mark );
				}
			}
		}

		public GDEMissionTypeData missionType
		{  
			get {return _missionType;}  
			set	
			{
				if( _missionType != value )
				{
					_missionType = value;
					// The mission type is stored through SetCustom under this record's composite
					// key, not inside the mission type's own record.
					GDEDataManager.SetCustom<GDEMissionTypeData>( _key + "_" + missionTypeKey, _missionType );
				}
			}
		}

		/// <summary>
		/// Called with the record key and its dictionary from GDEDataManager, as in ResetAll; a
		/// null dictionary falls back to saved data alone.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if( dict == null )
			{
			    LoadFromSavedData(dataKey);
			}
			else
			{
				// The out arguments write straight into the backing fields and bypass the setters,
				// so loading triggers no Set calls into saved data.
				dict.TryGetBool( GDEAchievementData.isunlockKey, out _isunlock);
				dict.TryGetBool( GDEAchievementData.isrewardKey, out _isreward);
				dict.TryGetInt( GDEAchievementData.IDKey, out _ID);
				dict.TryGetInt( GDEAchievementData.awardKey, out _award);
				dict.TryGetFloat( GDEAchievementData.valueKey, out _value);
				dict.TryGetFloat( GDEAchievementData.preValueKey, out _preValue);
				dict.TryGetFloat( GDEAchievementData.currentValueKey, out _currentValue);
				dict.TryGetString( GDEAchievementData.showNameKey, out _showName);
				dict.TryGetString( GDEAchievementData.descriptionKey, out _description);
				dict.TryGetString( GDEAchievementData.conditionDescriptionKey, out _conditionDescription);
				dict.TryGetString( GDEAchievementData.markKey, out _mark);
				// The dictionary holds the mission type as a string key, not as an object, so it
				// is resolved through DataDictionary to the shared GDEMissionTypeData instance.
				string missionTypeIndex;
				dict.TryGetString( GDEAchievementData.missionTypeKey, out missionTypeIndex);
				GDEDataManager.DataDictionary.TryGetCustom( missionTypeIndex, out _missionType);
				
				// Saved values are read after the dictionary values, so wherever a saved entry
				// exists it overrides the dictionary value just loaded.
				LoadFromSavedData(dataKey);
			}
		}
		/// <summary>
		/// Each Get call passes the field's current value as its second argument, so the values
		/// already loaded act as the fallback for keys with nothing saved.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_isunlock = GDEDataManager.GetBool( _key + "_" + isunlockKey, _isunlock);
			_isreward = GDEDataManager.GetBool( _key + "_" + isrewardKey, _isreward);
			_ID = GDEDataManager.GetInt( _key + "_" + IDKey, _ID);
			_award = GDEDataManager.GetInt( _key + "_" + awardKey, _award);
			_value = GDEDataManager.GetFloat( _key + "_" + valueKey, _value);
			_preValue = GDEDataManager.GetFloat( _key + "_" + preValueKey, _preValue);
			_currentValue = GDEDataManager.GetFloat( _key + "_" + currentValueKey, _currentValue);
			_showName = GDEDataManager.GetString( _key + "_" + showNameKey, _showName);
			_description = GDEDataManager.GetString( _key + "_" + descriptionKey, _description);
			_conditionDescription = GDEDataManager.GetString( _key + "_" + conditionDescriptionKey, _conditionDescription);
			_mark = GDEDataManager.GetString( _key + "_" + markKey, _mark);
			_missionType = GDEDataManager.GetCustom<GDEMissionTypeData>( _key + "_" + missionTypeKey,  _missionType);
		}

		/// <summary>
		/// Resetting must come before the reread so that Get returns the reset data; the field is
		/// assigned directly, so no SetBool write follows.
		/// </summary>
		public void Reset_isunlock()
		{
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetBool( isunlockKey, out _isunlock );
		}
		public void Reset_isreward()
		{
			GDEDataManager.ResetToDefault(_key, isrewardKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetBool( isrewardKey, out _isreward );
		}
		public void Reset_ID()
		{
			GDEDataManager.ResetToDefault(_key, IDKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( IDKey, out _ID );
		}
		public void Reset_award()
		{
			GDEDataManager.ResetToDefault(_key, awardKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( awardKey, out _award );
		}
		public void Reset_value()
		{
			GDEDataManager.ResetToDefault(_key, valueKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( valueKey, out _value );
		}
		public void Reset_preValue()
		{
			GDEDataManager.ResetToDefault(_key, preValueKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( preValueKey, out _preValue );
		}
		public void Reset_currentValue()
		{
			GDEDataManager.ResetToDefault(_key, currentValueKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( currentValueKey, out _currentValue );
		}
		public void Reset_showName()
		{
			GDEDataManager.ResetToDefault(_key, showNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( showNameKey, out _showName );
		}
		public void Reset_description()
		{
			GDEDataManager.ResetToDefault(_key, descriptionKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( descriptionKey, out _description );
		}
		public void Reset_conditionDescription()
		{
			GDEDataManager.ResetToDefault(_key, conditionDescriptionKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( conditionDescriptionKey, out _conditionDescription );
		}
		public void Reset_mark()
		{
			GDEDataManager.ResetToDefault(_key, markKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( markKey, out _mark );
		}
		/// <summary>
		/// Beyond this record's reference, this also cascades into the referenced mission type by
		/// calling its ResetAll.
		/// </summary>
		public void Reset_missionType()
		{
			GDEDataManager.ResetToDefault(_key, missionTypeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string tempKeyString;
			dict.TryGetString( missionTypeKey, out tempKeyString );
			GDEDataManager.DataDictionary.TryGetCustom( tempKeyString, out _missionType );
			// Unlike the other Reset methods, this assigns through the property setter, so
			// SetCustom runs whenever the resolved object differs from the current one.
			missionType = GDEDataManager.GetCustom<GDEMissionTypeData>( _key + "_" + missionTypeKey, _missionType);
			missionType.ResetAll();
		}
		/// <summary>
		/// Resets every stored field, cascades into the mission type, then reloads all fields
		/// through LoadFromDict so the in-memory values match the reset data, with any remaining
		/// saved values overlaid.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.IDKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.isunlockKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.isrewardKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.showNameKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.missionTypeKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.descriptionKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.valueKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.conditionDescriptionKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.awardKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.markKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.preValueKey);
			GDEDataManager.ResetToDefault(_key, GDEAchievementData.currentValueKey);
			// Runs after missionTypeKey has already been reset above; calling ResetToDefault on it
			// again here does no further work beyond the cascade.
			Reset_missionType();
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
	}
}
