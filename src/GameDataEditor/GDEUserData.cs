/*
 * Holds one user record's values (ints, floats, a string and two linked records) in memory and
 * mirrors each one into GDEDataManager's saved store. Each field is stored under a key made of the
 * record key, an underscore and the field name. Loading has two layers: LoadFromDict reads values
 * from a dictionary, then LoadFromSavedData lays any saved values over them. Property setters
 * write through to the store only when a value changes. The Reset methods have the manager restore
 * a field's default and then reread it from the manager's dictionary for this key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Serializable, together with SerializeField on the private fields, lets Unity serialize the
    /// backing values; _key and the overridden Load methods come from the IGDEData base.
    /// </summary>
    [System.Serializable]
    public class GDEUserData : IGDEData, IGDEPropertyBeamDayIntensity, IGDEPropertyBeamNightIntensity, IGDEPropertyMoney, IGDEPropertyNormalModeAddTime, IGDEPropertyNowcar, IGDEPropertyNowlevel, IGDEPropertyNowMode, IGDEPropertyNowScene, IGDEPropertyNowTrackModelevel, IGDEPropertyTrackModeAddTime
    {
        /// <summary>
        /// Backing fields are the in-memory copy; getters return only these and never read the
        /// store.
        /// </summary>
        [SerializeField]
        private int _money;
        [SerializeField]
        private int _nowlevel;
        [SerializeField]
        private int _nowTrackModelevel;
        [SerializeField]
        private float _BeamDayIntensity;
        [SerializeField]
        private float _BeamNightIntensity;
        [SerializeField]
        private float _normalModeAddTime;
        [SerializeField]
        private float _trackModeAddTime;
        [SerializeField]
        private string _nowcar;
        /// <summary>
        /// The two linked records are stored with SetCustom and, on load, found by key in
        /// GDEDataManager.DataDictionary.
        /// </summary>
        [SerializeField]
        private GDESceneData _nowScene;
        [SerializeField]
        private GDEGameModeData _nowMode;

        /// <summary>
        /// The key stays empty until a Load method assigns one, and every store key below is built
        /// from it.
        /// </summary>
        public GDEUserData()
        {
            _key = string.Empty;
        }
        
        /// <summary>
        /// The key prefixes every store key, e.g. key "user" stores money as "user_money".
        /// </summary>
        public GDEUserData (string key)
        {
            _key = key;
        }

        /// <summary>
        /// These names serve twice: as lookup keys into the dictionary passed to LoadFromDict and
        /// as suffixes of the saved-store keys.
        /// </summary>
        private static string moneyKey = "money";
        private static string nowlevelKey = "nowlevel";
        private static string nowTrackModelevelKey = "nowTrackModelevel";
        private static string BeamDayIntensityKey = "BeamDayIntensity";
        private static string BeamNightIntensityKey = "BeamNightIntensity";
        private static string normalModeAddTimeKey = "normalModeAddTime";
        private static string trackModeAddTimeKey = "trackModeAddTime";
        private static string nowcarKey = "nowcar";
        private static string nowSceneKey = "nowScene";
        private static string nowModeKey = "nowMode";

        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                // Assigning the value the field already holds does nothing, so the store is
                // written only on a real change.
                if( _money != value)
                {
                    _money = value;
                    GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
                }
            }
        }
        
        public int nowlevel
        {
            get
            {
                return _nowlevel;
            }
            set
            {
                if( _nowlevel != value)
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel);
                }
            }
        }
        
        public int nowTrackModelevel
        {
            get
            {
                return _nowTrackModelevel;
            }
            set
            {
                if( _nowTrackModelevel != value)
                {
                    _nowTrackModelevel = value;
                    GDEDataManager.SetInt(_key + "_" + nowTrackModelevelKey, _nowTrackModelevel);
                }
            }
        }
        
        public float BeamDayIntensity
        {
            get
            {
                return _BeamDayIntensity;
            }
            set
            {
                // Floats are compared exactly, so any tiny difference counts as a change; NaN
                // never equals itself, so assigning NaN writes every time.
                if( _BeamDayIntensity != value)
                {
                    _BeamDayIntensity = value;
                    GDEDataManager.SetFloat(_key + "_" + BeamDayIntensityKey, _BeamDayIntensity);
                }
            }
        }
        
        public float BeamNightIntensity
        {
            get
            {
                return _BeamNightIntensity;
            }
            set
            {
                if( _BeamNightIntensity != value)
                {
                    _BeamNightIntensity = value;
                    GDEDataManager.SetFloat(_key + "_" + BeamNightIntensityKey, _BeamNightIntensity);
                }
            }
        }
        
        public float normalModeAddTime
        {
            get
            {
                return _normalModeAddTime;
            }
            set
            {
                if( _normalModeAddTime != value)
                {
                    _normalModeAddTime = value;
                    GDEDataManager.SetFloat(_key + "_" + normalModeAddTimeKey, _normalModeAddTime);
                }
            }
        }
        
        public float trackModeAddTime
        {
            get
            {
                return _trackModeAddTime;
            }
            set
            {
                if( _trackModeAddTime != value)
                {
                    _trackModeAddTime = value;
                    GDEDataManager.SetFloat(_key + "_" + trackModeAddTimeKey, _trackModeAddTime);
                }
            }
        }
        
        public string nowcar
        {
            get
            {
                return _nowcar;
            }
            set
            {
                // C# string != compares contents, so an equal string held in a different instance
                // does not trigger a write.
                if( _nowcar != value)
                {
                    _nowcar = value;
                    GDEDataManager.SetString(_key + "_" + nowcarKey, _nowcar);
                }
            }
        }
        
        public GDESceneData nowScene
        {
            get
            {
                return _nowScene;
            }
            set
            {
                if(  _nowScene !=  value)
                {
                    _nowScene = value;
                    // SetCustom records the linked scene record under this user's key, so
                    // LoadFromSavedData can restore the link later.
                    GDEDataManager.SetCustom<GDESceneData>(_key + "_" + nowSceneKey, _nowScene);
                }
            }
        }
        
        public GDEGameModeData nowMode
        {
            get
            {
                return _nowMode;
            }
            set
            {
                if(  _nowMode !=  value)
                {
                    _nowMode = value;
                    GDEDataManager.SetCustom<GDEGameModeData>(_key + "_" + nowModeKey, _nowMode);
                }
            }
        }
        

		/// <summary>
		/// The dictionary gives the base values and the saved store then overrides them; the key is
		/// set first because every store key depends on it.
		/// </summary>
		public override void LoadFromDict (string dataKey, Dictionary<string, System.Object> dict)
		{
            _key = dataKey;
            // With no dictionary, only saved values are applied, and each field falls back to
            // whatever it already held.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // Each TryGet call fills its field straight from the dictionary entry with the
            // matching name.
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetInt(nowlevelKey, out _nowlevel);
            dict.TryGetInt(nowTrackModelevelKey, out _nowTrackModelevel);
            dict.TryGetFloat(BeamDayIntensityKey, out _BeamDayIntensity);
            dict.TryGetFloat(BeamNightIntensityKey, out _BeamNightIntensity);
            dict.TryGetFloat(normalModeAddTimeKey, out _normalModeAddTime);
            dict.TryGetFloat(trackModeAddTimeKey, out _trackModeAddTime);
            dict.TryGetString(nowcarKey, out _nowcar);
            string temp;

            // For linked records the dictionary holds only the other record's key as a string,
            // which is looked up in DataDictionary to get the object; temp is reused for both
            // lookups.
            dict.TryGetString(nowSceneKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom<string,System.Object,GDESceneData>(temp, out _nowScene);
            dict.TryGetString(nowModeKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom<string,System.Object,GDEGameModeData>(temp, out _nowMode);


            // This call must come last so that saved values win over the dictionary values read
            // above.
            LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Each Get call passes the current field as its fallback. If the dictionary gave money 100
		/// and the store holds 250, money ends at 250; if nothing is saved, it stays 100.
		/// </summary>
		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
            
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money);
            _nowlevel = GDEDataManager.GetInt( _key + "_" + nowlevelKey, _nowlevel);
            _nowTrackModelevel = GDEDataManager.GetInt( _key + "_" + nowTrackModelevelKey, _nowTrackModelevel);
            _BeamDayIntensity = GDEDataManager.GetFloat( _key + "_" + BeamDayIntensityKey, _BeamDayIntensity);
            _BeamNightIntensity = GDEDataManager.GetFloat( _key + "_" + BeamNightIntensityKey, _BeamNightIntensity);
            _normalModeAddTime = GDEDataManager.GetFloat( _key + "_" + normalModeAddTimeKey, _normalModeAddTime);
            _trackModeAddTime = GDEDataManager.GetFloat( _key + "_" + trackModeAddTimeKey, _trackModeAddTime);
            _nowcar = GDEDataManager.GetString( _key + "_" + nowcarKey, _nowcar);
            _nowScene = GDEDataManager.GetCustom<GDESceneData>( _key + "_" + nowSceneKey, _nowScene);
            _nowMode = GDEDataManager.GetCustom<GDEGameModeData>( _key + "_" + nowModeKey, _nowMode);
		}
        

        /// <summary>
        /// The store is reset first and the dictionary fetched afterwards, so the reread sees the
        /// restored default. The field is set directly rather than through the setter, so this step
        /// does not call SetInt.
        /// </summary>
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault(_key, moneyKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(moneyKey, out _money);
        }

        public void Reset_nowlevel()
        {
            GDEDataManager.ResetToDefault(_key, nowlevelKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(nowlevelKey, out _nowlevel);
        }

        public void Reset_nowTrackModelevel()
        {
            GDEDataManager.ResetToDefault(_key, nowTrackModelevelKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(nowTrackModelevelKey, out _nowTrackModelevel);
        }

        public void Reset_BeamDayIntensity()
        {
            GDEDataManager.ResetToDefault(_key, BeamDayIntensityKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(BeamDayIntensityKey, out _BeamDayIntensity);
        }

        public void Reset_BeamNightIntensity()
        {
            GDEDataManager.ResetToDefault(_key, BeamNightIntensityKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(BeamNightIntensityKey, out _BeamNightIntensity);
        }

        public void Reset_normalModeAddTime()
        {
            GDEDataManager.ResetToDefault(_key, normalModeAddTimeKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(normalModeAddTimeKey, out _normalModeAddTime);
        }

        public void Reset_trackModeAddTime()
        {
            GDEDataManager.ResetToDefault(_key, trackModeAddTimeKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(trackModeAddTimeKey, out _trackModeAddTime);
        }

        public void Reset_nowcar()
        {
            GDEDataManager.ResetToDefault(_key, nowcarKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(nowcarKey, out _nowcar);
        }

        /// <summary>
        /// Restores the default link, resolves it to a record, then lets any saved link override
        /// it, and finally resets every field of the linked record itself.
        /// </summary>
        public void Reset_nowScene()
        {
            GDEDataManager.ResetToDefault(_key, nowSceneKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            string temp;
            dict.TryGetString(nowSceneKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _nowScene);
            // This goes through the property setter, so a resolved record that differs from the
            // current field is written back to the store.
            nowScene = GDEDataManager.GetCustom<GDESceneData>( _key + "_" + nowSceneKey, _nowScene);
            // Resetting the linked record reaches into that record's own fields, beyond this
            // user's reference to it.
            nowScene.ResetAll();
        }

        /// <summary>
        /// Same steps as Reset_nowScene, applied to the linked game-mode record.
        /// </summary>
        public void Reset_nowMode()
        {
            GDEDataManager.ResetToDefault(_key, nowModeKey);
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            string temp;
            dict.TryGetString(nowModeKey, out temp);
            GDEDataManager.DataDictionary.TryGetCustom(temp, out _nowMode);
            // As with nowScene, assignment through the setter writes the link back to the store
            // when it changes.
            nowMode = GDEDataManager.GetCustom<GDEGameModeData>( _key + "_" + nowModeKey, _nowMode);
            nowMode.ResetAll();
        }

        /// <summary>
        /// Restores every field's default, resets the linked records, then reloads all fields so
        /// the in-memory copy matches the store.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, moneyKey);
            GDEDataManager.ResetToDefault(_key, nowlevelKey);
            GDEDataManager.ResetToDefault(_key, nowTrackModelevelKey);
            GDEDataManager.ResetToDefault(_key, nowcarKey);
            GDEDataManager.ResetToDefault(_key, nowSceneKey);
            GDEDataManager.ResetToDefault(_key, nowModeKey);
            GDEDataManager.ResetToDefault(_key, BeamDayIntensityKey);
            GDEDataManager.ResetToDefault(_key, BeamNightIntensityKey);
            GDEDataManager.ResetToDefault(_key, normalModeAddTimeKey);
            GDEDataManager.ResetToDefault(_key, trackModeAddTimeKey);
            
            // These calls also restore defaults inside the linked records, which the loop above
            // leaves alone.
            Reset_nowScene();
            Reset_nowMode();
            Dictionary<string, System.Object> dict;
            GDEDataManager.Get(_key, out dict);
            // LoadFromDict rereads every field from the default dictionary and then applies any
            // saved values, so a null dictionary here leaves only saved values applied.
            LoadFromDict(_key, dict);
        }
    }
}
