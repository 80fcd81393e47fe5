/*
 * Holds one game-mode record with thirteen fields, filled first from a definition dictionary and
 * then from values that GDEDataManager persists under keys made of the record key, an underscore
 * and the field name. LoadFromDict copies dictionary entries into the backing fields and then
 * calls LoadFromSavedData, which passes each field's current value to the matching getter, so the
 * dictionary must be read first. Property setters write a changed value straight back through
 * GDEDataManager. The three GDEUnLockItemData fields are stored in the dictionary as a string
 * naming another record and are resolved through GDEDataManager.DataDictionary. Resetting one of
 * them also resets the record it points to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Every property follows one pattern: a private serialized backing field, a static name
    /// string, and a setter that persists only when the value changes. The name string is used both
    /// as the dictionary entry name and as the suffix of the persisted key.
    /// </summary>
    [Serializable]
    public class GDEGameModeData :
        IGDEData,
        IGDEPropertyEnterCount,
        IGDEPropertyIcon,
        IGDEPropertyInfo,
        IGDEPropertyInOneWayFlag,
        IGDEPropertyIsunlock,
        IGDEPropertyModeType,
        IGDEPropertyOneWayUnLock,
        IGDEPropertyOneWayUnLockItem,
        IGDEPropertyShowName,
        IGDEPropertyTwoWayUnLock,
        IGDEPropertyTwoWayUnLockItem,
        IGDEPropertyUnLockItem,
        IGDEPropertyUseFlag
    {
        #region Variables

        /// <summary>
        /// The load methods and most reset methods assign these backing fields directly, bypassing
        /// the setters, so those paths do not write anything back to GDEDataManager.
        /// </summary>
        [SerializeField] private bool _isunlock;
        [SerializeField] private bool _useFlag;
        [SerializeField] private bool _inOneWayFlag;
        [SerializeField] private bool _oneWayUnLock;
        [SerializeField] private bool _twoWayUnLock;
        [SerializeField] private int _enterCount;
        [SerializeField] private string _modeType;
        [SerializeField] private string _showName;
        [SerializeField] private string _icon;
        [SerializeField] private string _info;
        /// <summary>
        /// These three fields hold references to other records. The definition dictionary only
        /// gives a name string, which DataDictionary.TryGetCustom turns into the instance.
        /// </summary>
        [SerializeField] private GDEUnLockItemData _unLockItem;
        [SerializeField] private GDEUnLockItemData _oneWayUnLockItem;
        [SerializeField] private GDEUnLockItemData _twoWayUnLockItem;

        #endregion

        #region Constructors

        /// <summary>
        /// _key is the prefix of every persisted key the setters build. LoadFromDict and
        /// LoadFromSavedData overwrite it, so the key in effect when a setter runs decides where
        /// the value is stored.
        /// </summary>
        public GDEGameModeData(){ _key = string.Empty; }

        public GDEGameModeData( string key ) { _key = key; }

        #endregion

        #region Properties

        /// <summary>
        /// The name serves twice: as the entry name in the definition dictionary, and after the
        /// record key and an underscore as the persisted key. With _key "mode1" the setter below
        /// writes to "mode1_isunlock".
        /// </summary>
        private static string isunlockKey = "isunlock";

	public bool isunlock
	{
		get{ return _isunlock; }

		set
        {
            // The equality guard skips the GDEDataManager write when the assigned value equals the
            // current one, so assigning the same value again does nothing.
            if ( _isunlock != value )
            {
				_isunlock = value;
				GDEDataManager.SetBool( _key + "_" + isunlockKey, _isunlock );
			}
		}
	}
        private static string useFlagKey = "useFlag";

	public bool useFlag
	{
		get{ return _useFlag; }

		set
        {
            if ( _useFlag != value )
            {
				_useFlag = value;
				GDEDataManager.SetBool( _key + "_" + useFlagKey, _useFlag );
			}
		}
	}
        private static string inOneWayFlagKey = "inOneWayFlag";

	public bool inOneWayFlag
	{
		get{ return _inOneWayFlag; }

		set
        {
            if ( _inOneWayFlag != value )
            {
				_inOneWayFlag = value;
				GDEDataManager.SetBool( _key + "_" + inOneWayFlagKey, _inOneWayFlag );
			}
		}
	}
        private static string oneWayUnLockKey = "oneWayUnLock";

	public bool oneWayUnLock
	{
		get{ return _oneWayUnLock; }

		set
        {
            if ( _oneWayUnLock != value )
            {
				_oneWayUnLock = value;
				GDEDataManager.SetBool( _key + "_" + oneWayUnLockKey, _oneWayUnLock );
			}
		}
	}
        private static string twoWayUnLockKey = "twoWayUnLock";

	public bool twoWayUnLock
	{
		get{ return _twoWayUnLock; }

		set
        {
            if ( _twoWayUnLock != value )
            {
				_twoWayUnLock = value;
				GDEDataManager.SetBool( _key + "_" + twoWayUnLockKey, _twoWayUnLock );
			}
		}
	}
        private static string enterCountKey = "enterCount";

	public int enterCount
	{
		get{ return _enterCount; }

		set
        {
            if ( _enterCount != value )
            {
				// Each change is persisted at once, so raising the count from 2 to 3 issues one
				// SetInt call under the record key plus "_enterCount".
				_enterCount = value;
				GDEDataManager.SetInt( _key + "_" + enterCountKey, _enterCount );
			}
		}
	}
        private static string modeTypeKey = "modeType";

	public string modeType
	{
		get{ return _modeType; }

		set
        {
            // String != compares contents, so assigning an equal string held in a different
            // instance does not trigger a write.
            if ( _modeType != value )
            {
				_modeType = value;
				GDEDataManager.SetString( _key + "_" + modeTypeKey, _modeType );
			}
		}
	}
        private static string showNameKey = "showName";

	public string showName
	{
		get{ return _showName; }

		set
        {
            if ( _showName != value )
            {
				_showName = value;
				GDEDataManager.SetString( _key + "_" + showNameKey, _showName );
			}
		}
	}
        private static string iconKey = "icon";

	public string icon
	{
		get{ return _icon; }

		set
        {
            if ( _icon != value )
            {
				_icon = value;
				GDEDataManager.SetString( _key + "_" + iconKey, _icon );
			}
		}
	}
        private static string infoKey = "info";

	public string info
	{
		get{ return _info; }

		set
        {
            if ( _info != value )
            {
				_info = value;
				GDEDataManager.SetString( _key + "_" + infoKey, _info );
			}
		}
	}
        private static string unLockItemKey = "unLockItem";

	public GDEUnLockItemData unLockItem
	{
		get{ return _unLockItem; }

		set
        {
            if ( _unLockItem != value )
            {
				_unLockItem = value;
				// SetCustom persists the item under this record's own key. This is separate from
				// the dictionary entry, which LoadFromDict reads only as a name string.
				GDEDataManager.SetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
			}
		}
	}
        private static string oneWayUnLockItemKey = "oneWayUnLockItem";

	public GDEUnLockItemData oneWayUnLockItem
	{
		get{ return _oneWayUnLockItem; }

		set
        {
            if ( _oneWayUnLockItem != value )
            {
				_oneWayUnLockItem = value;
				GDEDataManager.SetCustom<GDEUnLockItemData>( _key + "_" + oneWayUnLockItemKey, _oneWayUnLockItem );
			}
		}
	}
        private static string twoWayUnLockItemKey = "twoWayUnLockItem";

	public GDEUnLockItemData twoWayUnLockItem
	{
		get{ return _twoWayUnLockItem; }

		set
        {
            if ( _twoWayUnLockItem != value )
            {
				_twoWayUnLockItem = value;
				GDEDataManager.SetCustom<GDEUnLockItemData>( _key + "_" + twoWayUnLockItemKey, _twoWayUnLockItem );
			}
		}
	}
        #endregion

        #region Methods

        /// <summary>
        /// Builds the in-memory state in two layers: dictionary values first, then persisted values
        /// from LoadFromSavedData. A null dictionary skips the first layer entirely and only the
        /// persisted read runs, using whatever the fields already hold as the getters' second
        /// argument.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

                // Each scalar is read by its static name straight into its backing field. No read
                // depends on another, so new entries can go anywhere before the final
                // LoadFromSavedData call.
                dict.TryGetBool( isunlockKey, out _isunlock );
    dict.TryGetBool( useFlagKey, out _useFlag );
    dict.TryGetBool( inOneWayFlagKey, out _inOneWayFlag );
    dict.TryGetBool( oneWayUnLockKey, out _oneWayUnLock );
    dict.TryGetBool( twoWayUnLockKey, out _twoWayUnLock );
    dict.TryGetInt( enterCountKey, out _enterCount );
    dict.TryGetString( modeTypeKey, out _modeType );
    dict.TryGetString( showNameKey, out _showName );
    dict.TryGetString( iconKey, out _icon );
    dict.TryGetString( infoKey, out _info );

    // The item is stored by name. The string read here is looked up in the shared DataDictionary
    // to obtain the GDEUnLockItemData instance.
    string unLockItemString;
    dict.TryGetString( unLockItemKey, out unLockItemString );
    GDEDataManager.DataDictionary.TryGetCustom( unLockItemString, out _unLockItem );
     
    string oneWayUnLockItemString;
    dict.TryGetString( oneWayUnLockItemKey, out oneWayUnLockItemString );
    GDEDataManager.DataDictionary.TryGetCustom( oneWayUnLockItemString, out _oneWayUnLockItem );
     
    string twoWayUnLockItemString;
    dict.TryGetString( twoWayUnLockItemKey, out twoWayUnLockItemString );
    GDEDataManager.DataDictionary.TryGetCustom( twoWayUnLockItemString, out _twoWayUnLockItem );
     
            // Must stay last: LoadFromSavedData hands each field's current value to its
            // GDEDataManager getter, so the dictionary values read above are what those getters
            // receive.
            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Reads every field from GDEDataManager under the record key, an underscore and the field
        /// name, giving each getter the field's present value as its second argument. Called on its
        /// own, it therefore works from whatever the fields already contain.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
                        _isunlock = GDEDataManager.GetBool( _key + "_" + isunlockKey, _isunlock );
            _useFlag = GDEDataManager.GetBool( _key + "_" + useFlagKey, _useFlag );
            _inOneWayFlag = GDEDataManager.GetBool( _key + "_" + inOneWayFlagKey, _inOneWayFlag );
            _oneWayUnLock = GDEDataManager.GetBool( _key + "_" + oneWayUnLockKey, _oneWayUnLock );
            _twoWayUnLock = GDEDataManager.GetBool( _key + "_" + twoWayUnLockKey, _twoWayUnLock );
            _enterCount = GDEDataManager.GetInt( _key + "_" + enterCountKey, _enterCount );
            _modeType = GDEDataManager.GetString( _key + "_" + modeTypeKey, _modeType );
            _showName = GDEDataManager.GetString( _key + "_" + showNameKey, _showName );
            _icon = GDEDataManager.GetString( _key + "_" + iconKey, _icon );
            _info = GDEDataManager.GetString( _key + "_" + infoKey, _info );
            _unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
            _oneWayUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + oneWayUnLockItemKey, _oneWayUnLockItem );
            _twoWayUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + twoWayUnLockItemKey, _twoWayUnLockItem );
        }

        /// <summary>
        /// Restores one field in three steps: ResetToDefault clears it for this record, the
        /// record's dictionary is fetched again, and the field is re-read from it. The backing
        /// field is assigned directly, so no setter write follows.
        /// </summary>
        public void Reset_isunlock()
        {
            GDEDataManager.ResetToDefault( _key, isunlockKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( isunlockKey, out _isunlock );
        
        }
        
        public void Reset_useFlag()
        {
            GDEDataManager.ResetToDefault( _key, useFlagKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( useFlagKey, out _useFlag );
        
        }
        
        public void Reset_inOneWayFlag()
        {
            GDEDataManager.ResetToDefault( _key, inOneWayFlagKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( inOneWayFlagKey, out _inOneWayFlag );
        
        }
        
        public void Reset_oneWayUnLock()
        {
            GDEDataManager.ResetToDefault( _key, oneWayUnLockKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( oneWayUnLockKey, out _oneWayUnLock );
        
        }
        
        public void Reset_twoWayUnLock()
        {
            GDEDataManager.ResetToDefault( _key, twoWayUnLockKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( twoWayUnLockKey, out _twoWayUnLock );
        
        }
        
        public void Reset_enterCount()
        {
            GDEDataManager.ResetToDefault( _key, enterCountKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetInt( enterCountKey, out _enterCount );
        
        }
        
        public void Reset_modeType()
        {
            GDEDataManager.ResetToDefault( _key, modeTypeKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( modeTypeKey, out _modeType );
        
        }
        
        public void Reset_showName()
        {
            GDEDataManager.ResetToDefault( _key, showNameKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( showNameKey, out _showName );
        
        }
        
        public void Reset_icon()
        {
            GDEDataManager.ResetToDefault( _key, iconKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( iconKey, out _icon );
        
        }
        
        public void Reset_info()
        {
            GDEDataManager.ResetToDefault( _key, infoKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( infoKey, out _info );
        
        }
        
        /// <summary>
        /// Item fields reset on two levels. The reference is re-resolved from the dictionary name
        /// and pulled through GetCustom with that reference as the second argument. It is then
        /// assigned through the property, which persists it only if the reference changed. Finally,
        /// the referenced item's own ResetAll resets its fields as well.
        /// </summary>
        public void Reset_unLockItem()
        {
            GDEDataManager.ResetToDefault( _key, unLockItemKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
        string unLockItemString;
        dict.TryGetString( unLockItemKey, out unLockItemString );
        GDEDataManager.DataDictionary.TryGetCustom( unLockItemString, out _unLockItem );
         

            unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
            unLockItem.ResetAll();
        }
        
        /// <summary>
        /// Same two-level reset as Reset_unLockItem, applied to the one-way unlock item.
        /// </summary>
        public void Reset_oneWayUnLockItem()
        {
            GDEDataManager.ResetToDefault( _key, oneWayUnLockItemKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
        string oneWayUnLockItemString;
        dict.TryGetString( oneWayUnLockItemKey, out oneWayUnLockItemString );
        GDEDataManager.DataDictionary.TryGetCustom( oneWayUnLockItemString, out _oneWayUnLockItem );
         

            oneWayUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + oneWayUnLockItemKey, _oneWayUnLockItem );
            oneWayUnLockItem.ResetAll();
        }
        
        /// <summary>
        /// Same two-level reset as Reset_unLockItem, applied to the two-way unlock item.
        /// </summary>
        public void Reset_twoWayUnLockItem()
        {
            GDEDataManager.ResetToDefault( _key, twoWayUnLockItemKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
        string twoWayUnLockItemString;
        dict.TryGetString( twoWayUnLockItemKey, out twoWayUnLockItemString );
        GDEDataManager.DataDictionary.TryGetCustom( twoWayUnLockItemString, out _twoWayUnLockItem );
         

            twoWayUnLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + twoWayUnLockItemKey, _twoWayUnLockItem );
            twoWayUnLockItem.ResetAll();
        }
        

        /// <summary>
        /// Resets every one of the thirteen keys of this record, cascades into the three referenced
        /// items, and finally reloads all fields so the in-memory values match the restored data.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, isunlockKey );
    GDEDataManager.ResetToDefault( _key, useFlagKey );
    GDEDataManager.ResetToDefault( _key, modeTypeKey );
    GDEDataManager.ResetToDefault( _key, inOneWayFlagKey );
    GDEDataManager.ResetToDefault( _key, showNameKey );
    GDEDataManager.ResetToDefault( _key, iconKey );
    GDEDataManager.ResetToDefault( _key, unLockItemKey );
    GDEDataManager.ResetToDefault( _key, oneWayUnLockKey );
    GDEDataManager.ResetToDefault( _key, oneWayUnLockItemKey );
    GDEDataManager.ResetToDefault( _key, twoWayUnLockKey );
    GDEDataManager.ResetToDefault( _key, twoWayUnLockItemKey );
    GDEDataManager.ResetToDefault( _key, enterCountKey );
    GDEDataManager.ResetToDefault( _key, infoKey );
    
            // Each of these calls repeats ResetToDefault for its own key. Each also calls ResetAll
            // on the referenced item, which the plain key resets above do not do.
            Reset_unLockItem();
Reset_oneWayUnLockItem();
Reset_twoWayUnLockItem();

            // Reloading through LoadFromDict rebuilds both layers, dictionary then persisted
            // values. If Get yields no dictionary, only the persisted read runs.
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }
        #endregion
    }
}
