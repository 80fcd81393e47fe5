// WARNING
//
// This file has been generated automatically by Game Data Editor.
// Do not manually edit or your changes may be lost.
// Visit http://gamedataeditor.com/docs for more information.
//
//

using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{	
	[System.Serializable]
	public class GDECarData : IGDEData
		 	,IGDEPropertyBodyRotate
		,IGDEPropertyBrakingSpeed
		,IGDEPropertyBrakingSpeedOffset
		,IGDEPropertyEngineAccelerationSpeed
		,IGDEPropertyEngineAccelerationSpeedOffset
		,IGDEPropertyEngineMaxSpeed
		,IGDEPropertyEngineMaxSpeedOffset
		,IGDEPropertyFrame
		,IGDEPropertyFrameLifeCount
		,IGDEPropertyFrameOffset
		,IGDEPropertyHandlingAddSpeed
		,IGDEPropertyHandlingAddSpeedOffset
		,IGDEPropertyHandlingMaxSpeed
		,IGDEPropertyHandlingMaxSpeedOffset
		,IGDEPropertyIcon
		,IGDEPropertyIsunlock
		,IGDEPropertyMaxLevel
		,IGDEPropertyMaxSteer
		,IGDEPropertyNowEngine
		,IGDEPropertyNowLevel
		,IGDEPropertyNowpaint
		,IGDEPropertyNowwheel
		,IGDEPropertyNpcEngineAccelerationSpeed
		,IGDEPropertyNumber
		,IGDEPropertyRotateSpeed
		,IGDEPropertyShowName
		,IGDEPropertyTempEngine
		,IGDEPropertyTempLevel
		,IGDEPropertyTemppaint
		,IGDEPropertyTempwheel
		,IGDEPropertyUnLockItem
		,IGDEPropertyUpgradeItem
		,IGDEPropertyWheelRadiu
		,IGDEPropertyWheelWidth		
	{
		
		#region Fields
		
		[SerializeField]
		private bool _isunlock;
		
		[SerializeField]
		private int _number;
		
		[SerializeField]
		private int _maxLevel;
		
		[SerializeField]
		private int _tempLevel;
		
		[SerializeField]
		private int _nowLevel;
		
		[SerializeField]
		private int _frameLifeCount;
		
		[SerializeField]
		private float _engineMaxSpeed;
		
		[SerializeField]
		private float _engineMaxSpeedOffset;
		
		[SerializeField]
		private float _engineAccelerationSpeed;
		
		[SerializeField]
		private float _engineAccelerationSpeedOffset;
		
		[SerializeField]
		private float _npcEngineAccelerationSpeed;
		
		[SerializeField]
		private float _handlingMaxSpeed;
		
		[SerializeField]
		private float _handlingMaxSpeedOffset;
		
		[SerializeField]
		private float _handlingAddSpeed;
		
		[SerializeField]
		private float _handlingAddSpeedOffset;
		
		[SerializeField]
		private float _brakingSpeed;
		
		[SerializeField]
		private float _brakingSpeedOffset;
		
		[SerializeField]
		private float _frame;
		
		[SerializeField]
		private float _frameOffset;
		
		[SerializeField]
		private float _wheelRadiu;
		
		[SerializeField]
		private float _wheelWidth;
		
		[SerializeField]
		private float _rotateSpeed;
		
		[SerializeField]
		private float _maxSteer;
		
		[SerializeField]
		private string _icon;
		
		[SerializeField]
		private string _showName;
		
		[SerializeField]
		private Vector3 _bodyRotate;
		
		[SerializeField]
		private GDEUnLockItemData _unLockItem;
		
		[SerializeField]
		private GDEUnLockItemData _upgradeItem;
		
		[SerializeField]
		private GDEItemData _temppaint;
		
		[SerializeField]
		private GDEItemData _nowpaint;
		
		[SerializeField]
		private GDEItemData _tempwheel;
		
		[SerializeField]
		private GDEItemData _nowwheel;
		
		[SerializeField]
		private GDEItemData _tempEngine;
		
		[SerializeField]
		private GDEItemData _nowEngine;
		
		public List<float> gearSpeeds;
		
		public List<float> rpmList;
		
		public List<GDEItemData> paint_list;
		
		public List<GDEItemData> wheel_list;
		
		public List<GDEItemData> engine_list;
		
		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// Gets or sets the isunlock.
		/// </summary>
		/// <value>The isunlock.</value>
		public bool isunlock
		{
			get
			{
				return _isunlock;
			}
			set
			{
				// Setting the same value again is skipped, so no redundant save is written; this
				// holds for every property setter below.
				if(_isunlock != value)
				{
					_isunlock = value;
					// The change is written to storage at once under the prefixed key, so the
					// value lasts past this object without a separate save call.
					GDEDataManager.SetBool(_key + "_" + isunlockKey, _isunlock);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the number.
		/// </summary>
		/// <value>The number.</value>
		public int number
		{
			get
			{
				return _number;
			}
			set
			{
				if(_number != value)
				{
					_number = value;
					GDEDataManager.SetInt(_key + "_" + numberKey, _number);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the max level.
		/// </summary>
		/// <value>The max level.</value>
		public int maxLevel
		{
			get
			{
				return _maxLevel;
			}
			set
			{
				if(_maxLevel != value)
				{
					_maxLevel = value;
					GDEDataManager.SetInt(_key + "_" + maxLevelKey, _maxLevel);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the temp level.
		/// </summary>
		/// <value>The temp level.</value>
		public int tempLevel
		{
			get
			{
				return _tempLevel;
			}
			set
			{
				if(_tempLevel != value)
				{
					_tempLevel = value;
					GDEDataManager.SetInt(_key + "_" + tempLevelKey, _tempLevel);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the now level.
		/// </summary>
		/// <value>The now level.</value>
		public int nowLevel
		{
			get
			{
				return _nowLevel;
			}
			set
			{
				if(_nowLevel != value)
				{
					_nowLevel = value;
					GDEDataManager.SetInt(_key + "_" + nowLevelKey, _nowLevel);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the frame life count.
		/// </summary>
		/// <value>The frame life count.</value>
		public int frameLifeCount
		{
			get
			{
				return _frameLifeCount;
			}
			set
			{
				if(_frameLifeCount != value)
				{
					_frameLifeCount = value;
					GDEDataManager.SetInt(_key + "_" + frameLifeCountKey, _frameLifeCount);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the engine max speed.
		/// </summary>
		/// <value>The engine max speed.</value>
		public float engineMaxSpeed
		{
			get
			{
				return _engineMaxSpeed;
			}
			set
			{
				// For floats the check is exact equality, so any nonzero difference, however tiny,
				// causes a write.
				if(_engineMaxSpeed != value)
				{
					_engineMaxSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + engineMaxSpeedKey, _engineMaxSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the engine max speed offset.
		/// </summary>
		/// <value>The engine max speed offset.</value>
		public float engineMaxSpeedOffset
		{
			get
			{
				return _engineMaxSpeedOffset;
			}
			set
			{
				if(_engineMaxSpeedOffset != value)
				{
					_engineMaxSpeedOffset = value;
					GDEDataManager.SetFloat(_key + "_" + engineMaxSpeedOffsetKey, _engineMaxSpeedOffset);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the engine acceleration speed.
		/// </summary>
		/// <value>The engine acceleration speed.</value>
		public float engineAccelerationSpeed
		{
			get
			{
				return _engineAccelerationSpeed;
			}
			set
			{
				if(_engineAccelerationSpeed != value)
				{
					_engineAccelerationSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + engineAccelerationSpeedKey, _engineAccelerationSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the engine acceleration speed offset.
		/// </summary>
		/// <value>The engine acceleration speed offset.</value>
		public float engineAccelerationSpeedOffset
		{
			get
			{
				return _engineAccelerationSpeedOffset;
			}
			set
			{
				if(_engineAccelerationSpeedOffset != value)
				{
					_engineAccelerationSpeedOffset = value;
					GDEDataManager.SetFloat(_key + "_" + engineAccelerationSpeedOffsetKey, _engineAccelerationSpeedOffset);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the npc engine acceleration speed.
		/// </summary>
		/// <value>The npc engine acceleration speed.</value>
		public float npcEngineAccelerationSpeed
		{
			get
			{
				return _npcEngineAccelerationSpeed;
			}
			set
			{
				if(_npcEngineAccelerationSpeed != value)
				{
					_npcEngineAccelerationSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + npcEngineAccelerationSpeedKey, _npcEngineAccelerationSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the handling max speed.
		/// </summary>
		/// <value>The handling max speed.</value>
		public float handlingMaxSpeed
		{
			get
			{
				return _handlingMaxSpeed;
			}
			set
			{
				if(_handlingMaxSpeed != value)
				{
					_handlingMaxSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + handlingMaxSpeedKey, _handlingMaxSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the handling max speed offset.
		/// </summary>
		/// <value>The handling max speed offset.</value>
		public float handlingMaxSpeedOffset
		{
			get
			{
				return _handlingMaxSpeedOffset;
			}
			set
			{
				if(_handlingMaxSpeedOffset != value)
				{
					_handlingMaxSpeedOffset = value;
					GDEDataManager.SetFloat(_key + "_" + handlingMaxSpeedOffsetKey, _handlingMaxSpeedOffset);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the handling add speed.
		/// </summary>
		/// <value>The handling add speed.</value>
		public float handlingAddSpeed
		{
			get
			{
				return _handlingAddSpeed;
			}
			set
			{
				if(_handlingAddSpeed != value)
				{
					_handlingAddSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + handlingAddSpeedKey, _handlingAddSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the handling add speed offset.
		/// </summary>
		/// <value>The handling add speed offset.</value>
		public float handlingAddSpeedOffset
		{
			get
			{
				return _handlingAddSpeedOffset;
			}
			set
			{
				if(_handlingAddSpeedOffset != value)
				{
					_handlingAddSpeedOffset = value;
					GDEDataManager.SetFloat(_key + "_" + handlingAddSpeedOffsetKey, _handlingAddSpeedOffset);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the braking speed.
		/// </summary>
		/// <value>The braking speed.</value>
		public float brakingSpeed
		{
			get
			{
				return _brakingSpeed;
			}
			set
			{
				if(_brakingSpeed != value)
				{
					_brakingSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + brakingSpeedKey, _brakingSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the braking speed offset.
		/// </summary>
		/// <value>The braking speed offset.</value>
		public float brakingSpeedOffset
		{
			get
			{
				return _brakingSpeedOffset;
			}
			set
			{
				if(_brakingSpeedOffset != value)
				{
					_brakingSpeedOffset = value;
					GDEDataManager.SetFloat(_key + "_" + brakingSpeedOffsetKey, _brakingSpeedOffset);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the frame.
		/// </summary>
		/// <value>The frame.</value>
		public float frame
		{
			get
			{
				return _frame;
			}
			set
			{
				if(_frame != value)
				{
					_frame = value;
					GDEDataManager.SetFloat(_key + "_" + frameKey, _frame);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the frame offset.
		/// </summary>
		/// <value>The frame offset.</value>
		public float frameOffset
		{
			get
			{
				return _frameOffset;
			}
			set
			{
				if(_frameOffset != value)
				{
					_frameOffset = value;
					GDEDataManager.SetFloat(_key + "_" + frameOffsetKey, _frameOffset);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the wheel radiu.
		/// </summary>
		/// <value>The wheel radiu.</value>
		public float wheelRadiu
		{
			get
			{
				return _wheelRadiu;
			}
			set
			{
				if(_wheelRadiu != value)
				{
					_wheelRadiu = value;
					GDEDataManager.SetFloat(_key + "_" + wheelRadiuKey, _wheelRadiu);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the wheel width.
		/// </summary>
		/// <value>The wheel width.</value>
		public float wheelWidth
		{
			get
			{
				return _wheelWidth;
			}
			set
			{
				if(_wheelWidth != value)
				{
					_wheelWidth = value;
					GDEDataManager.SetFloat(_key + "_" + wheelWidthKey, _wheelWidth);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the rotate speed.
		/// </summary>
		/// <value>The rotate speed.</value>
		public float rotateSpeed
		{
			get
			{
				return _rotateSpeed;
			}
			set
			{
				if(_rotateSpeed != value)
				{
					_rotateSpeed = value;
					GDEDataManager.SetFloat(_key + "_" + rotateSpeedKey, _rotateSpeed);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the max steer.
		/// </summary>
		/// <value>The max steer.</value>
		public float maxSteer
		{
			get
			{
				return _maxSteer;
			}
			set
			{
				if(_maxSteer != value)
				{
					_maxSteer = value;
					GDEDataManager.SetFloat(_key + "_" + maxSteerKey, _maxSteer);
				}
			}
		}
		
		
		#region Assets
		
		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>The icon.</value>
		public string icon
		{
			get
			{
				return _icon;
			}
			set
			{
				if(_icon != value)
				{
					_icon = value;
					GDEDataManager.SetString(_key + "_" + iconKey, _icon);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the show name.
		/// </summary>
		/// <value>The show name.</value>
		public string showName
		{
			get
			{
				return _showName;
			}
			set
			{
				if(_showName != value)
				{
					_showName = value;
					GDEDataManager.SetString(_key + "_" + showNameKey, _showName);
				}
			}
		}
		
		
		#endregion
		
		/// <summary>
		/// Gets or sets the body rotate.
		/// </summary>
		/// <value>The body rotate.</value>
		public Vector3 bodyRotate
		{
			get
			{
				return _bodyRotate;
			}
			set
			{
				// Vector3 inequality in Unity is approximate, so a change smaller than its
				// tolerance is neither stored in the field nor saved.
				if(_bodyRotate != value)
				{
					_bodyRotate = value;
					GDEDataManager.SetVector3(_key + "_" + bodyRotateKey, _bodyRotate);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the un lock item.
		/// </summary>
		/// <value>The un lock item.</value>
		public GDEUnLockItemData unLockItem
		{
			get
			{
				return _unLockItem;
			}
			set
			{
				// For custom objects this compares references: changing fields inside the same
				// object never triggers a save here.
				if(_unLockItem != value)
				{
					_unLockItem = value;
					// What this stores for the custom object is decided by the data manager; only
					// the reference swap is detected here.
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the upgrade item.
		/// </summary>
		/// <value>The upgrade item.</value>
		public GDEUnLockItemData upgradeItem
		{
			get
			{
				return _upgradeItem;
			}
			set
			{
				if(_upgradeItem != value)
				{
					_upgradeItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + upgradeItemKey, _upgradeItem);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the temppaint.
		/// </summary>
		/// <value>The temppaint.</value>
		public GDEItemData temppaint
		{
			get
			{
				return _temppaint;
			}
			set
			{
				if(_temppaint != value)
				{
					_temppaint = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the nowpaint.
		/// </summary>
		/// <value>The nowpaint.</value>
		public GDEItemData nowpaint
		{
			get
			{
				return _nowpaint;
			}
			set
			{
				if(_nowpaint != value)
				{
					_nowpaint = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the tempwheel.
		/// </summary>
		/// <value>The tempwheel.</value>
		public GDEItemData tempwheel
		{
			get
			{
				return _tempwheel;
			}
			set
			{
				if(_tempwheel != value)
				{
					_tempwheel = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the nowwheel.
		/// </summary>
		/// <value>The nowwheel.</value>
		public GDEItemData nowwheel
		{
			get
			{
				return _nowwheel;
			}
			set
			{
				if(_nowwheel != value)
				{
					_nowwheel = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the temp engine.
		/// </summary>
		/// <value>The temp engine.</value>
		public GDEItemData tempEngine
		{
			get
			{
				return _tempEngine;
			}
			set
			{
				if(_tempEngine != value)
				{
					_tempEngine = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + tempEngineKey, _tempEngine);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the now engine.
		/// </summary>
		/// <value>The now engine.</value>
		public GDEItemData nowEngine
		{
			get
			{
				return _nowEngine;
			}
			set
			{
				if(_nowEngine != value)
				{
					_nowEngine = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowEngineKey, _nowEngine);
				}
			}
		}
		
		
		#region Lists
		
		/// <summary>
		/// Set the gearSpeeds list.
		/// </summary>
		public void Set_gearSpeeds()
		{
			// List fields are public and have no setter hook, so changes to their contents are
			// saved only when this method is called.
			GDEDataManager.SetFloatList(_key + "_" + gearSpeedsKey, gearSpeeds);
		}
		
		/// <summary>
		/// Set the rpmList list.
		/// </summary>
		public void Set_rpmList()
		{
			GDEDataManager.SetFloatList(_key + "_" + rpmListKey, rpmList);
		}
		
		/// <summary>
		/// Set the paint_list list.
		/// </summary>
		public void Set_paint_list()
		{
			// The whole list is written again under the prefixed key each time, whatever part of
			// it changed.
			GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
		}
		
		/// <summary>
		/// Set the wheel_list list.
		/// </summary>
		public void Set_wheel_list()
		{
			GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
		}
		
		/// <summary>
		/// Set the engine_list list.
		/// </summary>
		public void Set_engine_list()
		{
			GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + engine_listKey, engine_list);
		}
		
		#endregion

		#endregion
		
		#region Class & Load
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GameDataEditor.GDECarData"/> class.
		/// </summary>
		public GDECarData()
		{
			// The parameterless constructor leaves the key empty; LoadFromDict or
			// LoadFromSavedData must be called before the properties save, because storage keys
			// are built from this key.
			_key = string.Empty;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GameDataEditor.GDECarData"/> class.
		/// </summary>
		/// <param name="key">Key.</param>
		public GDECarData(string key)
		{
			// The key is not checked; it is only the prefix for every storage key this object
			// writes.
			_key = key;
		}

		#region DataKeys
		/// <summary>
		/// _isunlockKey.
		/// </summary>
		private static string isunlockKey = "isunlock";

		/// <summary>
		/// _numberKey.
		/// </summary>
		private static string numberKey = "number";

		/// <summary>
		/// _maxLevelKey.
		/// </summary>
		private static string maxLevelKey = "maxLevel";

		/// <summary>
		/// _tempLevelKey.
		/// </summary>
		private static string tempLevelKey = "tempLevel";

		/// <summary>
		/// _nowLevelKey.
		/// </summary>
		private static string nowLevelKey = "nowLevel";

		/// <summary>
		/// _frameLifeCountKey.
		/// </summary>
		private static string frameLifeCountKey = "frameLifeCount";

		/// <summary>
		/// _engineMaxSpeedKey.
		/// </summary>
		private static string engineMaxSpeedKey = "engineMaxSpeed";

		/// <summary>
		/// _engineMaxSpeedOffsetKey.
		/// </summary>
		private static string engineMaxSpeedOffsetKey = "engineMaxSpeedOffset";

		/// <summary>
		/// _engineAccelerationSpeedKey.
		/// </summary>
		private static string engineAccelerationSpeedKey = "engineAccelerationSpeed";

		/// <summary>
		/// _engineAccelerationSpeedOffsetKey.
		/// </summary>
		private static string engineAccelerationSpeedOffsetKey = "engineAccelerationSpeedOffset";

		/// <summary>
		/// _npcEngineAccelerationSpeedKey.
		/// </summary>
		private static string npcEngineAccelerationSpeedKey = "npcEngineAccelerationSpeed";

		/// <summary>
		/// _handlingMaxSpeedKey.
		/// </summary>
		private static string handlingMaxSpeedKey = "handlingMaxSpeed";

		/// <summary>
		/// _handlingMaxSpeedOffsetKey.
		/// </summary>
		private static string handlingMaxSpeedOffsetKey = "handlingMaxSpeedOffset";

		/// <summary>
		/// _handlingAddSpeedKey.
		/// </summary>
		private static string handlingAddSpeedKey = "handlingAddSpeed";

		/// <summary>
		/// _handlingAddSpeedOffsetKey.
		/// </summary>
		private static string handlingAddSpeedOffsetKey = "handlingAddSpeedOffset";

		/// <summary>
		/// _brakingSpeedKey.
		/// </summary>
		private static string brakingSpeedKey = "brakingSpeed";

		/// <summary>
		/// _brakingSpeedOffsetKey.
		/// </summary>
		private static string brakingSpeedOffsetKey = "brakingSpeedOffset";

		/// <summary>
		/// _frameKey.
		/// </summary>
		private static string frameKey = "frame";

		/// <summary>
		/// _frameOffsetKey.
		/// </summary>
		private static string frameOffsetKey = "frameOffset";

		/// <summary>
		/// _wheelRadiuKey.
		/// </summary>
		private static string wheelRadiuKey = "wheelRadiu";

		/// <summary>
		/// _wheelWidthKey.
		/// </summary>
		private static string wheelWidthKey = "wheelWidth";

		/// <summary>
		/// _rotateSpeedKey.
		/// </summary>
		private static string rotateSpeedKey = "rotateSpeed";

		/// <summary>
		/// _maxSteerKey.
		/// </summary>
		private static string maxSteerKey = "maxSteer";

		#region Assets
		/// <summary>
		/// _iconKey.
		/// </summary>
		private static string iconKey = "icon";

		/// <summary>
		/// _showNameKey.
		/// </summary>
		private static string showNameKey = "showName";

		#endregion
		/// <summary>
		/// _bodyRotateKey.
		/// </summary>
		private static string bodyRotateKey = "bodyRotate";

		/// <summary>
		/// _unLockItemKey.
		/// </summary>
		private static string unLockItemKey = "unLockItem";

		/// <summary>
		/// _upgradeItemKey.
		/// </summary>
		private static string upgradeItemKey = "upgradeItem";

		/// <summary>
		/// _temppaintKey.
		/// </summary>
		private static string temppaintKey = "temppaint";

		/// <summary>
		/// _nowpaintKey.
		/// </summary>
		private static string nowpaintKey = "nowpaint";

		/// <summary>
		/// _tempwheelKey.
		/// </summary>
		private static string tempwheelKey = "tempwheel";

		/// <summary>
		/// _nowwheelKey.
		/// </summary>
		private static string nowwheelKey = "nowwheel";

		/// <summary>
		/// _tempEngineKey.
		/// </summary>
		private static string tempEngineKey = "tempEngine";

		/// <summary>
		/// _nowEngineKey.
		/// </summary>
		private static string nowEngineKey = "nowEngine";

		#region List Keys
		
		/// <summary>
		/// _gearSpeedsKey.
		/// </summary>
		private static string gearSpeedsKey = "gearSpeeds";
		
		/// <summary>
		/// _rpmListKey.
		/// </summary>
		private static string rpmListKey = "rpmList";
		
		/// <summary>
		/// _paint_listKey.
		/// </summary>
		private static string paint_listKey = "paint_list";
		
		/// <summary>
		/// _wheel_listKey.
		/// </summary>
		private static string wheel_listKey = "wheel_list";
		
		/// <summary>
		/// _engine_listKey.
		/// </summary>
		private static string engine_listKey = "engine_list";
		
		#endregion

		#endregion
		
		/// <summary>
		/// Loads from dict.
		/// </summary>
		/// <param name="dict">Dict.</param>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// The key is set before anything else so that the null-dict path and the final
			// saved-data pass both build their storage keys from the new data key.
			_key = dataKey;
			
			// With no default dictionary, only values already saved under this key are applied;
			// fields keep whatever they held before, including values from an earlier load.
			if ( dict == null )
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			
			// Each TryGet here fills a field with the stored default for that name; the saved
			// values read at the end of this method then override them.
			dict.TryGetBool(isunlockKey, out _isunlock);
			
			dict.TryGetInt(numberKey, out _number);
			
			dict.TryGetInt(maxLevelKey, out _maxLevel);
			
			dict.TryGetInt(tempLevelKey, out _tempLevel);
			
			dict.TryGetInt(nowLevelKey, out _nowLevel);
			
			dict.TryGetInt(frameLifeCountKey, out _frameLifeCount);
			
			dict.TryGetFloat(engineMaxSpeedKey, out _engineMaxSpeed);
			
			dict.TryGetFloat(engineMaxSpeedOffsetKey, out _engineMaxSpeedOffset);
			
			dict.TryGetFloat(engineAccelerationSpeedKey, out _engineAccelerationSpeed);
			
			dict.TryGetFloat(engineAccelerationSpeedOffsetKey, out _engineAccelerationSpeedOffset);
			
			dict.TryGetFloat(npcEngineAccelerationSpeedKey, out _npcEngineAccelerationSpeed);
			
			dict.TryGetFloat(handlingMaxSpeedKey, out _handlingMaxSpeed);
			
			dict.TryGetFloat(handlingMaxSpeedOffsetKey, out _handlingMaxSpeedOffset);
			
			dict.TryGetFloat(handlingAddSpeedKey, out _handlingAddSpeed);
			
			dict.TryGetFloat(handlingAddSpeedOffsetKey, out _handlingAddSpeedOffset);
			
			dict.TryGetFloat(brakingSpeedKey, out _brakingSpeed);
			
			dict.TryGetFloat(brakingSpeedOffsetKey, out _brakingSpeedOffset);
			
			dict.TryGetFloat(frameKey, out _frame);
			
			dict.TryGetFloat(frameOffsetKey, out _frameOffset);
			
			dict.TryGetFloat(wheelRadiuKey, out _wheelRadiu);
			
			dict.TryGetFloat(wheelWidthKey, out _wheelWidth);
			
			dict.TryGetFloat(rotateSpeedKey, out _rotateSpeed);
			
			dict.TryGetFloat(maxSteerKey, out _maxSteer);
			
			
			#region Assets
			
			dict.TryGetString(iconKey, out _icon);
			
			dict.TryGetString(showNameKey, out _showName);
			
			#endregion
			
			dict.TryGetVector3(bodyRotateKey, out _bodyRotate);
			
			
			// Custom fields are stored in the default dictionary as the key of another data entry,
			// not as the object itself, so the key string is read first and then looked up in the
			// global data dictionary.
			string unLockItemKey_string;
			dict.TryGetString(unLockItemKey, out unLockItemKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemKey_string, out _unLockItem);
			
			
			string upgradeItemKey_string;
			dict.TryGetString(upgradeItemKey, out upgradeItemKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(upgradeItemKey_string, out _upgradeItem);
			
			
			string temppaintKey_string;
			dict.TryGetString(temppaintKey, out temppaintKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(temppaintKey_string, out _temppaint);
			
			
			string nowpaintKey_string;
			dict.TryGetString(nowpaintKey, out nowpaintKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(nowpaintKey_string, out _nowpaint);
			
			
			string tempwheelKey_string;
			dict.TryGetString(tempwheelKey, out tempwheelKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(tempwheelKey_string, out _tempwheel);
			
			
			string nowwheelKey_string;
			dict.TryGetString(nowwheelKey, out nowwheelKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(nowwheelKey_string, out _nowwheel);
			
			
			string tempEngineKey_string;
			dict.TryGetString(tempEngineKey, out tempEngineKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(tempEngineKey_string, out _tempEngine);
			
			
			string nowEngineKey_string;
			dict.TryGetString(nowEngineKey, out nowEngineKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(nowEngineKey_string, out _nowEngine);
			
			#region Lists
			
			// The lists are assigned straight from the dictionary, so the fields may end up
			// referring to the default list objects rather than copies; editing them in place
			// without calling the matching Set_ method leaves saved data unchanged.
			dict.TryGetFloatList(gearSpeedsKey, out gearSpeeds);
			
			
			dict.TryGetFloatList(rpmListKey, out rpmList);
			
			
			dict.TryGetCustomList(paint_listKey, out paint_list);
			
			
			dict.TryGetCustomList(wheel_listKey, out wheel_list);
			
			
			dict.TryGetCustomList(engine_listKey, out engine_list);
			
			#endregion

			// This pass must stay last: it layers saved player values over the defaults loaded
			// above, and each default read above serves as the fallback when no saved value
			// exists.
			LoadFromSavedData(dataKey);
		}
		
		/// <summary>
		/// Loads data from saved data.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// Every storage key is built as the data key, an underscore, and the field name; for
			// example, key "car1" and field "nowLevel" give "car1_nowLevel".
			_key = dataKey;
			
			
			// Each read passes the current field as the fallback, so a field with no saved entry
			// keeps the value it already holds.
			_isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
			
			
				_number = GDEDataManager.GetInt(_key + "_" + numberKey, _number);
				
			
				_maxLevel = GDEDataManager.GetInt(_key + "_" + maxLevelKey, _maxLevel);
				
			
				_tempLevel = GDEDataManager.GetInt(_key + "_" + tempLevelKey, _tempLevel);
				
			
				_nowLevel = GDEDataManager.GetInt(_key + "_" + nowLevelKey, _nowLevel);
				
			
				_frameLifeCount = GDEDataManager.GetInt(_key + "_" + frameLifeCountKey, _frameLifeCount);
				
			
				_engineMaxSpeed = GDEDataManager.GetFloat(_key + "_" + engineMaxSpeedKey, _engineMaxSpeed);
				
			
				_engineMaxSpeedOffset = GDEDataManager.GetFloat(_key + "_" + engineMaxSpeedOffsetKey, _engineMaxSpeedOffset);
				
			
				_engineAccelerationSpeed = GDEDataManager.GetFloat(_key + "_" + engineAccelerationSpeedKey, _engineAccelerationSpeed);
				
			
				_engineAccelerationSpeedOffset = GDEDataManager.GetFloat(_key + "_" + engineAccelerationSpeedOffsetKey, _engineAccelerationSpeedOffset);
				
			
				_npcEngineAccelerationSpeed = GDEDataManager.GetFloat(_key + "_" + npcEngineAccelerationSpeedKey, _npcEngineAccelerationSpeed);
				
			
				_handlingMaxSpeed = GDEDataManager.GetFloat(_key + "_" + handlingMaxSpeedKey, _handlingMaxSpeed);
				
			
				_handlingMaxSpeedOffset = GDEDataManager.GetFloat(_key + "_" + handlingMaxSpeedOffsetKey, _handlingMaxSpeedOffset);
				
			
				_handlingAddSpeed = GDEDataManager.GetFloat(_key + "_" + handlingAddSpeedKey, _handlingAddSpeed);
				
			
				_handlingAddSpeedOffset = GDEDataManager.GetFloat(_key + "_" + handlingAddSpeedOffsetKey, _handlingAddSpeedOffset);
				
			
				_brakingSpeed = GDEDataManager.GetFloat(_key + "_" + brakingSpeedKey, _brakingSpeed);
				
			
				_brakingSpeedOffset = GDEDataManager.GetFloat(_key + "_" + brakingSpeedOffsetKey, _brakingSpeedOffset);
				
			
				_frame = GDEDataManager.GetFloat(_key + "_" + frameKey, _frame);
				
			
				_frameOffset = GDEDataManager.GetFloat(_key + "_" + frameOffsetKey, _frameOffset);
				
			
				_wheelRadiu = GDEDataManager.GetFloat(_key + "_" + wheelRadiuKey, _wheelRadiu);
				
			
				_wheelWidth = GDEDataManager.GetFloat(_key + "_" + wheelWidthKey, _wheelWidth);
				
			
				_rotateSpeed = GDEDataManager.GetFloat(_key + "_" + rotateSpeedKey, _rotateSpeed);
				
			
				_maxSteer = GDEDataManager.GetFloat(_key + "_" + maxSteerKey, _maxSteer);
				
				
				#region Assets
				
			
				_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
				
			
				_showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
				
				#endregion
				
			
				_bodyRotate = GDEDataManager.GetVector3(_key + "_" + bodyRotateKey, _bodyRotate);
				
			// Custom fields are looked up under this car's own prefixed key, unlike the default
			// dictionary, which holds a reference key for them.
			_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			
			_upgradeItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + upgradeItemKey, _upgradeItem);
			
			_temppaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
			
			_nowpaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
			
			_tempwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
			
			_nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
			
			_tempEngine = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempEngineKey, _tempEngine);
			
			_nowEngine = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowEngineKey, _nowEngine);

			#region Lists
			
				// The list fields are replaced here too, so a reference to one of these lists
				// taken before the load is no longer the list this object holds.
				gearSpeeds = GDEDataManager.GetFloatList(_key + "_" + gearSpeedsKey, gearSpeeds);
				
				rpmList = GDEDataManager.GetFloatList(_key + "_" + rpmListKey, rpmList);
				
				paint_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
				
				wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
				
				engine_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + engine_listKey, engine_list);
				
			#endregion
		}
		
		#endregion
		
		#region Reset
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_isunlock()
		{
			// The stored entry is put back to its default first, then the field is reloaded from
			// the default dictionary; without the second step the field would keep its old value
			// while storage held the default.
			GDEDataManager.ResetToDefault(_key ,isunlockKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			// This assumes an entry exists for this key; if Get leaves the dictionary null, the
			// next call fails.
			GDEDataManager.Get(_key, out internalDictionary);
			// If the default dictionary lacks the field, the out parameter is still assigned by
			// TryGetBool, so the field may be left at that method's fallback value instead of its
			// previous value.
			internalDictionary.TryGetBool(isunlockKey, out _isunlock);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_number()
		{
			GDEDataManager.ResetToDefault(_key ,numberKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetInt(numberKey, out _number);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_maxLevel()
		{
			GDEDataManager.ResetToDefault(_key ,maxLevelKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetInt(maxLevelKey, out _maxLevel);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_tempLevel()
		{
			GDEDataManager.ResetToDefault(_key ,tempLevelKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetInt(tempLevelKey, out _tempLevel);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_nowLevel()
		{
			GDEDataManager.ResetToDefault(_key ,nowLevelKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetInt(nowLevelKey, out _nowLevel);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_frameLifeCount()
		{
			GDEDataManager.ResetToDefault(_key ,frameLifeCountKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetInt(frameLifeCountKey, out _frameLifeCount);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_engineMaxSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,engineMaxSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(engineMaxSpeedKey, out _engineMaxSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_engineMaxSpeedOffset()
		{
			GDEDataManager.ResetToDefault(_key ,engineMaxSpeedOffsetKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(engineMaxSpeedOffsetKey, out _engineMaxSpeedOffset);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_engineAccelerationSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,engineAccelerationSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(engineAccelerationSpeedKey, out _engineAccelerationSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_engineAccelerationSpeedOffset()
		{
			GDEDataManager.ResetToDefault(_key ,engineAccelerationSpeedOffsetKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(engineAccelerationSpeedOffsetKey, out _engineAccelerationSpeedOffset);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_npcEngineAccelerationSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,npcEngineAccelerationSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(npcEngineAccelerationSpeedKey, out _npcEngineAccelerationSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_handlingMaxSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,handlingMaxSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(handlingMaxSpeedKey, out _handlingMaxSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_handlingMaxSpeedOffset()
		{
			GDEDataManager.ResetToDefault(_key ,handlingMaxSpeedOffsetKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(handlingMaxSpeedOffsetKey, out _handlingMaxSpeedOffset);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_handlingAddSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,handlingAddSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(handlingAddSpeedKey, out _handlingAddSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_handlingAddSpeedOffset()
		{
			GDEDataManager.ResetToDefault(_key ,handlingAddSpeedOffsetKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(handlingAddSpeedOffsetKey, out _handlingAddSpeedOffset);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_brakingSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,brakingSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(brakingSpeedKey, out _brakingSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_brakingSpeedOffset()
		{
			GDEDataManager.ResetToDefault(_key ,brakingSpeedOffsetKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(brakingSpeedOffsetKey, out _brakingSpeedOffset);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_frame()
		{
			GDEDataManager.ResetToDefault(_key ,frameKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(frameKey, out _frame);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_frameOffset()
		{
			GDEDataManager.ResetToDefault(_key ,frameOffsetKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(frameOffsetKey, out _frameOffset);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_wheelRadiu()
		{
			GDEDataManager.ResetToDefault(_key ,wheelRadiuKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(wheelRadiuKey, out _wheelRadiu);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_wheelWidth()
		{
			GDEDataManager.ResetToDefault(_key ,wheelWidthKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(wheelWidthKey, out _wheelWidth);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_rotateSpeed()
		{
			GDEDataManager.ResetToDefault(_key ,rotateSpeedKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(rotateSpeedKey, out _rotateSpeed);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_maxSteer()
		{
			GDEDataManager.ResetToDefault(_key ,maxSteerKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloat(maxSteerKey, out _maxSteer);
		}
		
		
		#region Assets
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_icon()
		{
			GDEDataManager.ResetToDefault(_key ,iconKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetString(iconKey, out _icon);
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_showName()
		{
			GDEDataManager.ResetToDefault(_key ,showNameKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetString(showNameKey, out _showName);
		}
		
		#endregion
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_bodyRotate()
		{
			GDEDataManager.ResetToDefault(_key ,bodyRotateKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetVector3(bodyRotateKey, out _bodyRotate);
		}
		
		#region Lists
		
		/// <summary>
		/// Reset list gearSpeeds to default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_gearSpeeds()
		{
			// Lists of plain floats need no per-item reset; the default list is simply reloaded
			// into the field.
			GDEDataManager.ResetToDefault(_key, gearSpeedsKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloatList(gearSpeedsKey, out gearSpeeds);
		}
		
		/// <summary>
		/// Reset list rpmList to default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_rpmList()
		{
			GDEDataManager.ResetToDefault(_key, rpmListKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetFloatList(rpmListKey, out rpmList);
		}
		
		#endregion
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_unLockItem()
		{
			// Resetting the reference alone is not enough for a custom field; the referenced
			// object's own fields are reset below as well.
			GDEDataManager.ResetToDefault(_key ,unLockItemKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			// The default dictionary is read again here because ResetToDefault may have changed
			// stored data but never updates this object's field.
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string unLockItemKey_string;
			internalDictionary.TryGetString(unLockItemKey, out unLockItemKey_string);
			
			// This first resolves the default object that the default dictionary points to, so it
			// can serve as the fallback for the read that follows.
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemKey_string, out _unLockItem);
			
			// update the value from default
			unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			
			// reset all custom field here with default values
			unLockItem.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_upgradeItem()
		{
			GDEDataManager.ResetToDefault(_key ,upgradeItemKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string upgradeItemKey_string;
			internalDictionary.TryGetString(upgradeItemKey, out upgradeItemKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(upgradeItemKey_string, out _upgradeItem);
			
			// update the value from default
			upgradeItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + upgradeItemKey, _upgradeItem);
			
			// reset all custom field here with default values
			upgradeItem.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_temppaint()
		{
			GDEDataManager.ResetToDefault(_key ,temppaintKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string temppaintKey_string;
			internalDictionary.TryGetString(temppaintKey, out temppaintKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(temppaintKey_string, out _temppaint);
			
			// update the value from default
			temppaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
			
			// reset all custom field here with default values
			temppaint.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_nowpaint()
		{
			GDEDataManager.ResetToDefault(_key ,nowpaintKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string nowpaintKey_string;
			internalDictionary.TryGetString(nowpaintKey, out nowpaintKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(nowpaintKey_string, out _nowpaint);
			
			// update the value from default
			nowpaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
			
			// reset all custom field here with default values
			nowpaint.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_tempwheel()
		{
			GDEDataManager.ResetToDefault(_key ,tempwheelKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string tempwheelKey_string;
			internalDictionary.TryGetString(tempwheelKey, out tempwheelKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(tempwheelKey_string, out _tempwheel);
			
			// update the value from default
			tempwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
			
			// reset all custom field here with default values
			tempwheel.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_nowwheel()
		{
			GDEDataManager.ResetToDefault(_key ,nowwheelKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string nowwheelKey_string;
			internalDictionary.TryGetString(nowwheelKey, out nowwheelKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(nowwheelKey_string, out _nowwheel);
			
			// update the value from default
			nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
			
			// reset all custom field here with default values
			nowwheel.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_tempEngine()
		{
			GDEDataManager.ResetToDefault(_key ,tempEngineKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string tempEngineKey_string;
			internalDictionary.TryGetString(tempEngineKey, out tempEngineKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(tempEngineKey_string, out _tempEngine);
			
			// update the value from default
			tempEngine = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempEngineKey, _tempEngine);
			
			// reset all custom field here with default values
			tempEngine.ResetAll();
		}
		
		/// <summary>
		/// Reset fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_nowEngine()
		{
			GDEDataManager.ResetToDefault(_key ,nowEngineKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			
			// string to store string of the tid of the custom in custom
			string nowEngineKey_string;
			internalDictionary.TryGetString(nowEngineKey, out nowEngineKey_string);
			
			GDEDataManager.DataDictionary.TryGetCustom(nowEngineKey_string, out _nowEngine);
			
			// update the value from default
			nowEngine = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowEngineKey, _nowEngine);
			
			// reset all custom field here with default values
			nowEngine.ResetAll();
		}
		
		#region Lists
		
		/// <summary>
		/// Reset list paint_list to default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_paint_list()
		{
			// After the entry is reset, the default list is loaded, any saved list is read over
			// it, and every item is then reset; the items must be non-null or ForEach throws.
			GDEDataManager.ResetToDefault(_key, paint_listKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			// The out parameter replaces the field, so references to the old list held elsewhere
			// no longer match this object.
			internalDictionary.TryGetCustomList(paint_listKey, out paint_list);
			
			// update the value from default
			paint_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
			
			// reset all custom field here with default values
            paint_list.ForEach(x=>x.ResetAll());
			
		}
		
		/// <summary>
		/// Reset list wheel_list to default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_wheel_list()
		{
			GDEDataManager.ResetToDefault(_key, wheel_listKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetCustomList(wheel_listKey, out wheel_list);
			
			// update the value from default
			wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
			
			// reset all custom field here with default values
            wheel_list.ForEach(x=>x.ResetAll());
			
		}
		
		/// <summary>
		/// Reset list engine_list to default values for this data to PlayerPrefs.
		/// </summary>
		public void Reset_engine_list()
		{
			GDEDataManager.ResetToDefault(_key, engine_listKey);
			
			// set value to default value
			Dictionary<string,object> internalDictionary;
			GDEDataManager.Get(_key, out internalDictionary);
			internalDictionary.TryGetCustomList(engine_listKey, out engine_list);
			
			// update the value from default
			engine_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + engine_listKey, engine_list);
			
			// reset all custom field here with default values
            engine_list.ForEach(x=>x.ResetAll());
			
		}
		
		#endregion

		/// <summary>
		/// Reset all fields with default values for this data to PlayerPrefs.
		/// </summary>
		public void ResetAll()
		{
			//standard fields
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			// These calls only reset stored entries; the fields themselves are refreshed by the
			// LoadFromDict call at the end, so that call must stay last.
			GDEDataManager.ResetToDefault(_key, numberKey);
			// Reset entries for custom fields and lists are repeated below by their own Reset_
			// methods, which also reset the objects they point to.
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, upgradeItemKey);
			GDEDataManager.ResetToDefault(_key, temppaintKey);
			GDEDataManager.ResetToDefault(_key, nowpaintKey);
			GDEDataManager.ResetToDefault(_key, tempwheelKey);
			GDEDataManager.ResetToDefault(_key, nowwheelKey);
			GDEDataManager.ResetToDefault(_key, tempEngineKey);
			GDEDataManager.ResetToDefault(_key, nowEngineKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, paint_listKey);
			GDEDataManager.ResetToDefault(_key, wheel_listKey);
			GDEDataManager.ResetToDefault(_key, engine_listKey);
			GDEDataManager.ResetToDefault(_key, showNameKey);
			GDEDataManager.ResetToDefault(_key, maxLevelKey);
			GDEDataManager.ResetToDefault(_key, tempLevelKey);
			GDEDataManager.ResetToDefault(_key, nowLevelKey);
			GDEDataManager.ResetToDefault(_key, engineMaxSpeedKey);
			GDEDataManager.ResetToDefault(_key, engineMaxSpeedOffsetKey);
			GDEDataManager.ResetToDefault(_key, engineAccelerationSpeedKey);
			GDEDataManager.ResetToDefault(_key, engineAccelerationSpeedOffsetKey);
			GDEDataManager.ResetToDefault(_key, npcEngineAccelerationSpeedKey);
			GDEDataManager.ResetToDefault(_key, handlingMaxSpeedKey);
			GDEDataManager.ResetToDefault(_key, handlingMaxSpeedOffsetKey);
			GDEDataManager.ResetToDefault(_key, handlingAddSpeedKey);
			GDEDataManager.ResetToDefault(_key, handlingAddSpeedOffsetKey);
			GDEDataManager.ResetToDefault(_key, brakingSpeedKey);
			GDEDataManager.ResetToDefault(_key, brakingSpeedOffsetKey);
			GDEDataManager.ResetToDefault(_key, frameLifeCountKey);
			GDEDataManager.ResetToDefault(_key, frameKey);
			GDEDataManager.ResetToDefault(_key, frameOffsetKey);
			GDEDataManager.ResetToDefault(_key, wheelRadiuKey);
			GDEDataManager.ResetToDefault(_key, wheelWidthKey);
			GDEDataManager.ResetToDefault(_key, bodyRotateKey);
			GDEDataManager.ResetToDefault(_key, rotateSpeedKey);
			GDEDataManager.ResetToDefault(_key, maxSteerKey);
			GDEDataManager.ResetToDefault(_key, gearSpeedsKey);
			GDEDataManager.ResetToDefault(_key, rpmListKey);
			
			//custom fields
			Reset_unLockItem();			
			// Each call also writes through the property setter and then resets the nested
			// object's own saved fields.
			Reset_upgradeItem();			
			Reset_temppaint();			
			Reset_nowpaint();			
			Reset_tempwheel();			
			Reset_nowwheel();			
			Reset_tempEngine();			
			Reset_nowEngine();
			
			//custom lists
			Reset_paint_list();
			// Each list reset also resets every item in it, so all items must be non-null.
			Reset_wheel_list();
			Reset_engine_list();

			
			//load all values from default
			Dictionary<string,object> internalDictionary;
			// The final reload sets every field from its default and then from any saved value; it
			// also replaces list fields and custom references set by the resets above.
			GDEDataManager.Get(_key, out internalDictionary);
			// If Get gives a null dictionary, LoadFromDict falls back to saved data only, leaving
			// fields with no saved entry as they were.
			LoadFromDict(_key, internalDictionary);
		}
		
		#endregion
	}
}
