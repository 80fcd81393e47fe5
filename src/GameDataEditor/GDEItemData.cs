/*
 * Holds one item record with two flags, resource and icon strings, a Unity Color, and a reference
 * to a GDEUnLockItemData record. Values come first from a definition dictionary and then from
 * GDEDataManager's persisted store, keyed as the record key, an underscore and the field name.
 * Setters persist changes immediately. The unlock reference is stored in the dictionary as the
 * other record's name and resolved through GDEDataManager.DataDictionary. Resetting it also resets
 * the referenced record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    [Serializable]
    public class GDEItemData :
        IGDEData,
        IGDEPropertyIcon,
        IGDEPropertyIsunlock,
        IGDEPropertyIsunlockable,
        IGDEPropertyPaintcolor,
        IGDEPropertyResouce,
        IGDEPropertyUnLockItem
    {
        #region Variables

        [SerializeField] private bool _isunlock;
        [SerializeField] private bool _isunlockable;
        /// <summary>
        /// Its key string is used verbatim for both the dictionary lookup and the persisted key, so
        /// changing the constant changes which entries are read and written.
        /// </summary>
        [SerializeField] private string _resouce;
        [SerializeField] private string _icon;
        /// <summary>
        /// The colour goes through SetColor, GetColor and TryGetColor, the Color-typed counterparts
        /// of the calls used for the other fields.
        /// </summary>
        [SerializeField] private Color _paintcolor;
        [SerializeField] private GDEUnLockItemData _unLockItem;

        #endregion

        #region Constructors

        public GDEItemData(){ _key = string.Empty; }

        public GDEItemData( string key ) { _key = key; }

        #endregion

        #region Properties

        /// <summary>
        /// With _key "item1", the setter below writes to "item1_isunlock"; the same bare name is
        /// the dictionary entry.
        /// </summary>
        private static string isunlockKey = "isunlock";

	public bool isunlock
	{
		get{ return _isunlock; }

		set
        {
            // The guard means only real changes reach GDEDataManager; assigning the current value
            // writes nothing.
            if ( _isunlock != value )
            {
				_isunlock = value;
				GDEDataManager.SetBool( _key + "_" + isunlockKey, _isunlock );
			}
		}
	}
        private static string isunlockableKey = "isunlockable";

	public bool isunlockable
	{
		get{ return _isunlockable; }

		set
        {
            if ( _isunlockable != value )
            {
				_isunlockable = value;
				GDEDataManager.SetBool( _key + "_" + isunlockableKey, _isunlockable );
			}
		}
	}
        private static string resouceKey = "resouce";

	public string resouce
	{
		get{ return _resouce; }

		set
        {
            if ( _resouce != value )
            {
				_resouce = value;
				GDEDataManager.SetString( _key + "_" + resouceKey, _resouce );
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
        private static string paintcolorKey = "paintcolor";

	public Color paintcolor
	{
		get{ return _paintcolor; }

		set
        {
            if ( _paintcolor != value )
            {
				_paintcolor = value;
				GDEDataManager.SetColor( _key + "_" + paintcolorKey, _paintcolor );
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
				// SetCustom persists the reference under the record key plus "_unLockItem". This
				// is separate from the name string that LoadFromDict reads from the dictionary.
				GDEDataManager.SetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
			}
		}
	}
        #endregion

        #region Methods

        /// <summary>
        /// Fills the fields from the definition dictionary and then layers persisted values on top
        /// through LoadFromSavedData. A null dictionary skips the first layer.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

                dict.TryGetBool( isunlockKey, out _isunlock );
    dict.TryGetBool( isunlockableKey, out _isunlockable );
    dict.TryGetString( resouceKey, out _resouce );
    dict.TryGetString( iconKey, out _icon );
    dict.TryGetColor( paintcolorKey, out _paintcolor );

    // The dictionary holds only the referenced record's name. The lookup in DataDictionary turns
    // that name into the GDEUnLockItemData instance.
    string unLockItemString;
    dict.TryGetString( unLockItemKey, out unLockItemString );
    GDEDataManager.DataDictionary.TryGetCustom( unLockItemString, out _unLockItem );
     
            // Must run after the dictionary reads, because each getter there is given the field's
            // current value as its second argument.
            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Reads all six fields from GDEDataManager under the record key, an underscore and the
        /// field name, passing each field's present value along.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
                        _isunlock = GDEDataManager.GetBool( _key + "_" + isunlockKey, _isunlock );
            _isunlockable = GDEDataManager.GetBool( _key + "_" + isunlockableKey, _isunlockable );
            _resouce = GDEDataManager.GetString( _key + "_" + resouceKey, _resouce );
            _icon = GDEDataManager.GetString( _key + "_" + iconKey, _icon );
            _paintcolor = GDEDataManager.GetColor( _key + "_" + paintcolorKey, _paintcolor );
            _unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
        }

        /// <summary>
        /// Restores one field: ResetToDefault, then the value is re-read from the freshly fetched
        /// dictionary into the backing field, with no setter write.
        /// </summary>
        public void Reset_isunlock()
        {
            GDEDataManager.ResetToDefault( _key, isunlockKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( isunlockKey, out _isunlock );
        
        }
        
        public void Reset_isunlockable()
        {
            GDEDataManager.ResetToDefault( _key, isunlockableKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( isunlockableKey, out _isunlockable );
        
        }
        
        public void Reset_resouce()
        {
            GDEDataManager.ResetToDefault( _key, resouceKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( resouceKey, out _resouce );
        
        }
        
        public void Reset_icon()
        {
            GDEDataManager.ResetToDefault( _key, iconKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( iconKey, out _icon );
        
        }
        
        public void Reset_paintcolor()
        {
            GDEDataManager.ResetToDefault( _key, paintcolorKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetColor( paintcolorKey, out _paintcolor );
        
        }
        
        /// <summary>
        /// The reference is re-resolved from the dictionary name, then fetched through GetCustom
        /// with that reference as the second argument. Finally the referenced item's own ResetAll
        /// resets its fields too.
        /// </summary>
        public void Reset_unLockItem()
        {
            GDEDataManager.ResetToDefault( _key, unLockItemKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
        string unLockItemString;
        dict.TryGetString( unLockItemKey, out unLockItemString );
        GDEDataManager.DataDictionary.TryGetCustom( unLockItemString, out _unLockItem );
         

            // Assigning through the property rather than the field means a changed reference is
            // also written back with SetCustom.
            unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>( _key + "_" + unLockItemKey, _unLockItem );
            unLockItem.ResetAll();
        }
        

        /// <summary>
        /// Resets all six keys, cascades into the referenced unlock item, then reloads every field
        /// so memory matches the restored data.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, isunlockKey );
    GDEDataManager.ResetToDefault( _key, isunlockableKey );
    GDEDataManager.ResetToDefault( _key, unLockItemKey );
    GDEDataManager.ResetToDefault( _key, resouceKey );
    GDEDataManager.ResetToDefault( _key, iconKey );
    GDEDataManager.ResetToDefault( _key, paintcolorKey );
    
            // Repeats the unLockItem key reset and additionally calls ResetAll on the referenced
            // record, which the key reset alone does not do.
            Reset_unLockItem();

            // Reloading through LoadFromDict rebuilds both layers. If Get yields no dictionary,
            // only the persisted read runs.
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }
        #endregion
    }
}
