/*
 * Holds two serializable records, one for a level and one for a mission type. Each record's fields
 * are filled first from a data dictionary and then replaced by any per-field values already saved
 * through GDEDataManager. Each record's name lives in _key, and every field is stored under the
 * composite name _key + "_" + field key, so the key must be set before values are read or written.
 * Assigning a property writes to the saved store only when the value actually changes, while the
 * two lists are written only by their explicit Set_ methods. The Reset_ methods ask GDEDataManager
 * to restore a default, fetch the record's dictionary again and reread the affected fields from
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExtensityMethodLibrary;

namespace GameDataEditor
{
	/// <summary>
	/// Level record: twelve scalar fields exposed as write-through properties, plus two public
	/// lists that are saved only on request. Both classes here repeat one per-field pattern across
	/// key, property, load line and reset method, so adding or renaming a field means touching each
	/// of those places.
	/// </summary>
	[System.Serializable]
	public class GDELevelData : IGDEData, IGDEPropertyIsunlock, IGDEPropertyIsFinish, IGDEPropertyOneWayFlag, IGDEPropertyMultiReward, IGDEPropertyInitTrafficNpcMaxCount, IGDEPropertyTaskReward, IGDEPropertyHighestScore, IGDEPropertyTime, IGDEPropertyShowName, IGDEPropertyBelongGameMode, IGDEPropertyBelongScene, IGDEPropertyTaskInfo
	{
		/// <summary>
        /// 读取本地key="isunlock"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private bool _isunlock;
		
		/// <summary>
        /// 读取本地key="isFinish"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private bool _isFinish;
		
		/// <summary>
        /// 读取本地key="oneWayFlag"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private bool _oneWayFlag;
		
		/// <summary>
        /// 读取本地key="multiReward"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private int _multiReward;
		
		/// <summary>
        /// 读取本地key="initTrafficNpcMaxCount"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private int _initTrafficNpcMaxCount;
		
		/// <summary>
        /// 读取本地key="taskReward"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private int _taskReward;
		
		/// <summary>
        /// 读取本地key="highestScore"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private int _highestScore;
		
		/// <summary>
        /// 读取本地key="Time"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private float _Time;
		
		/// <summary>
        /// 读取本地key="showName"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _showName;
		
		/// <summary>
        /// 读取本地key="belongGameMode"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _belongGameMode;
		
		/// <summary>
        /// 读取本地key="belongScene"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _belongScene;
		
		/// <summary>
        /// 读取本地key="taskInfo"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _taskInfo;
		

		/// <summary>
        /// （描述字段，可删除）是否通过教学等级
        /// </summary>
		public System.Collections.Generic.List<int> dataList1;
		
		/// <summary>
        /// （描述字段，可删除）记录通过教学等级的用时
        /// </summary>
		public System.Collections.Generic.List<float> dataList2;
		


		
		#region Constructors

		/// <summary>
		/// Leaves _key empty, so until LoadFromDict or LoadFromSavedData assigns a key, property
		/// writes go to names with a bare prefix, for example "_isunlock".
		/// </summary>
		public GDELevelData()
		{
			_key = string.Empty;
		}
		
		/// <summary>
		/// Only stores the key; no value is read here, so every field keeps its C# default (false,
		/// 0 or null) until one of the load methods runs.
		/// </summary>
		public GDELevelData(string key)
		{
			_key = key;
		}
		
		#endregion

		#region Key Variables

		/// <summary>
		/// Each name serves twice: as the lookup key in the data dictionary and as the suffix of
		/// the saved-data name. Renaming one means values saved under the old name are no longer
		/// found, and the dictionary entry is no longer read.
		/// </summary>
		private static string isunlockKey = "isunlock";
		private static string isFinishKey = "isFinish";
		private static string oneWayFlagKey = "oneWayFlag";
		private static string multiRewardKey = "multiReward";
		private static string initTrafficNpcMaxCountKey = "initTrafficNpcMaxCount";
		private static string taskRewardKey = "taskReward";
		private static string highestScoreKey = "highestScore";
		private static string TimeKey = "Time";
		private static string showNameKey = "showName";
		private static string belongGameModeKey = "belongGameMode";
		private static string belongSceneKey = "belongScene";
		private static string taskInfoKey = "taskInfo";
		/// <summary>
		/// The two list keys have no matching property; they are used only by the Set_, Reset_ and
		/// load methods for dataList1 and dataList2.
		/// </summary>
		private static string dataList1Key = "dataList1";
		private static string dataList2Key = "dataList2";
		
		#endregion
			
		#region properties

		/// <summary>
        /// 读取本地key="isunlock"的值，如果没有，则为数据中的值
        /// </summary>
		public bool isunlock
		{ 
			get 
			{ 
				return _isunlock; 
			} 
			// The equality check skips the write when the value is unchanged, so assigning the
			// current value again makes no SetBool call and creates no saved entry.
			set 
			{
				if (_isunlock != value)
				{ 
					_isunlock = value;
					// Example: with _key "Level1", setting isunlock to true stores true under
					// "Level1_isunlock", which LoadFromSavedData later prefers over the dictionary
					// value.
					GDEDataManager.SetBool(_key + "_" + isunlockKey, _isunlock);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="isFinish"的值，如果没有，则为数据中的值
        /// </summary>
		public bool isFinish
		{ 
			get 
			{ 
				return _isFinish; 
			} 
			set 
			{
				if (_isFinish != value)
				{ 
					_isFinish = value;
					GDEDataManager.SetBool(_key + "_" + isFinishKey, _isFinish);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="oneWayFlag"的值，如果没有，则为数据中的值
        /// </summary>
		public bool oneWayFlag
		{ 
			get 
			{ 
				return _oneWayFlag; 
			} 
			set 
			{
				if (_oneWayFlag != value)
				{ 
					_oneWayFlag = value;
					GDEDataManager.SetBool(_key + "_" + oneWayFlagKey, _oneWayFlag);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="multiReward"的值，如果没有，则为数据中的值
        /// </summary>
		public int multiReward
		{ 
			get 
			{ 
				return _multiReward; 
			} 
			set 
			{
				// Example: with _key "Level1", changing multiReward from 1 to 2 stores 2 under
				// "Level1_multiReward"; assigning 2 a second time stores nothing.
				if (_multiReward != value)
				{ 
					_multiReward = value;
					GDEDataManager.SetInt(_key + "_" + multiRewardKey, _multiReward);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="initTrafficNpcMaxCount"的值，如果没有，则为数据中的值
        /// </summary>
		public int initTrafficNpcMaxCount
		{ 
			get 
			{ 
				return _initTrafficNpcMaxCount; 
			} 
			set 
			{
				if (_initTrafficNpcMaxCount != value)
				{ 
					_initTrafficNpcMaxCount = value;
					GDEDataManager.SetInt(_key + "_" + initTrafficNpcMaxCountKey, _initTrafficNpcMaxCount);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="taskReward"的值，如果没有，则为数据中的值
        /// </summary>
		public int taskReward
		{ 
			get 
			{ 
				return _taskReward; 
			} 
			set 
			{
				if (_taskReward != value)
				{ 
					_taskReward = value;
					GDEDataManager.SetInt(_key + "_" + taskRewardKey, _taskReward);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="highestScore"的值，如果没有，则为数据中的值
        /// </summary>
		public int highestScore
		{ 
			get 
			{ 
				return _highestScore; 
			} 
			set 
			{
				// The setter compares only for equality, so a lower score replaces a higher one
				// just as readily; any ordering rule has to be applied by the caller.
				if (_highestScore != value)
				{ 
					_highestScore = value;
					GDEDataManager.SetInt(_key + "_" + highestScoreKey, _highestScore);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="Time"的值，如果没有，则为数据中的值
        /// </summary>
		public float Time
		{ 
			get 
			{ 
				return _Time; 
			} 
			set 
			{
				// Float values are compared exactly, so any difference, however small, triggers a
				// SetFloat call.
				if (_Time != value)
				{ 
					_Time = value;
					GDEDataManager.SetFloat(_key + "_" + TimeKey, _Time);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="showName"的值，如果没有，则为数据中的值
        /// </summary>
		public string showName
		{ 
			get 
			{ 
				return _showName; 
			} 
			set 
			{
				// Strings are compared by content, so a different instance with the same text is
				// not written; assigning null over existing text does write, passing null to
				// SetString.
				if (_showName != value)
				{ 
					_showName = value;
					GDEDataManager.SetString(_key + "_" + showNameKey, _showName);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="belongGameMode"的值，如果没有，则为数据中的值
        /// </summary>
		public string belongGameMode
		{ 
			get 
			{ 
				return _belongGameMode; 
			} 
			set 
			{
				if (_belongGameMode != value)
				{ 
					_belongGameMode = value;
					GDEDataManager.SetString(_key + "_" + belongGameModeKey, _belongGameMode);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="belongScene"的值，如果没有，则为数据中的值
        /// </summary>
		public string belongScene
		{ 
			get 
			{ 
				return _belongScene; 
			} 
			set 
			{
				if (_belongScene != value)
				{ 
					_belongScene = value;
					GDEDataManager.SetString(_key + "_" + belongSceneKey, _belongScene);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="taskInfo"的值，如果没有，则为数据中的值
        /// </summary>
		public string taskInfo
		{ 
			get 
			{ 
				return _taskInfo; 
			} 
			set 
			{
				if (_taskInfo != value)
				{ 
					_taskInfo = value;
					GDEDataManager.SetString(_key + "_" + taskInfoKey, _taskInfo);
				}
			}
		}
		
		
		/// <summary>
        /// 设置本地的 dataList1（属性描述：（描述字段，可删除）是否通过教学等级）
        /// </summary>
       	public void Set_dataList1()
       	{
       		// The list is a public field, so adding to or editing dataList1 in place changes only
       		// memory; this call is what writes the current list under _key + "_dataList1".
       		GDEDataManager.SetIntList(_key + "_" + dataList1Key, dataList1);
       	}
		
		/// <summary>
        /// 设置本地的 dataList2（属性描述：（描述字段，可删除）记录通过教学等级的用时）
        /// </summary>
       	public void Set_dataList2()
       	{
       		// Same as Set_dataList1 for the float list, stored under _key + "_dataList2"; edits to
       		// dataList2 are not saved until this runs.
       		GDEDataManager.SetFloatList(_key + "_" + dataList2Key, dataList2);
       	}
		#endregion // properties

		/// <summary>
        /// 根据数据字典加载数据
        /// </summary>
		public override void LoadFromDict (string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			
			// With no dictionary, each field keeps whatever it already held, and only saved values
			// can replace it.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// Each TryGet call writes directly into a backing field, bypassing the property
			// setters, so loading never writes back to the saved store. Because these are out
			// parameters, the field is always assigned, even when the key is absent.
			dict.TryGetBool (isunlockKey, out _isunlock);
			dict.TryGetBool (isFinishKey, out _isFinish);
			dict.TryGetBool (oneWayFlagKey, out _oneWayFlag);
			dict.TryGetInt (multiRewardKey, out _multiReward);
			dict.TryGetInt (initTrafficNpcMaxCountKey, out _initTrafficNpcMaxCount);
			dict.TryGetInt (taskRewardKey, out _taskReward);
			dict.TryGetInt (highestScoreKey, out _highestScore);
			dict.TryGetFloat (TimeKey, out _Time);
			dict.TryGetString (showNameKey, out _showName);
			dict.TryGetString (belongGameModeKey, out _belongGameMode);
			dict.TryGetString (belongSceneKey, out _belongScene);
			dict.TryGetString (taskInfoKey, out _taskInfo);
			// The lists are replaced by reference, not merged, so the previously held list is
			// dropped from this record.
			dict.TryGetIntList (dataList1Key, out dataList1);
			dict.TryGetFloatList (dataList2Key, out dataList2);
			
			// Must stay after the dictionary reads: the values just read become the fallbacks
			// passed to each Get call, so a saved value replaces them and an absent one leaves
			// them. If this line came first, the dictionary would overwrite saved player values.
			LoadFromSavedData(dataKey);
		}
		
		
		/// <summary>
        /// 从本地加载数据
        /// </summary>
		public override void LoadFromSavedData (string dataKey)
		{	
			// Can be called on its own, in which case each field's current value (for a fresh
			// object, the C# default) serves as the fallback.
			_key = dataKey;
			
			_isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
			_isFinish = GDEDataManager.GetBool(_key + "_" + isFinishKey, _isFinish);
			_oneWayFlag = GDEDataManager.GetBool(_key + "_" + oneWayFlagKey, _oneWayFlag);
			_multiReward = GDEDataManager.GetInt(_key + "_" + multiRewardKey, _multiReward);
			_initTrafficNpcMaxCount = GDEDataManager.GetInt(_key + "_" + initTrafficNpcMaxCountKey, _initTrafficNpcMaxCount);
			_taskReward = GDEDataManager.GetInt(_key + "_" + taskRewardKey, _taskReward);
			// Example: with _key "Level1" and nothing saved under "Level1_highestScore", the
			// dictionary value stays; once the setter has stored 500 there, the next load yields
			// 500.
			_highestScore = GDEDataManager.GetInt(_key + "_" + highestScoreKey, _highestScore);
			_Time = GDEDataManager.GetFloat(_key + "_" + TimeKey, _Time);
			_showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
			_belongGameMode = GDEDataManager.GetString(_key + "_" + belongGameModeKey, _belongGameMode);
			_belongScene = GDEDataManager.GetString(_key + "_" + belongSceneKey, _belongScene);
			_taskInfo = GDEDataManager.GetString(_key + "_" + taskInfoKey, _taskInfo);
			// Like the dictionary read, this replaces the list reference rather than filling the
			// existing list.
			dataList1 = GDEDataManager.GetIntList(_key + "_" + dataList1Key, dataList1);
			dataList2 = GDEDataManager.GetFloatList(_key + "_" + dataList2Key, dataList2);
		}


		
		#region Reset Functions
		
		/// <summary>
        /// 回滚到key="isunlock"的默认值
        /// </summary>
        public void Reset_isunlock()
		{
			// Order matters: the default is restored first, then the record's dictionary is
			// fetched again and only this one field is reread. Every other field keeps its
			// in-memory value.
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			Dictionary<string,object> dict;
			// dict is used on the next line without a null check, so this method needs
			// GDEDataManager.Get to return a dictionary for _key.
			GDEDataManager.Get(_key, out dict);
			// The field is set directly rather than through the property, so no SetBool call
			// follows the reset.
			dict.TryGetBool(isunlockKey, out _isunlock);
		}
		
		/// <summary>
        /// 回滚到key="isFinish"的默认值
        /// </summary>
        public void Reset_isFinish()
		{
			GDEDataManager.ResetToDefault(_key, isFinishKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(isFinishKey, out _isFinish);
		}
		
		/// <summary>
        /// 回滚到key="oneWayFlag"的默认值
        /// </summary>
        public void Reset_oneWayFlag()
		{
			GDEDataManager.ResetToDefault(_key, oneWayFlagKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(oneWayFlagKey, out _oneWayFlag);
		}
		
		/// <summary>
        /// 回滚到key="multiReward"的默认值
        /// </summary>
        public void Reset_multiReward()
		{
			GDEDataManager.ResetToDefault(_key, multiRewardKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(multiRewardKey, out _multiReward);
		}
		
		/// <summary>
        /// 回滚到key="initTrafficNpcMaxCount"的默认值
        /// </summary>
        public void Reset_initTrafficNpcMaxCount()
		{
			GDEDataManager.ResetToDefault(_key, initTrafficNpcMaxCountKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(initTrafficNpcMaxCountKey, out _initTrafficNpcMaxCount);
		}
		
		/// <summary>
        /// 回滚到key="taskReward"的默认值
        /// </summary>
        public void Reset_taskReward()
		{
			GDEDataManager.ResetToDefault(_key, taskRewardKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(taskRewardKey, out _taskReward);
		}
		
		/// <summary>
        /// 回滚到key="highestScore"的默认值
        /// </summary>
        public void Reset_highestScore()
		{
			GDEDataManager.ResetToDefault(_key, highestScoreKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(highestScoreKey, out _highestScore);
		}
		
		/// <summary>
        /// 回滚到key="Time"的默认值
        /// </summary>
        public void Reset_Time()
		{
			GDEDataManager.ResetToDefault(_key, TimeKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(TimeKey, out _Time);
		}
		
		/// <summary>
        /// 回滚到key="showName"的默认值
        /// </summary>
        public void Reset_showName()
		{
			GDEDataManager.ResetToDefault(_key, showNameKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(showNameKey, out _showName);
		}
		
		/// <summary>
        /// 回滚到key="belongGameMode"的默认值
        /// </summary>
        public void Reset_belongGameMode()
		{
			GDEDataManager.ResetToDefault(_key, belongGameModeKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(belongGameModeKey, out _belongGameMode);
		}
		
		/// <summary>
        /// 回滚到key="belongScene"的默认值
        /// </summary>
        public void Reset_belongScene()
		{
			GDEDataManager.ResetToDefault(_key, belongSceneKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(belongSceneKey, out _belongScene);
		}
		
		/// <summary>
        /// 回滚到key="taskInfo"的默认值
        /// </summary>
        public void Reset_taskInfo()
		{
			GDEDataManager.ResetToDefault(_key, taskInfoKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(taskInfoKey, out _taskInfo);
		}
		
		
		/// <summary>
        /// 回滚到key="dataList1"的默认值（属性描述：（描述字段，可删除）是否通过教学等级）
        /// </summary>
		public void Reset_dataList1()
		{
			GDEDataManager.ResetToDefault(_key, dataList1Key);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// Replaces dataList1 with the list now in the dictionary; callers still holding the
			// previous reference keep the old list.
			dict.TryGetIntList(dataList1Key, out dataList1);
		}
		
		/// <summary>
        /// 回滚到key="dataList2"的默认值（属性描述：（描述字段，可删除）记录通过教学等级的用时）
        /// </summary>
		public void Reset_dataList2()
		{
			GDEDataManager.ResetToDefault(_key, dataList2Key);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatList(dataList2Key, out dataList2);
		}
		
		        
        /// <summary>
        /// 回滚所有属性到默认值
        /// </summary>
        public void ResetAll()
		{
			// All fourteen keys are listed here. A field added to the class must be added here
			// too, or its saved value will still be found by the reload below.
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			GDEDataManager.ResetToDefault(_key, isFinishKey);
			GDEDataManager.ResetToDefault(_key, showNameKey);
			GDEDataManager.ResetToDefault(_key, multiRewardKey);
			GDEDataManager.ResetToDefault(_key, belongGameModeKey);
			GDEDataManager.ResetToDefault(_key, oneWayFlagKey);
			GDEDataManager.ResetToDefault(_key, belongSceneKey);
			GDEDataManager.ResetToDefault(_key, TimeKey);
			GDEDataManager.ResetToDefault(_key, dataList1Key);
			GDEDataManager.ResetToDefault(_key, dataList2Key);
			GDEDataManager.ResetToDefault(_key, initTrafficNpcMaxCountKey);
			GDEDataManager.ResetToDefault(_key, taskRewardKey);
			GDEDataManager.ResetToDefault(_key, taskInfoKey);
			GDEDataManager.ResetToDefault(_key, highestScoreKey);

			
			// One fetch after all the resets, instead of one per field as in the Reset_ methods.
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// Reusing LoadFromDict rereads every field and then applies LoadFromSavedData, so any
			// saved entry that ResetToDefault leaves in place still wins. If dict is null,
			// LoadFromDict falls back to the saved-data path alone.
			LoadFromDict(_key, dict);
		}

		#endregion

	}
}
namespace GameDataEditor
{
	/// <summary>
	/// Mission type record: ten scalar fields and no lists, using the same write-through, two-stage
	/// load and reset pattern as the level record. Its Reset_ methods have the same need for a
	/// non-null dictionary from GDEDataManager.Get.
	/// </summary>
	[System.Serializable]
	public class GDEMissionTypeData : IGDEData, IGDEPropertyIsAccumulative, IGDEPropertyIsForwardCounter, IGDEPropertyIsSpecialTargetValue, IGDEPropertyShowOrder, IGDEPropertyMissionTypeName, IGDEPropertyDescription, IGDEPropertyConditionDescription, IGDEPropertyValueUnit, IGDEPropertyValueFormat, IGDEPropertyInfo
	{
		/// <summary>
        /// 读取本地key="isAccumulative"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private bool _isAccumulative;
		
		/// <summary>
        /// 读取本地key="isForwardCounter"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private bool _isForwardCounter;
		
		/// <summary>
        /// 读取本地key="isSpecialTargetValue"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private bool _isSpecialTargetValue;
		
		/// <summary>
        /// 读取本地key="showOrder"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private int _showOrder;
		
		/// <summary>
        /// 读取本地key="missionTypeName"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _missionTypeName;
		
		/// <summary>
        /// 读取本地key="description"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _description;
		
		/// <summary>
        /// 读取本地key="conditionDescription"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _conditionDescription;
		
		/// <summary>
        /// 读取本地key="valueUnit"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _valueUnit;
		
		/// <summary>
        /// 读取本地key="valueFormat"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _valueFormat;
		
		/// <summary>
        /// 读取本地key="info"的值，如果没有，则为数据中的值
        /// </summary>
		[UnityEngine.SerializeField]
		private string _info;
		


		
		#region Constructors

		/// <summary>
		/// As with the level record, an empty key makes saved names start with "_", such as
		/// "_showOrder".
		/// </summary>
		public GDEMissionTypeData()
		{
			_key = string.Empty;
		}
		
		public GDEMissionTypeData(string key)
		{
			_key = key;
		}
		
		#endregion

		#region Key Variables

		/// <summary>
		/// Same double role as the level keys: dictionary lookup name and saved-name suffix, so
		/// renaming any of them leaves earlier saved values unread.
		/// </summary>
		private static string isAccumulativeKey = "isAccumulative";
		private static string isForwardCounterKey = "isForwardCounter";
		private static string isSpecialTargetValueKey = "isSpecialTargetValue";
		private static string showOrderKey = "showOrder";
		private static string missionTypeNameKey = "missionTypeName";
		private static string descriptionKey = "description";
		private static string conditionDescriptionKey = "conditionDescription";
		private static string valueUnitKey = "valueUnit";
		private static string valueFormatKey = "valueFormat";
		private static string infoKey = "info";
		
		#endregion
			
		#region properties

		/// <summary>
        /// 读取本地key="isAccumulative"的值，如果没有，则为数据中的值
        /// </summary>
		public bool isAccumulative
		{ 
			get 
			{ 
				return _isAccumulative; 
			} 
			set 
			{
				// Only a changed value reaches SetBool; assigning false to a field that is already
				// false makes no call.
				if (_isAccumulative != value)
				{ 
					_isAccumulative = value;
					GDEDataManager.SetBool(_key + "_" + isAccumulativeKey, _isAccumulative);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="isForwardCounter"的值，如果没有，则为数据中的值
        /// </summary>
		public bool isForwardCounter
		{ 
			get 
			{ 
				return _isForwardCounter; 
			} 
			set 
			{
				if (_isForwardCounter != value)
				{ 
					_isForwardCounter = value;
					GDEDataManager.SetBool(_key + "_" + isForwardCounterKey, _isForwardCounter);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="isSpecialTargetValue"的值，如果没有，则为数据中的值
        /// </summary>
		public bool isSpecialTargetValue
		{ 
			get 
			{ 
				return _isSpecialTargetValue; 
			} 
			set 
			{
				if (_isSpecialTargetValue != value)
				{ 
					_isSpecialTargetValue = value;
					GDEDataManager.SetBool(_key + "_" + isSpecialTargetValueKey, _isSpecialTargetValue);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="showOrder"的值，如果没有，则为数据中的值
        /// </summary>
		public int showOrder
		{ 
			get 
			{ 
				return _showOrder; 
			} 
			set 
			{
				// Example: with _key "Daily", changing showOrder from 2 to 3 stores 3 under
				// "Daily_showOrder"; assigning 3 again stores nothing.
				if (_showOrder != value)
				{ 
					_showOrder = value;
					GDEDataManager.SetInt(_key + "_" + showOrderKey, _showOrder);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="missionTypeName"的值，如果没有，则为数据中的值
        /// </summary>
		public string missionTypeName
		{ 
			get 
			{ 
				return _missionTypeName; 
			} 
			set 
			{
				if (_missionTypeName != value)
				{ 
					_missionTypeName = value;
					GDEDataManager.SetString(_key + "_" + missionTypeNameKey, _missionTypeName);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="description"的值，如果没有，则为数据中的值
        /// </summary>
		public string description
		{ 
			get 
			{ 
				return _description; 
			} 
			set 
			{
				// Content comparison again: setting the same text makes no SetString call, while
				// setting null over text passes null to SetString.
				if (_description != value)
				{ 
					_description = value;
					GDEDataManager.SetString(_key + "_" + descriptionKey, _description);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="conditionDescription"的值，如果没有，则为数据中的值
        /// </summary>
		public string conditionDescription
		{ 
			get 
			{ 
				return _conditionDescription; 
			} 
			set 
			{
				if (_conditionDescription != value)
				{ 
					_conditionDescription = value;
					GDEDataManager.SetString(_key + "_" + conditionDescriptionKey, _conditionDescription);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="valueUnit"的值，如果没有，则为数据中的值
        /// </summary>
		public string valueUnit
		{ 
			get 
			{ 
				return _valueUnit; 
			} 
			set 
			{
				if (_valueUnit != value)
				{ 
					_valueUnit = value;
					GDEDataManager.SetString(_key + "_" + valueUnitKey, _valueUnit);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="valueFormat"的值，如果没有，则为数据中的值
        /// </summary>
		public string valueFormat
		{ 
			get 
			{ 
				return _valueFormat; 
			} 
			set 
			{
				if (_valueFormat != value)
				{ 
					_valueFormat = value;
					GDEDataManager.SetString(_key + "_" + valueFormatKey, _valueFormat);
				}
			}
		}
		
		/// <summary>
        /// 读取本地key="info"的值，如果没有，则为数据中的值
        /// </summary>
		public string info
		{ 
			get 
			{ 
				return _info; 
			} 
			set 
			{
				if (_info != value)
				{ 
					_info = value;
					GDEDataManager.SetString(_key + "_" + infoKey, _info);
				}
			}
		}
		
		
		#endregion // properties

		/// <summary>
        /// 根据数据字典加载数据
        /// </summary>
		public override void LoadFromDict (string dataKey, Dictionary<string, object> dict)
		{
			// Same two-stage load as the level record: dictionary values first, then saved values
			// laid over them.
			_key = dataKey;
			
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// out writes go straight into the backing fields, so no Set call is made while
			// loading, and each field is assigned even when its key is missing.
			dict.TryGetBool (isAccumulativeKey, out _isAccumulative);
			dict.TryGetBool (isForwardCounterKey, out _isForwardCounter);
			dict.TryGetBool (isSpecialTargetValueKey, out _isSpecialTargetValue);
			dict.TryGetInt (showOrderKey, out _showOrder);
			dict.TryGetString (missionTypeNameKey, out _missionTypeName);
			dict.TryGetString (descriptionKey, out _description);
			dict.TryGetString (conditionDescriptionKey, out _conditionDescription);
			dict.TryGetString (valueUnitKey, out _valueUnit);
			dict.TryGetString (valueFormatKey, out _valueFormat);
			dict.TryGetString (infoKey, out _info);
			
			// Must stay last; moved before the TryGet lines, the dictionary would overwrite saved
			// values.
			LoadFromSavedData(dataKey);
		}
		
		
		/// <summary>
        /// 从本地加载数据
        /// </summary>
		public override void LoadFromSavedData (string dataKey)
		{	
			_key = dataKey;
			
			// Each read falls back to the value the field already holds, so the result depends on
			// whether LoadFromDict filled the fields first.
			_isAccumulative = GDEDataManager.GetBool(_key + "_" + isAccumulativeKey, _isAccumulative);
			_isForwardCounter = GDEDataManager.GetBool(_key + "_" + isForwardCounterKey, _isForwardCounter);
			_isSpecialTargetValue = GDEDataManager.GetBool(_key + "_" + isSpecialTargetValueKey, _isSpecialTargetValue);
			_showOrder = GDEDataManager.GetInt(_key + "_" + showOrderKey, _showOrder);
			_missionTypeName = GDEDataManager.GetString(_key + "_" + missionTypeNameKey, _missionTypeName);
			_description = GDEDataManager.GetString(_key + "_" + descriptionKey, _description);
			_conditionDescription = GDEDataManager.GetString(_key + "_" + conditionDescriptionKey, _conditionDescription);
			_valueUnit = GDEDataManager.GetString(_key + "_" + valueUnitKey, _valueUnit);
			_valueFormat = GDEDataManager.GetString(_key + "_" + valueFormatKey, _valueFormat);
			_info = GDEDataManager.GetString(_key + "_" + infoKey, _info);
		}


		
		#region Reset Functions
		
		/// <summary>
        /// 回滚到key="isAccumulative"的默认值
        /// </summary>
        public void Reset_isAccumulative()
		{
			// Restores the default, fetches the dictionary again, and rereads only isAccumulative;
			// other fields keep their current values.
			GDEDataManager.ResetToDefault(_key, isAccumulativeKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// The field is written directly, so nothing is saved back after the reset.
			dict.TryGetBool(isAccumulativeKey, out _isAccumulative);
		}
		
		/// <summary>
        /// 回滚到key="isForwardCounter"的默认值
        /// </summary>
        public void Reset_isForwardCounter()
		{
			GDEDataManager.ResetToDefault(_key, isForwardCounterKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(isForwardCounterKey, out _isForwardCounter);
		}
		
		/// <summary>
        /// 回滚到key="isSpecialTargetValue"的默认值
        /// </summary>
        public void Reset_isSpecialTargetValue()
		{
			GDEDataManager.ResetToDefault(_key, isSpecialTargetValueKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(isSpecialTargetValueKey, out _isSpecialTargetValue);
		}
		
		/// <summary>
        /// 回滚到key="showOrder"的默认值
        /// </summary>
        public void Reset_showOrder()
		{
			GDEDataManager.ResetToDefault(_key, showOrderKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(showOrderKey, out _showOrder);
		}
		
		/// <summary>
        /// 回滚到key="missionTypeName"的默认值
        /// </summary>
        public void Reset_missionTypeName()
		{
			GDEDataManager.ResetToDefault(_key, missionTypeNameKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(missionTypeNameKey, out _missionTypeName);
		}
		
		/// <summary>
        /// 回滚到key="description"的默认值
        /// </summary>
        public void Reset_description()
		{
			GDEDataManager.ResetToDefault(_key, descriptionKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(descriptionKey, out _description);
		}
		
		/// <summary>
        /// 回滚到key="conditionDescription"的默认值
        /// </summary>
        public void Reset_conditionDescription()
		{
			GDEDataManager.ResetToDefault(_key, conditionDescriptionKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(conditionDescriptionKey, out _conditionDescription);
		}
		
		/// <summary>
        /// 回滚到key="valueUnit"的默认值
        /// </summary>
        public void Reset_valueUnit()
		{
			GDEDataManager.ResetToDefault(_key, valueUnitKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(valueUnitKey, out _valueUnit);
		}
		
		/// <summary>
        /// 回滚到key="valueFormat"的默认值
        /// </summary>
        public void Reset_valueFormat()
		{
			GDEDataManager.ResetToDefault(_key, valueFormatKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(valueFormatKey, out _valueFormat);
		}
		
		/// <summary>
        /// 回滚到key="info"的默认值
        /// </summary>
        public void Reset_info()
		{
			GDEDataManager.ResetToDefault(_key, infoKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(infoKey, out _info);
		}
		
		        
        /// <summary>
        /// 回滚所有属性到默认值
        /// </summary>
        public void ResetAll()
		{
			// Covers all ten keys; a new field needs a line here as well, or its saved value
			// survives ResetAll.
			GDEDataManager.ResetToDefault(_key, isAccumulativeKey);
			GDEDataManager.ResetToDefault(_key, isForwardCounterKey);
			GDEDataManager.ResetToDefault(_key, isSpecialTargetValueKey);
			GDEDataManager.ResetToDefault(_key, missionTypeNameKey);
			GDEDataManager.ResetToDefault(_key, descriptionKey);
			GDEDataManager.ResetToDefault(_key, conditionDescriptionKey);
			GDEDataManager.ResetToDefault(_key, valueUnitKey);
			GDEDataManager.ResetToDefault(_key, valueFormatKey);
			GDEDataManager.ResetToDefault(_key, showOrderKey);
			GDEDataManager.ResetToDefault(_key, infoKey);

			
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// Reloads every field through LoadFromDict, which ends with LoadFromSavedData, so
			// saved entries still present after the resets override the dictionary values.
			LoadFromDict(_key, dict);
		}

		#endregion

	}
}
