/*
 * Holds one high-score record with five plain fields: a flag, a score, a distance, the name of the
 * owning mode and a player name. Values are loaded first from a definition dictionary and then
 * from values GDEDataManager persists under keys made of the record key, an underscore and the
 * field name. Setters write changes straight back. The Reset methods restore defaults and re-read
 * them from the record's dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    [Serializable]
    public class GDEHighScoreData :
        IGDEData,
        IGDEPropertyBelongGameMode,
        IGDEPropertyDistance,
        IGDEPropertyOneWayFlag,
        IGDEPropertyPlayerName,
        IGDEPropertyScore
    {
        #region Variables

        [SerializeField] private bool _oneWayFlag;
        [SerializeField] private int _score;
        [SerializeField] private float _distance;
        [SerializeField] private string _belongGameMode;
        [SerializeField] private string _playerName;

        #endregion

        #region Constructors

        public GDEHighScoreData(){ _key = string.Empty; }

        public GDEHighScoreData( string key ) { _key = key; }

        #endregion

        #region Properties

        /// <summary>
        /// The field name doubles as the dictionary entry name and as the persisted key suffix.
        /// With _key "score1" the setter writes "score1_oneWayFlag".
        /// </summary>
        private static string oneWayFlagKey = "oneWayFlag";

	public bool oneWayFlag
	{
		get{ return _oneWayFlag; }

		set
        {
            if ( _oneWayFlag != value )
            {
				_oneWayFlag = value;
				GDEDataManager.SetBool( _key + "_" + oneWayFlagKey, _oneWayFlag );
			}
		}
	}
        private static string scoreKey = "score";

	public int score
	{
		get{ return _score; }

		set
        {
            // Only a changed score is written, so setting the same score twice produces one SetInt
            // call.
            if ( _score != value )
            {
				_score = value;
				GDEDataManager.SetInt( _key + "_" + scoreKey, _score );
			}
		}
	}
        private static string distanceKey = "distance";

	public float distance
	{
		get{ return _distance; }

		set
        {
            // Floats are compared exactly, so any change, however small, triggers a SetFloat
            // write.
            if ( _distance != value )
            {
				_distance = value;
				GDEDataManager.SetFloat( _key + "_" + distanceKey, _distance );
			}
		}
	}
        private static string belongGameModeKey = "belongGameMode";

	/// <summary>
	/// Kept as a plain string rather than a resolved record; nothing in this class looks it up.
	/// </summary>
	public string belongGameMode
	{
		get{ return _belongGameMode; }

		set
        {
            if ( _belongGameMode != value )
            {
				_belongGameMode = value;
				GDEDataManager.SetString( _key + "_" + belongGameModeKey, _belongGameMode );
			}
		}
	}
        private static string playerNameKey = "playerName";

	public string playerName
	{
		get{ return _playerName; }

		set
        {
            if ( _playerName != value )
            {
				_playerName = value;
				GDEDataManager.SetString( _key + "_" + playerNameKey, _playerName );
			}
		}
	}
        #endregion

        #region Methods

        /// <summary>
        /// Dictionary values are read into the fields first and then handed to LoadFromSavedData,
        /// whose getters receive each field's current value as their second argument. A null
        /// dictionary skips straight to the persisted read.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

                dict.TryGetBool( oneWayFlagKey, out _oneWayFlag );
    dict.TryGetInt( scoreKey, out _score );
    dict.TryGetFloat( distanceKey, out _distance );
    dict.TryGetString( belongGameModeKey, out _belongGameMode );
    dict.TryGetString( playerNameKey, out _playerName );
     
            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Reads all five fields from GDEDataManager, each getter given the field's current value,
        /// so calling this before LoadFromDict works only from what the fields already hold.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
                        _oneWayFlag = GDEDataManager.GetBool( _key + "_" + oneWayFlagKey, _oneWayFlag );
            _score = GDEDataManager.GetInt( _key + "_" + scoreKey, _score );
            _distance = GDEDataManager.GetFloat( _key + "_" + distanceKey, _distance );
            _belongGameMode = GDEDataManager.GetString( _key + "_" + belongGameModeKey, _belongGameMode );
            _playerName = GDEDataManager.GetString( _key + "_" + playerNameKey, _playerName );
        }

        /// <summary>
        /// Restores one field: ResetToDefault for this record's key, then the dictionary is fetched
        /// again and the value is copied into the backing field without a setter write.
        /// </summary>
        public void Reset_oneWayFlag()
        {
            GDEDataManager.ResetToDefault( _key, oneWayFlagKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetBool( oneWayFlagKey, out _oneWayFlag );
        
        }
        
        public void Reset_score()
        {
            GDEDataManager.ResetToDefault( _key, scoreKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetInt( scoreKey, out _score );
        
        }
        
        public void Reset_distance()
        {
            GDEDataManager.ResetToDefault( _key, distanceKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetFloat( distanceKey, out _distance );
        
        }
        
        public void Reset_belongGameMode()
        {
            GDEDataManager.ResetToDefault( _key, belongGameModeKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( belongGameModeKey, out _belongGameMode );
        
        }
        
        public void Reset_playerName()
        {
            GDEDataManager.ResetToDefault( _key, playerNameKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
        dict.TryGetString( playerNameKey, out _playerName );
        
        }
        

        /// <summary>
        /// Resets all five keys and then reloads every field through LoadFromDict. Unlike the
        /// game-mode record, there are no referenced items to cascade into.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, belongGameModeKey );
    GDEDataManager.ResetToDefault( _key, oneWayFlagKey );
    GDEDataManager.ResetToDefault( _key, playerNameKey );
    GDEDataManager.ResetToDefault( _key, distanceKey );
    GDEDataManager.ResetToDefault( _key, scoreKey );
    

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }
        #endregion
    }
}
