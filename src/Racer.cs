/*
 * Drives a player vehicle in a lane-based traffic game: it turns throttle, brake and steering
 * input into rigidbody forces and direct velocity changes, and it animates the wheels, body lean,
 * exhaust, lights and engine pitch to match. Init must run first; it sets up performance data,
 * lane position, health, skid marks, sound, lights and road limits, and it fetches the wheel brake
 * parts half a second later. Each FixedUpdate picks a gear, applies force or coasting and
 * steering, and clamps speed and lateral position. Each Update derives the speed-state flags, the
 * exhaust and the opposing-lane flag from currentHourSpeed. Trigger and collision callbacks fill
 * shared lists of traffic and road colliders, which steering, overtake scoring, damage and the
 * post-collision nudge all read.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;
using GameDataEditor;
public class Racer : PropertyAccessor
{
    public GameControlCenter gameControlCenter;
    public Transform body;
    public RacerCameraOverride cameraOverride;
    public AppearanceRefit appearanceRefit;
    public Performance performance;
    void Start()
    {
        // Registers the engine source with the sound settings and sets it to full volume, while
        // InitMotoSound leaves the volume at zero.
        SoundSetting.AdditionSoundAudio(motoSound,true);
        motoSound.volume = 1;
    }
    #region 车辆资源
    /// <summary>
    /// 根据配置修改车辆性能和外观
    /// </summary>
    public void RefitRacer()
    {
        // The appearance is refitted from the performance data before the reflection cubemap is
        // applied.
        appearanceRefit.Refit(performance);
        appearanceRefit.SetCubemap();
    }
    /// <summary>
    /// 设置阴影偏移
    /// </summary>
    /// <param name="rightOffset">Right offset.</param>
    /// <param name="forwardOffset">Forward offset.</param>
    public void SetShadowPosition(float rightOffset,float forwardOffset)
    {
        // Only the sign of the shadow's x and z offsets changes: each offset multiplies the
        // absolute current value. For example, x = -0.2 with rightOffset 1 becomes 0.2, and with
        // rightOffset -1 it stays -0.2. The height is kept.
        Vector3 pos = shadowSprite.localPosition;
        pos.x = rightOffset * Mathf.Abs(pos.x);
        pos.y = shadowSprite.localPosition.y;
        pos.z = forwardOffset * Mathf.Abs(pos.z);
		shadowSprite.localPosition = pos;
    }
    #endregion
    #region 基础参数                                    
    public float currentHp;
    /// <summary>
    /// 方向键
    /// </summary>
    public bool FoldFlag_BeginFlag_Control;
    /// <summary>
    /// Steering input; zero goes straight, positive steers toward +x and negative toward -x.
    /// FixedUpdate scales the lateral speed, lean and yaw by it.
    /// </summary>
    public float ctrlDir;
    /// <summary>
    /// 限制(道路左右边界)的offet
    /// </summary>
    public bool currentOffsetLimit;
    /// <summary>
    /// 加速度方向
    /// </summary>
    public float accelerationDir;
    /// <summary>
    /// Lateral speed cap, recomputed every driving FixedUpdate as 0.5 to 1 times handlingMaxSpeed,
    /// depending on forward speed.
    /// </summary>
    public float currentMaxSideSpeed;
    /// <summary>
    /// 控制时的底盘箭头，为了放置之后再会中心时，又再次移位
    /// </summary>
    public Vector3 currentBodyRotation;
    /// <summary>
    /// Pitch lean target: negative bodyRotate.x while accelerating, positive while braking, zero
    /// when rolling or coasting.
    /// </summary>
    public float targetRotationX;
    public Transform shadowSprite;
    public bool FoldFlag_EndFlag_Control;
    #endregion
    #region 车轮和引擎
    public bool FoldFlag_BeginFlag_EngineAndWheels;
    /// <summary>
    /// 引擎声音
    /// </summary>
    public AudioSource motoSound;
    /// <summary>
    /// 加速循环声音
    /// </summary>
    AudioSource powerUpLoop;
    /// <summary>
    /// 电机声
    /// </summary>
    public Vector2 motoSoundPitchRange = new Vector2(0.5f,1.5f);
    /// <summary>
    /// 当前pich
    /// </summary>
    public float motoSoundCurrentPitch;
    /// <summary>
    /// Seconds left in the current gear change, counted down in FixedUpdate with fixedDeltaTime.
    /// </summary>
    public float changeGeraLeftTime;
    public float changeGearIntervalTime = 0.5f;
    public ParticleSystem[] changeGearExhaust;
    /// <summary>
    /// 车辆类型
    /// </summary>
    public ExhaustType vehicleExhaustType;
    /// <summary>
    /// 火焰
    /// </summary>
    public ParticleSystem[] fireExhaust;
    /// <summary>
    /// Mirrors the last value passed to ToggleFireExhaust.
    /// </summary>
    public bool playingFireExhaust;
    /// <summary>
    /// 加速烟雾
    /// </summary>
    public ParticleSystem[] smokeExhaust;
    /// <summary>
    /// 失效烟雾
    /// </summary>
    public ParticleSystem[] engineDamagedSmoke;
    /// <summary>
    /// Mirrors the last value passed to ToggleEngineDamagedSmoke.
    /// </summary>
    public bool playingEnginedDamageSmoke;
    /// <summary>
    /// 烟雾
    /// </summary>
    public Vector2 smokeExhaustLifeTimeRange = new Vector2(2, 1);
    public Vector2 smokeExhaustStartSpeedRange = new Vector2(2, 1);
    /// <summary>
    /// Interpolation factor written by ToggleSmokeExhaust. It can fall outside 0 to 1, but
    /// Mathf.Lerp clamps it when it is used.
    /// </summary>
    public float speedLerpPercent;
    /// <summary>
    /// 轮子旋转速度
    /// </summary>
    public float wheelRotateSpeed;
    /// <summary>
    /// 方向盘
    /// </summary>
    public Transform steerHander;
    /// <summary>
    /// 轮子
    /// </summary>
    Vector3 frontWheelRotation;
    public Transform[] frontWheels;
    Vector3 rearWheelRotation;
    public Transform[] rearWheels;
    /// <summary>
    /// Brake parts found under each wheel. InitWheelBrake moves them out of the wheel hierarchy so
    /// they do not spin with it.
    /// </summary>
    public List<Transform> frontWheelBrakes = new List<Transform>();
    public List<WheelSkidmarks> skidWheels = new List<WheelSkidmarks>();
    public List<Transform> rearWheelBrakes = new List<Transform>();
    public Skidmarks skidmarks;
    /// <summary>
    /// Width and length are copied from the box collider size in InitPropertyLocation. Init uses
    /// width for the road limits.
    /// </summary>
    public float width;
    public float length;
    [SerializeField]
    private float _currentHourSpeed;
    public float currentHourSpeed
    {
        get
        {
            // The km/h-style value is always computed from the rigidbody's forward velocity. The
            // serialized backing field only mirrors it for inspection. For example, with a factor
            // of 3.6 a ZVelocity of 20 reads as 72.
            _currentHourSpeed =  ZVelocity*ConstDataConfigure.SecondSpeed2HourSpeed;
            return ZVelocity*ConstDataConfigure.SecondSpeed2HourSpeed;
        }
        set
        {
            _currentHourSpeed = value;
            // Setting the speed rewrites ZVelocity, so clamping or reducing currentHourSpeed
            // elsewhere changes the physical velocity directly.
            ZVelocity = value/ConstDataConfigure.SecondSpeed2HourSpeed;
        }
    }
    public float CurrentAccelerationSpeed
    {
        get
        {
            
            // Up to the minimum gear-change speed, the full engine torque is used.
            if (currentHourSpeed <= ConstDataConfigure.GetMinChangeGearsHourSpeed)
            {
                return performance.engineAccelerationMotorTorque;
            }
            else
            {
                // While the boost is active near top speed, the fire-at-high-speed exhaust types
                // keep full torque and the others drop to the reduced top-speed fraction.
                if (hasTriggerBoost && inCloseTopSpeedState)
                {

                    if (vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmoke || vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmokeWithChangeGear)
                    {
                        return performance.engineAccelerationMotorTorque;
                    }
                    else
                    {
                        return performance.engineAccelerationMotorTorque * ConstDataConfigure.GetMaxHourSpeedAccelerationPercent;
                    }
                }
                else
                {
                    // Otherwise torque falls linearly from full at the minimum gear-change speed
                    // to the reduced fraction where the high-speed band starts. For example, with
                    // min 60, max 300, high band 0.2 and fraction 0.5, the ramp runs from 60 to
                    // 240, so at 150 the torque is 1 - 0.5 × 0.5 = 0.75 of full.
                    return performance.engineAccelerationMotorTorque * (1 - (1 - ConstDataConfigure.GetMaxHourSpeedAccelerationPercent) * Mathf.Clamp01((currentHourSpeed - ConstDataConfigure.GetMinChangeGearsHourSpeed) / (performance.engineMaxSpeed - performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent - ConstDataConfigure.GetMinChangeGearsHourSpeed)));
                }

            }
        }
    }
    /// <summary>
    /// 速度百分比
    /// </summary>
    public float SpeedPercent
    {
        get
        {
            // Plain ratio to engineMaxSpeed. It is not clamped, so it can exceed 1 or be below 0
            // if the speed does.
            return currentHourSpeed/performance.engineMaxSpeed;
        }
    }
    public float HighSpeedPercent
    {
        get
        {
            // Ramps from 0 to 1 across the top band of max speed. For example, with max 300 and
            // band 0.2 the band is 240 to 300, so 270 gives 0.5 and any speed below 240 gives 0.
            return Mathf.Clamp01((currentHourSpeed - (performance.engineMaxSpeed - performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent)) / (performance.engineMaxSpeed*ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent));
        }
    }
    [SerializeField]
    private float _rpm;
    public float rpm
    {
        get
        { 
            // During a gear change the reading drops to the first rpm entry.
            if(inChangeGears)
            {
                _rpm = performance.carData.rpmList[0];
            }
            else
            {
                // Otherwise it interpolates from the first entry to the entry one past the current
                // gear index, so rpmList needs at least nowGearIndex + 2 entries. rpmPercent is
                // set in FixedUpdate, and Lerp clamps it.
                _rpm = Mathf.Lerp(performance.carData.rpmList[0],performance.carData.rpmList[nowGearIndex+1],rpmPercent);
            }
            return _rpm;
        }
    }
    public float rpmPercent;
    /// <summary>
    /// Halves the driving force in FixedUpdate while a gear change is in progress.
    /// </summary>
    public float changerGearAcceleraRatio
    {
        
        get
        {
            if(inChangeGears)
            {
                return 0.5f;
            }
            else
            {
                return 1f;
            }
        }
    }
    /// <summary>
    /// 正在换档
    /// </summary>
    public bool inChangeGears;
    public int nowGearIndex;
    [SerializeField]
    private int preGearIndex;
    /// <summary>
    /// Upper speed of the current gear, written by GetGearSpeedInfo and used as the denominator of
    /// rpmPercent.
    /// </summary>
    public float targetChangeGearsSpeed;
    public bool FoldFlag_EndFlag_EngineAndWheels;
    public bool FoldFlag_BeginFlag_Lights;
    public GameObject lowBeam;
    public GameObject highBeam;
    public BeamState currentBeamState;
    public bool brakeLightFlag;
    public bool warningLishtState;
    public GameObject[] warningLights;
    /// <summary>
    /// The default int.MaxValue sets every layer bit, so the headlights light all layers unless it
    /// is changed.
    /// </summary>
    public LayerMask headBeamCullingMask = int.MaxValue;
    public bool FoldFlag_EndFlag_Lights;

    public void ToggleWarningLights(bool lightState)
    {
        // Returns early when the state is unchanged. Init therefore presets the opposite value to
        // force the change.
        if (lightState == warningLishtState)
        {
            return;
        }
        warningLishtState = lightState;
        if (warningLishtState)
        {
            for (int i = 0; i < warningLights.Length; i++)
            {
                // Lights are shown or hidden by scaling to one or zero. Their GameObjects stay
                // active, and Init activates them all once.
                warningLights[i].transform.localScale = Vector3.one;
            }
        }
        else
        {
            for (int i = 0; i < warningLights.Length; i++)
            {
                warningLights[i].transform.localScale = Vector3.zero;
            }
        }
           
    }
    public void Init()
    {
        gameControlCenter = GameControlCenter.Singleton();
        // Performance must be initialised first because FullFrame, wheel sizes and speeds read
        // below come from it.
        performance.Init();
        racerBoxCollider.enabled = true;
        racerBoxTrigger.enabled = true;
        // The second lane position is used only in track mode when the challenger start flag is
        // set; every other case starts at lane 0.
        if (gameControlCenter.currentGameMode == GameDataEditor.GDEGameModeDataKeys.TrackMode && ConstDataConfigure.ChallengerInitInFirstTime)
        {
            XPosition = ConstDataConfigure.XLanePosition(1);
        }
        else
        {
            XPosition = ConstDataConfigure.XLanePosition(0);

        }
        currentHp = performance.FullFrame;
        InitSkidmarks();
        InitMotoSound();
        ToggleEngineDamagedSmoke(false);
        RefitRacer();
        // Brake lookup is delayed half a second and reparents the brake parts, so code reading
        // frontWheelBrakes or rearWheelBrakes before then sees the old lists.
        DOVirtual.DelayedCall(0.5f,()=>
            {
                InitWheelBrake();
                
                
            });
        // Keeps the whole body inside the road. For example, with RoadOffsetLimit 5 and width 2,
        // XPosition may range from -4 to 4.
        roadSpaceLimit.x = - ConstDataConfigure.RoadOffsetLimit + width / 2f;
        roadSpaceLimit.y = ConstDataConfigure.RoadOffsetLimit - width / 2f;


        for (int i = 0; i < warningLights.Length; i++)
        {
            warningLights[i].SetActive(true);
        }
        // Presetting the flag to true makes Brake(false) a real change and leaves the light flag
        // off.
        brakeLightFlag = true;
        Brake(false);
        // The warning lights are shown at night and hidden otherwise. The flag is preset to the
        // opposite value so ToggleWarningLights passes its early return.
        if (gameControlCenter.dataConfigure.currentTimeType == TimeType.Night)
        {
            warningLishtState = false;
            ToggleWarningLights(true);
        }
        else
        {
            warningLishtState = true;
            ToggleWarningLights(false);
        }

        Light lightOfHighBeam = highBeam.GetComponent<Light>();
        Light lightOfLowBeam = lowBeam.GetComponent<Light>();
        if (gameControlCenter.dataConfigure.currentTimeType == TimeType.Day)
        {
            // Both beams use the same user-configured intensity, chosen by day or night. Any time
            // type other than Day uses the night value.
            lightOfHighBeam.intensity = Main.Sington().GetUserData().BeamDayIntensity;
            lightOfLowBeam.intensity = Main.Sington().GetUserData().BeamDayIntensity;
        }
        else
        {
            lightOfHighBeam.intensity = Main.Sington().GetUserData().BeamNightIntensity;
            lightOfLowBeam.intensity = Main.Sington().GetUserData().BeamNightIntensity;

        }
        lightOfHighBeam.cullingMask = headBeamCullingMask;
        lightOfLowBeam.cullingMask = headBeamCullingMask;
    }
    /// <summary>
    /// 是否在刹车
    /// </summary>
    /// <param name="flag"></param>
    public void Brake(bool flag)
    {
        // Only records the brake state. This class does not drive any light from brakeLightFlag
        // itself.
        if (flag != brakeLightFlag)
        {
            brakeLightFlag = flag;
        }
    }
    /// <summary>
    /// 获得刹车片
    /// </summary>
    public void InitWheelBrake()
    {
        InitWheelBrake(frontWheels, ref frontWheelBrakes);
        InitWheelBrake(rearWheels, ref rearWheelBrakes);
    }
    /// <summary>
    /// 获得前后轮刹车片的设置
    /// </summary>
    /// <param name="wheelRoot"></param>
    /// <param name="wheelBrake"></param>
    public static void InitWheelBrake(Transform[] wheelRoot, ref List<Transform> wheelBrake)
    {
        // The list is rebuilt on each call. Found brakes are moved away from their wheel, so a
        // later call no longer finds them and leaves the list empty.
        wheelBrake.Clear();
        for (int i = 0; i < wheelRoot.Length; i++)
        {
            Transform tmpTransform = GetWheelBrake(wheelRoot[i]);
            if (tmpTransform != null)
            {
                wheelBrake.Add(tmpTransform);
            }
        }
        for (int i = 0; i < wheelBrake.Count; i++)
        {
            // Moves each brake from wheel/child/brake up to the wheel's parent. It then stays put
            // while FixedUpdate rotates the wheel transforms.
            wheelBrake[i].parent = wheelBrake[i].parent.parent.parent;
        }
    }
    /// <summary>
    /// 获得各个轮子刹车片
    /// </summary>
    /// <param name="wheelTranform"></param>
    /// <returns></returns>
    public static Transform GetWheelBrake(Transform wheelTranform)
    {
        // Only the first child's first child is checked, and it counts only when its name contains
        // the brake-root marker; anything else gives null.
        if (wheelTranform.childCount > 0 && wheelTranform.GetChild(0).childCount > 0)
        {
            Transform wheelBrake = wheelTranform.GetChild(0).GetChild(0);
            if (wheelBrake.name.Contains("BrakeRoot"))
            {
                return wheelBrake;
            }
        }
        return null;
    }
    /// <summary>
    /// 获得skidmarks
    /// </summary>
    void InitSkidmarks()
    {
        // When no Skidmarks instance exists, the wheels are left unconfigured and disabled as they
        // were.
        skidmarks = Skidmarks.Singleton();
        if (skidmarks != null)
        {
            skidmarks.markWidth = performance.wheelWidth;
            for (int i = 0; i < skidWheels.Count; i++)
            {
                // Wheels left of the racer's centre get side value 1 and those on the right get
                // -1.
                if (skidWheels[i].transform.localPosition.x < 0)
                {
                    skidWheels[i].sideValue = 1;
                }
                else
                {
                    skidWheels[i].sideValue = -1;
                }
                skidWheels[i].skidmarks = skidmarks;
                skidWheels[i].radiu = performance.wheelRadiu;
                skidWheels[i].playerCar = this;
                skidWheels[i].ResetSkidmark();
                skidWheels[i].enabled = true;
            }
        }
    }
    /// <summary>
    /// 引擎声音播放
    /// </summary>
    public void InitMotoSound()
    {
        // The engine starts silent and at the lowest pitch, and loops. Update then raises the
        // pitch with speed.
        motoSoundCurrentPitch = motoSoundPitchRange.x;
        motoSound.pitch = motoSoundCurrentPitch;
        motoSound.volume = 0;
        motoSound.loop = true;
        motoSound.Play();
    }
    #endregion
    #region 碰撞和触发器
    public bool FoldFlag_BeginFlag_ColliderPosition;
    public ParticleSystem hitGuardParticleSystem;
    public ParticleSystem hitNpcParticleSystem;

    public AudioSource hitNpcSound;
    /// <summary>
    /// Cooldown for the overtake horn. PlayCloseOvertakesHorn resets it and Update counts it down.
    /// </summary>
    public float closeOvertakeHornLeftTime;
    public AudioSource hitGuardRailSound;


    /// <summary>
    /// Set when the guard-rail sound plays. A successful steering step clears it, so the sound
    /// plays again only after the car has steered freely.
    /// </summary>
    public bool playedHitGuardRailSound;
    /// <summary>
    /// Non-trigger traffic colliders currently inside the enlarged trigger box. While this list is
    /// not empty, steering pushes with forces instead of setting the velocity.
    /// </summary>
    List<Collider> triggerInList = new List<Collider>();
    /// <summary>
    /// Traffic colliders already scored for a close overtake; each entry is removed one second
    /// after it is added.
    /// </summary>
    List<Collider> cullOvertakeTriggerInList = new List<Collider>();
    /// <summary>
    /// Non-trigger road-collision colliders inside the trigger. Steering reads the first one's x to
    /// decide which side is blocked.
    /// </summary>
    List<Collider> triggerInRoad = new List<Collider>();
    /// <summary>
    /// Traffic NPCs in physical contact, added on collision enter and removed on exit;
    /// CollisionListDeal reads them.
    /// </summary>
    List<TrafficNpc> collisionInTrafficNpcList = new List<TrafficNpc>();
    /// <summary>
    /// Reused result buffer for BusyXSpace and BusyYSpace, overwritten by each call.
    /// </summary>
    public Vector2 busySpaceVector;
    /// <summary>
    /// Allowed XPosition range with x as the minimum and y as the maximum, set in Init and applied
    /// in FixedUpdate and SetStraightControl.
    /// </summary>
    public Vector2 roadSpaceLimit;

    /// <summary>
    /// 路上各个位置点
    /// </summary>
    public List<PropertyAccessor> locationPropertyAccessor = new List<PropertyAccessor>();
    public BoxCollider racerBoxCollider;
    public BoxCollider racerBoxTrigger;
    /// <summary>
    /// 车身Mesh碰撞器
    /// </summary>
    public MeshCollider bodyMeshCollider;
    /// <summary>
    /// 左右超车位置
    /// </summary>
    public float closeOvertakesMaxPositionOffset = 0.5f;
    /// <summary>
    /// 极速超车速度
    /// </summary>
    public float closeTopSpeedDownOffset = 10f;
    public bool FoldFlag_EndFlag_ColliderPosition;
    public bool FoldFlag_BeginFlag_States;
    public bool inLowSpeedState;
    public bool inHighSpeedState;
    public bool inCloseTopSpeedState;
    public bool hasTriggerBoost;
    public bool inTopSpeedState;
    public bool inOpposingLaneState;
    public bool FoldFlag_EndFlag_States;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public bool autoAccelerateInBoost = true;
    /// <summary>
    /// 获得碰撞体和触发器
    /// </summary>
    public void InitRacerBoxColliderAndTrigger()
    {
        // Falls back to a BoxCollider on this object when none is assigned.
        if (racerBoxCollider == null)
        {
            racerBoxCollider = GetComponent<BoxCollider>();
        }
        if (racerBoxCollider != null)
        {
            racerBoxCollider.isTrigger = false;
            if (racerBoxTrigger == null)
            {
                racerBoxTrigger = MyTransform.FindChild("RacerBoxTrigger").GetComponent<BoxCollider>();

            }
            if (racerBoxTrigger != null)
            {
                racerBoxTrigger.isTrigger = true;
                racerBoxTrigger.center = racerBoxCollider.center;
                // The trigger is the collider enlarged by twice the overtake offset in x and z and
                // by 0.5 in y. For example, a 2 × 1.5 × 4 box with offset 0.5 becomes 3 × 2 × 5.
                racerBoxTrigger.size = racerBoxCollider.size + (Vector3.right + Vector3.forward) * closeOvertakesMaxPositionOffset*2f+Vector3.up*0.5f;
            }
            else
            {
                Debug.Log(name + " Racer Trigger is Null");
            }
        }
        else
        {
            Debug.Log(name + "Racer Collider is Null");
        }
    }
    public void InitRacerComponents()
    {
        // Wheels are classified by a name substring under the Wheels child; other children are
        // ignored.
        Transform wheelRoot = MyTransform.FindChild("Wheels");
        List<Transform> tmpFrontWheels = new List<Transform>();
        List<Transform> tmpReaWheels = new List<Transform>();
        for (int i=0;i<wheelRoot.childCount;i++)
        {
            if (wheelRoot.GetChild(i).name.Contains("WheelFront"))
            {
                tmpFrontWheels.Add(wheelRoot.GetChild(i));
            }
            else if(wheelRoot.GetChild(i).name.Contains("WheelRear"))
            {
                tmpReaWheels.Add(wheelRoot.GetChild(i));
            }
        }
        frontWheels = tmpFrontWheels.ToArray();
        rearWheels = tmpReaWheels.ToArray();
        skidWheels.Clear();
        // Only rear wheels that carry a WheelSkidmarks component take part in skid marks.
        for (int i=0;i< rearWheels.Length;i++)
        {
            WheelSkidmarks tmpSkidWheel = rearWheels[i].GetComponent<WheelSkidmarks>();
            if(tmpSkidWheel!=null)
            {
                this.skidWheels.Add(tmpSkidWheel);
            }
        }
        // Collects descendant particle systems whose name matches the gear-change exhaust name
        // exactly; BeginChangeGears plays them.
        ParticleSystem[] tmpParticleSystems = body.gameObject.GetComponentsInChildren<ParticleSystem>();
        List<ParticleSystem> tmpParticleSystemsList = new List<ParticleSystem>();
        for (int i = 0; i < tmpParticleSystems.Length; i++)
        {
            if(tmpParticleSystems[i].name.Equals("ChangeGearExhaust"))
            {
                tmpParticleSystemsList.Add(tmpParticleSystems[i]);
            }
        }
        changeGearExhaust = new ParticleSystem[tmpParticleSystemsList.Count];
        for (int i = 0; i < tmpParticleSystemsList.Count; i++)
        {
            changeGearExhaust[i] = tmpParticleSystemsList[i];
        }
    }
    /// <summary>
    /// 初始化车辆位置点
    /// </summary>
    public void InitPropertyLocation()
    {
        // Any earlier probe root is destroyed immediately, so calling this again rebuilds the
        // points rather than duplicating them.
        Transform tmpTransform = this.gameObject.transform.FindChild("locationPropertys");
        if (tmpTransform != null)
        {
            GameObject.DestroyImmediate(tmpTransform.gameObject);
        }
        locationPropertyAccessor.Clear();
        tmpTransform = new GameObject("locationPropertys").transform;
        tmpTransform.parent = MyTransform;
        tmpTransform.localPosition = Vector3.zero;
        tmpTransform.localRotation = Quaternion.identity;
        tmpTransform.localScale = Vector3.one;

        // width and length take the raw collider size before the absolute values are applied to
        // the local copy used for placing.
        Vector3 tmpSize = racerBoxCollider.size;
        width = tmpSize.x;
        length = tmpSize.z;
        tmpSize.x = Mathf.Abs(tmpSize.x);
        tmpSize.y = Mathf.Abs(tmpSize.y);
        tmpSize.z = Mathf.Abs(tmpSize.z);
        Vector3 tmpCenter = racerBoxCollider.center;
        PropertyAccessor tmpPropertyAccessor = null;

        // Centre column points sit at the collider's x centre. Rows are placed at +0.5 and +0.3 of
        // the length, the centre, and -0.3 and -0.5 of the length along forward. Each name is then
        // replaced by its list index.
        tmpPropertyAccessor = new GameObject("(0, 1)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * tmpCenter.x + MyTransform.forward * (tmpSize.z * 0.5f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(0, 1).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(0, 2)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * tmpCenter.x + MyTransform.forward *(tmpSize.z *0.3f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(0, 2).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(0, 0)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * tmpCenter.x + MyTransform.forward * (tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(0, 0).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(0, -2)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * tmpCenter.x + MyTransform.forward * (-tmpSize.z * 0.3f +tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(0, -2).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(0, -1)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * tmpCenter.x + MyTransform.forward * (-tmpSize.z * 0.5f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(0, -1).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);


        // The right column uses half the width to the right of the collider centre, with the same
        // five rows.
        tmpPropertyAccessor = new GameObject("(1, 1)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (tmpSize.x*0.5f+tmpCenter.x) + MyTransform.forward * (tmpSize.z * 0.5f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(1, 1).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(1, 2)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (tmpSize.x * 0.5f + tmpCenter.x)  + MyTransform.forward * (tmpSize.z * 0.3f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(1, 2).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(1, 0)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (tmpSize.x * 0.5f + tmpCenter.x)  + MyTransform.forward * (tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(1, 0).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(1, -2)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (tmpSize.x * 0.5f + tmpCenter.x) + MyTransform.forward * (-tmpSize.z * 0.3f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(1, -2).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(1, -1)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (tmpSize.x * 0.5f + tmpCenter.x)  + MyTransform.forward * (-tmpSize.z * 0.5f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(1, -1).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);


        // The left column uses half the width to the left of the collider centre, with the same
        // five rows.
        tmpPropertyAccessor = new GameObject("(-1, 1)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (-tmpSize.x * 0.5f + tmpCenter.x) + MyTransform.forward * (tmpSize.z * 0.5f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(-1, 1).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(-1, 2)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (-tmpSize.x * 0.5f + tmpCenter.x) + MyTransform.forward * (tmpSize.z *0.3f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(-1, 2).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(-1, 0)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (-tmpSize.x * 0.5f + tmpCenter.x) + MyTransform.forward *(tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(-1, 0).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(-1, -2)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (-tmpSize.x * 0.5f + tmpCenter.x) + MyTransform.forward * (-tmpSize.z * 0.3f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(-1,-2).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        tmpPropertyAccessor = new GameObject("(-1, -1)").AddComponent<PropertyAccessor>();
        tmpPropertyAccessor.transform.parent = tmpTransform;
        tmpPropertyAccessor.transform.position = MyTransform.position + MyTransform.right * (-tmpSize.x * 0.5f + tmpCenter.x) + MyTransform.forward * (-tmpSize.z * 0.5f + tmpCenter.z);
        tmpPropertyAccessor.name = GetPropertyLocationArrayIndex(-1, -1).ToString();
        locationPropertyAccessor.Add(tmpPropertyAccessor);

        // Sorting by the numeric names lines the list up with GetPropertyLocationArrayIndex, which
        // maps the 15 points to indices 0 to 14.
        locationPropertyAccessor.Sort(delegate (PropertyAccessor a, PropertyAccessor b)
            {

                return (int.Parse(a.name) - int.Parse(b.name));
            });
        for (int i = 0; i < locationPropertyAccessor.Count; i++)
        {
            // All points are raised by the same height offset after sorting.
            locationPropertyAccessor[i].transform.position += Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		}
    }
    /// <summary>
    /// 占X空间
    /// </summary>
    /// <returns></returns>
    public Vector2 BusyXSpace()
    {
        // Starts with an empty range so that the four corners widen it. The result is the world-x
        // span of the four outer corner probes.
        busySpaceVector.x = float.MaxValue;
        busySpaceVector.y = float.MinValue;
        float tmpFloat = 0f;
        tmpFloat = GetLocationPropertyAccessor(-1, 1).transform.position.x;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;

        tmpFloat = GetLocationPropertyAccessor(1, 1).transform.position.x;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;


        tmpFloat = GetLocationPropertyAccessor(-1, -1).transform.position.x;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;


        tmpFloat = GetLocationPropertyAccessor(1, -1).transform.position.x;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;
        return busySpaceVector;

    }
    /// <summary>
    /// 占Y空间
    /// </summary>
    /// <returns></returns>
    public Vector2 BusyYSpace()
    {
        // Same as BusyXSpace but over the world y of the four outer corners.
        busySpaceVector.x = float.MaxValue;
        busySpaceVector.y = float.MinValue;
        float tmpFloat = 0f;
        tmpFloat = GetLocationPropertyAccessor(-1, 1).transform.position.y;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;

        tmpFloat = GetLocationPropertyAccessor(1, 1).transform.position.y;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;

        tmpFloat = GetLocationPropertyAccessor(-1, -1).transform.position.y;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;

        tmpFloat = GetLocationPropertyAccessor(1, -1).transform.position.y;
        if (tmpFloat < busySpaceVector.x)
            busySpaceVector.x = tmpFloat;
        if (tmpFloat > busySpaceVector.y)
            busySpaceVector.y = tmpFloat;
        return busySpaceVector;
    }
    /// <summary>
    /// 获得车辆转态点
    /// </summary>
    /// <param name="xIndex"></param>
    /// <param name="yIndex"></param>
    /// <returns></returns>
    public PropertyAccessor GetLocationPropertyAccessor(int xIndex, int yIndex)
    {
        // Depends on InitPropertyLocation having built and sorted the list; before that the index
        // is out of range.
        int tmpIndex = GetPropertyLocationArrayIndex(xIndex, yIndex);
        return locationPropertyAccessor[tmpIndex];
    }
    /// <summary>
    /// 获得车辆转态点的数组ID
    /// </summary>
    /// <param name="xIndex"></param>
    /// <param name="yIndex"></param>
    /// <returns></returns>
    public int GetPropertyLocationArrayIndex(int xIndex, int yIndex)
    {
        int tmpIndex = 0;
        //第一行
        //xIndex: -1
        //yIndex: 1,2,0,-2,-1
        if (yIndex > 1 || yIndex < -1)
        {
            if (yIndex > 1)
            {
                // Row 2 sits after rows -1 to 1 and row -2. For x = -1, 0 and 1 this gives 13, 14
                // and 15 before the final minus one, so 12 to 14.
                tmpIndex = (xIndex + 2) + yIndex * 2 * 3;
            }
            else
            {
                // Row -2 gives (x + 2) + 9, so 10, 11 and 12 before the final minus one, so 9 to
                // 11.
                tmpIndex = (xIndex + 2) + ((-(yIndex) * 2 - 1) * 3);
            }
        }
        else
        {
            // Rows -1, 0 and 1 give (x + 2) + (y + 1) × 3. For example, (-1, -1) is 1, (0, 0) is 5
            // and (1, 1) is 9, which become 0, 4 and 8 after subtracting one.
            tmpIndex = (xIndex + 2) + (yIndex + 1) * 3;
        }
        return tmpIndex - 1;
    }
    #endregion

    void Update()
    {
        // The target pitch maps speed linearly into the pitch range and moves toward it at 0.5 per
        // real second. For example, with range 0.5 to 1.5, minimum speed 0, a span of 200 and
        // speed 100, the target is 1.0, and rising there from 0.5 takes one second.
        motoSoundCurrentPitch = Mathf.MoveTowards(motoSoundCurrentPitch, (currentHourSpeed-performance.engineMinSpeed)/(performance.engineSpeedRangeMagnitude)*(motoSoundPitchRange.y-motoSoundPitchRange.x)+motoSoundPitchRange.x,0.5f*Time.unscaledDeltaTime);
        motoSoundCurrentPitch = Mathf.Clamp(motoSoundCurrentPitch,motoSoundPitchRange.x,motoSoundPitchRange.y);
        motoSound.pitch = motoSoundCurrentPitch;
        if (currentHourSpeed <ConstDataConfigure.LowHourSpeedValue)
        {
            inLowSpeedState = true;
        }
        else
        {
            inLowSpeedState = false;
        }
        if(currentHourSpeed>= ConstDataConfigure.HighHourSpeedValue)
        {
            inHighSpeedState = true;
        }
        else
        {
            inHighSpeedState = false;
        }
        // The near-top-speed threshold is the lower of the minimum gear-change speed and the start
        // of the high-speed band.
        float closeTopSpeedThreshold = Mathf.Min(ConstDataConfigure.GetMinChangeGearsHourSpeed, performance.engineMaxSpeed - performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent);
        if (inCloseTopSpeedState)
        {
            // Hysteresis: once in the state, the car must drop closeTopSpeedDownOffset further
            // before leaving it. For example, it enters at 240 and leaves below 230.
            closeTopSpeedThreshold -= closeTopSpeedDownOffset;
        }
        if (currentHourSpeed < closeTopSpeedThreshold)
        {
            inCloseTopSpeedState = false;
            // Falling out of the near-top band also cancels any triggered boost.
            hasTriggerBoost = false;
        }
        else
        {
            inCloseTopSpeedState = true;
        }
        if(currentHourSpeed>=performance.engineMaxSpeed- ConstDataConfigure.TopSpeedHourOffset)
        {
            inTopSpeedState = true;
        }
        else
        {
            inTopSpeedState = false;
        }
        // For the acceleration-fire types, fire shows only while boosting near top speed with the
        // throttle held and not yet at top speed, and smoke shows otherwise.
        if (vehicleExhaustType == ExhaustType.AccelerationFireAndHighSpeedSmoke || vehicleExhaustType == ExhaustType.AccelerationFireAndHighSpeedSmokeWithChangeGear)
        {
            if (inCloseTopSpeedState && accelerationDir > 0 && hasTriggerBoost&&!inTopSpeedState)
            {
                PlayEngineExhaust(true);
            }
            else
            {
                PlayEngineExhaust(false);
            }
        }
        else if(vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmoke|| vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmokeWithChangeGear)
        {
            // For the high-speed-fire types, fire uses the same condition, smoke appears only at
            // low speed, and both are off in between.
            if (inCloseTopSpeedState && accelerationDir>0&&!inTopSpeedState && hasTriggerBoost)
            {
                PlayEngineExhaust(true);
            }
            else if(inLowSpeedState)
            {
                PlayEngineExhaust(false);
            }
            else
            {
                ToggleFireExhaust(false);
                ToggleSmokeExhaust(false);
            }
        }
        //超车的状态
        if (gameControlCenter.currentRoadType == RoadType.Bidirection)
        {
            // Set when the right edge of the collider is left of x = 0 at or above the
            // opposing-lane speed. On other road types the flag keeps its last value.
            if (XPosition + (racerBoxCollider.size.x / 2f + racerBoxCollider.center.x) < 0 && currentHourSpeed >= ConstDataConfigure.OpposingLaneHourSpeedValue)
            {
                inOpposingLaneState = true;
            }
            else
            {
                inOpposingLaneState = false;
            }
        }
        
        // The position nudge runs only while the car still has frame lives left.
        if (performance.frameLifeCount>0)
        {
            //碰撞之后一帧，检修位置

            CollisionListDeal();
        }
        // The overtake horn's rest runs down with game time.
        closeOvertakeHornLeftTime -= Time.deltaTime;
        CheckSkidSound();
    }
    void FixedUpdate()
    {
        
        
        // Any braking input cancels the boost.
        if(accelerationDir<0)
        {
            hasTriggerBoost = false;
        }
        // Updates the gear index and its top speed from the current speed; rpmPercent is the
        // fraction of that gear's top speed.
        ConstDataConfigure.GetGearSpeedInfo(performance.carData.gearSpeeds, currentHourSpeed, ref targetChangeGearsSpeed, ref nowGearIndex);
        rpmPercent = currentHourSpeed / targetChangeGearsSpeed;
    
        if (nowGearIndex!= preGearIndex)
        {
            // Only upshifts start a gear change. Downshifts just record the new index.
            if(nowGearIndex>preGearIndex)
            {
                BeginChangeGears();
            }
            preGearIndex = nowGearIndex;
        }
        // With frame lives left the car is driven; at zero or below it coasts to a stop in the
        // else branch.
        if (performance.frameLifeCount > 0)
        {
            #region 加速减速
            //减速器
            if (ConstDataConfigure.FloatEquleZero(accelerationDir)&&!(inCloseTopSpeedState &&hasTriggerBoost))
            {
                
                {
                    // Forces are multiplied by the mass, so the resulting acceleration equals the
                    // configured torque value whatever the rigidbody mass.
                    MyRigidbody.AddForce(0, 0, -performance.nowelBrakingMotorTorque * MyRigidbody.mass);
                    inChangeGears = false;
                    targetRotationX = 0;
                    Brake(false);
                }

            }
            else if (accelerationDir > 0)
            {
                // Driving force is the current torque, halved during a gear change and scaled by
                // the throttle amount.
                MyRigidbody.AddForce(0, 0, CurrentAccelerationSpeed* changerGearAcceleraRatio * MyRigidbody.mass * accelerationDir);
                if(!inChangeGears)
                {
                    targetRotationX = -performance.bodyRotate.x;
                }
                Brake(false);

            }
            else if (accelerationDir < 0 && ZVelocity > performance.engineMinSpeed / ConstDataConfigure.SecondSpeed2HourSpeed)
            {
                MyRigidbody.AddForce(0, 0, performance.brakingMotorTorque * MyRigidbody.mass * accelerationDir);
                inChangeGears = false;
                targetRotationX = performance.bodyRotate.x;
                Brake(true);
            }
            #endregion
            #region 方向控制
            // Speed is held between engineMinSpeed and engineMaxSpeed while playing; after game
            // over the floor drops to zero.
            currentHourSpeed = Mathf.Clamp(currentHourSpeed, gameControlCenter.currentGameState != GameState.Over ? performance.engineMinSpeed : 0, performance.engineMaxSpeed);
            // The lateral cap scales from 0.5 at standstill to 1 at HighHourSpeedValue and above.
            // For example, half that speed gives 0.75 × handlingMaxSpeed.
            currentMaxSideSpeed = Mathf.Min(currentHourSpeed / ConstDataConfigure.HighHourSpeedValue,1f)*0.5f+0.5f;
            currentMaxSideSpeed *= performance.handlingMaxSpeed;

            //转速控制
            if (inChangeGears)
            {
                changeGeraLeftTime -= Time.fixedDeltaTime;
                if(changeGeraLeftTime<0)
                {
                    // A gear change ends when its timer runs out. Braking, rolling without input
                    // and coasting also clear it at once.
                    EndChangeGears();
                }
            }
            //控制方向
            if (ConstDataConfigure.FloatEquleZero(ctrlDir))
            {
                SetStraightControl();
            }
            else if (ctrlDir > 0)
            {
                // Steering right is allowed below the right limit, provided no road collider is in
                // the trigger or the first one lies left of centre.
                if (XPosition < roadSpaceLimit.y&&(triggerInRoad.Count<1||triggerInRoad[0].transform.position.x<0))
                {
                    if (XVelocity < currentMaxSideSpeed * ctrlDir)
                    {
                        // When touching traffic, a physical sideways force is added; otherwise
                        // XVelocity is set directly, moving toward the target by handlingAddSpeed
                        // per second.
                        if(triggerInList.Count>0)
                        {
                            MyRigidbody.AddForce(performance.handlingAddSpeed * MyRigidbody.mass * Mathf.Min(1,Mathf.Abs(ctrlDir)), 0, 0);
                        }
                        else
                        {
                            XVelocity = Mathf.MoveTowards(XVelocity, currentMaxSideSpeed * ctrlDir, performance.handlingAddSpeed * Time.fixedDeltaTime);
                        }
                        // Caps rightward speed at the steering target and leftward speed at the
                        // full cap.
                        XVelocity = Mathf.Clamp(XVelocity, -currentMaxSideSpeed, currentMaxSideSpeed * ctrlDir);
                    }
                    currentBodyRotation = body.localRotation.eulerAngles;
                    currentBodyRotation.x = targetRotationX;
                    // The body leans sideways only while the lateral speed exceeds the threshold;
                    // otherwise the roll eases back to zero.
                    if(Mathf.Abs(XVelocity)>ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed)
                    {
                        currentBodyRotation.z = performance.bodyRotate.z* ctrlDir;

                    }
                    else
                    {
                        currentBodyRotation.z = 0;
                    }
                    body.localRotation = Quaternion.Lerp(body.localRotation, Quaternion.Euler(currentBodyRotation), performance.rotateSpeed * Time.fixedDeltaTime);
                    // The whole car yaws toward bodyRotate.y scaled by the steering, blended at
                    // rotateSpeed per second.
                    MyTransform.localRotation = Quaternion.Lerp(MyTransform.localRotation, Quaternion.Euler(Vector3.up * performance.bodyRotate.y * ctrlDir), performance.rotateSpeed * Time.fixedDeltaTime);
                    playedHitGuardRailSound = false;
                }
                else
                {
                    // Blocked by the limit or a road collider, so the car straightens and
                    // XPosition is clamped.
                    SetStraightControl(true);
                }
            }
            else if (ctrlDir < 0)
            {
                // Mirror of the right-hand case: steering left needs room above the left limit and
                // no road collider to the left of centre.
                if (XPosition > roadSpaceLimit.x&&(triggerInRoad.Count<1||triggerInRoad[0].transform.position.x>0))
                {
                    if (XVelocity > currentMaxSideSpeed * ctrlDir)
                    {
                        if (triggerInList.Count > 0)
                        {
                            MyRigidbody.AddForce(- performance.handlingAddSpeed * MyRigidbody.mass*Mathf.Min(1,Mathf.Abs(ctrlDir)), 0, 0);
                        }
                        else
                        {
                            XVelocity = Mathf.MoveTowards(XVelocity, currentMaxSideSpeed * ctrlDir, performance.handlingAddSpeed * Time.fixedDeltaTime);
                        }
                        XVelocity = Mathf.Clamp(XVelocity, currentMaxSideSpeed * ctrlDir, currentMaxSideSpeed);
                    }
                    currentBodyRotation = body.localRotation.eulerAngles;
                    currentBodyRotation.x = targetRotationX;
                    if (Mathf.Abs(XVelocity) > ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed)
                    {
                        currentBodyRotation.z = performance.bodyRotate.z * ctrlDir;
                    }
                    else
                    {
                        currentBodyRotation.z = 0;
                    }
                    body.localRotation = Quaternion.Lerp(body.localRotation, Quaternion.Euler(currentBodyRotation), performance.rotateSpeed * Time.fixedDeltaTime);
                    MyTransform.localRotation = Quaternion.Lerp(MyTransform.localRotation, Quaternion.Euler(Vector3.up * performance.bodyRotate.y * ctrlDir), performance.rotateSpeed * Time.fixedDeltaTime);
                    playedHitGuardRailSound = false;
                }
                else
                {
                    SetStraightControl(true);
                }
            }
            #endregion
            
        }
        else//开始滑行
        {
            // Out of frame lives, throttle is ignored and forward speed decays toward zero in real
            // time.
            accelerationDir = 0;
            if(Mathf.Abs(ZVelocity)>performance.engineCollisionMinSpeed)
            {
                ZVelocity = Mathf.MoveTowards(ZVelocity, 0, performance.brakingMotorTorque * Time.unscaledDeltaTime);
                inChangeGears = false;
                targetRotationX = 0;
                Brake(true);
            }
            else
            {
                // Below the collision minimum speed the car stops outright.
                ZVelocity = 0;
                Brake(true);
            }
            SetStraightControl(true);
        }
        #region 动态效果
        // 57.29578 converts radians to degrees. For example, ZVelocity 10 with radius 0.3 gives
        // about 33.3 rad/s, or about 1910 degrees per second.
        wheelRotateSpeed = ZVelocity / performance.wheelRadiu * 57.29578f;
        float steerHanderRotationZ = ctrlDir * performance.maxSteer;
        // The steering wheel turns about its local up axis toward ctrlDir × maxSteer, at twice
        // maxSteer degrees per second.
        steerHander.localRotation = Quaternion.RotateTowards(steerHander.localRotation, Quaternion.Euler(Vector3.up*steerHanderRotationZ),performance.maxSteer*2*Time.deltaTime);
        //前轮转动
        frontWheelRotation = new Vector3(frontWheelRotation.x + wheelRotateSpeed * Time.fixedDeltaTime, 0, frontWheelRotation.z);
        frontWheelRotation.x = Mathf.Repeat(frontWheelRotation.x,360);
        for (int i = 0; i < frontWheels.Length; i++)
        {
            frontWheels[i].localRotation = Quaternion.Euler(frontWheelRotation);
        }
        //后轮转动
        rearWheelRotation.x += wheelRotateSpeed * Time.fixedDeltaTime;
        rearWheelRotation.x = Mathf.Repeat(rearWheelRotation.x, 360);
        for (int i = 0; i < rearWheels.Length; i++)
        {
            rearWheels[i].localRotation = Quaternion.Euler(rearWheelRotation);
        }
        //刹车台
        for (int i = 0; i < rearWheelBrakes.Count; i++)
        {
            // The rear brake parts are held at identity local rotation every step.
            rearWheelBrakes[i].localRotation = Quaternion.identity;
        }

        //车辆相机
        gameControlCenter.SetCamerasPosition(ZPosition - ConstDataConfigure.racerDistanceOffset);
        #endregion
        //限制
        XPosition = Mathf.Clamp(XPosition, roadSpaceLimit.x, roadSpaceLimit.y);
    }
    /// <summary>
    /// Eases the lean and yaw back to neutral and bleeds off lateral speed at half the handling
    /// rate. The pitch lean keeps targetRotationX.
    /// </summary>
    public void SetStraightControl(bool offsetLimit = false)
    {
        currentOffsetLimit = offsetLimit;

        currentBodyRotation = body.localRotation.eulerAngles;
        currentBodyRotation.x = targetRotationX;
        currentBodyRotation.z = 0;
        body.localRotation = Quaternion.Lerp(body.localRotation, Quaternion.Euler(currentBodyRotation), performance.rotateSpeed * Time.fixedDeltaTime);
        MyTransform.localRotation = Quaternion.Lerp(MyTransform.localRotation, Quaternion.Euler(Vector3.zero), performance.rotateSpeed * Time.fixedDeltaTime);
        XVelocity = Mathf.MoveTowards(XVelocity, 0, performance.handlingAddSpeed * 0.5f * Time.fixedDeltaTime);
        // The position is clamped only when the caller reports a limit or a blocked side.
        if (offsetLimit)
        {
            XPosition = Mathf.Clamp(XPosition, roadSpaceLimit.x, roadSpaceLimit.y);
        }
    }
    void PlayHitGuardRailSound()
    {
        // Plays once per guard-rail contact episode; a free steering step re-arms it.
        if(playedHitGuardRailSound)
        {
            return;
        }
        playedHitGuardRailSound = true;
        hitGuardRailSound.loop = false;
        hitGuardRailSound.Play();
    }
    void PlayHitNpcSound()
    {
        hitNpcSound.loop = false;
        hitNpcSound.Play();
    }
    /// <summary>
    /// 喷火还是烟雾
    /// </summary>
    /// <param name="fireExhaustFlag"></param>
    public void PlayEngineExhaust(bool fireExhaustFlag)
    {
        
        // Fire and smoke are mutually exclusive here: one is always turned on and the other off.
        if (fireExhaustFlag)
        {
            ToggleFireExhaust(true);
            ToggleSmokeExhaust(false);
        }
        else
        {
            ToggleFireExhaust(false);
            ToggleSmokeExhaust(true);
        }
    }
    /// <summary>
    /// 火焰喷射
    /// </summary>
    /// <param name="playFlag"></param>
    public void ToggleFireExhaust(bool playFlag)
    {
        playingFireExhaust = playFlag;
        if (playFlag)
        {
            for (int i = 0; i < fireExhaust.Length; i++)
            {
                if (!fireExhaust[i].isPlaying)
                {
                    fireExhaust[i].Play();
                }
            }
            // The boost loop sound is created lazily on the first fire request and then reused on
            // every later call.
            if(powerUpLoop==null)
            {
               powerUpLoop = Main.PlaySoundWithReturn("PowerUpLoop", 1f);
                SoundSetting.AdditionSoundAudio(powerUpLoop,true);
                powerUpLoop.loop = true;
            }
            if(!powerUpLoop.isPlaying)
            {
                powerUpLoop.Play();
            }
        }
        else
        {
            for (int i = 0; i < fireExhaust.Length; i++)
            {
                if (fireExhaust[i].isPlaying)
                {
                    fireExhaust[i].Stop();
                }
            }
            if (powerUpLoop != null && powerUpLoop.isPlaying)
            {
                powerUpLoop.Stop();
            }
        }
    }
    /// <summary>
    /// 烟雾
    /// </summary>
    /// <param name="playFlag"></param>
    public void ToggleSmokeExhaust(bool playFlag)
    {
        // Smoke plays only in daytime; at any other time a request to play stops it instead.
        if (playFlag&&gameControlCenter.dataConfigure.currentTimeType==TimeType.Day)
        {
            for (int i = 0; i < smokeExhaust.Length; i++)
            {
                if (!smokeExhaust[i].isPlaying)
                {
                    smokeExhaust[i].Play();
                }
                // 0 at engineMinSpeed and 1 at LowHourSpeedValue. For example, with min 40 and low
                // 100, a speed of 70 gives 0.5, so the lifetime is 1.5 with the default 2 to 1
                // range.
                speedLerpPercent = (currentHourSpeed - performance.engineMinSpeed) / (ConstDataConfigure.LowHourSpeedValue - performance.engineMinSpeed);
                smokeExhaust[i].startLifetime = Mathf.Lerp(smokeExhaustLifeTimeRange.x, smokeExhaustLifeTimeRange.y, speedLerpPercent);
                smokeExhaust[i].startSpeed = Mathf.Lerp(smokeExhaustStartSpeedRange.x, smokeExhaustStartSpeedRange.y, speedLerpPercent);
            }
        }
        else
        {
            for (int i = 0; i < smokeExhaust.Length; i++)
            {
                if (smokeExhaust[i].isPlaying)
                {
                    smokeExhaust[i].Stop();
                }
            }
        }
    }
    public void ToggleEngineDamagedSmoke(bool playFlag)
    {
        playingEnginedDamageSmoke = playFlag;
        if (playFlag)
        {
            for (int i = 0; i < engineDamagedSmoke.Length; i++)
            {
                if (!engineDamagedSmoke[i].isPlaying)
                {
                    engineDamagedSmoke[i].Play();
                }
            }
        }
        else
        {
            for (int i = 0; i < engineDamagedSmoke.Length; i++)
            {
                if (engineDamagedSmoke[i].isPlaying)
                {
                    engineDamagedSmoke[i].Stop();
                }
            }
        }
    }
    public void FindEngineDamageSmode()
    {
        Transform tmpExhaustRootTransform = null;
        // Looks up the exhausts node by a fixed path; children whose name contains the
        // damaged-smoke marker become the new array.
        tmpExhaustRootTransform = transform.FindChild("Body/BodyPivot/Exhausts");
        if(tmpExhaustRootTransform!=null)
        {
            List<ParticleSystem> damagedSmokeList = new List<ParticleSystem>();
            for (int i = 0; i < tmpExhaustRootTransform.childCount; i++)
            {
                if (tmpExhaustRootTransform.GetChild(i).name.Contains("engineDamagedSmoke"))
                {
                    damagedSmokeList.Add(tmpExhaustRootTransform.GetChild(i).gameObject.GetComponent<ParticleSystem>());
                }
            }
            engineDamagedSmoke = damagedSmokeList.ToArray();
        }
        else
        {
            Debug.LogError("Error Target Transform");
        }
    }
    /// <summary>
    /// 开始换档
    /// </summary>
    public void BeginChangeGears()
    {
        // A change already in progress is not restarted.
        if (inChangeGears)
        {
            return;
        }
        // Only the exhaust types with gear changes perform a shift. For the others, an upshift
        // changes nothing here.
        if (vehicleExhaustType == ExhaustType.AccelerationFireAndHighSpeedSmokeWithChangeGear || vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmokeWithChangeGear)
        {
            // The engine pitch jumps to the middle of its range, and Update then moves it back
            // toward the speed-based target.
            motoSoundCurrentPitch = (motoSoundPitchRange.x + motoSoundPitchRange.y) / 2f;
            inChangeGears = true;
            changeGeraLeftTime = changeGearIntervalTime;
            for (int i = 0; i < changeGearExhaust.Length; i++)
            {
                changeGearExhaust[i].Play();
            }
        }
    }
    /// <summary>
    /// 结束换档
    /// </summary>
    public void EndChangeGears()
    {
        inChangeGears = false;
    }
    public void SetLampState(int stateIndex)
    {
        // Casts the index straight to BeamState. A value that matches none of the three states
        // still sets currentBeamState but leaves both beams unchanged.
        SetLampState((BeamState)stateIndex);
    }
    /// <summary>
    /// 设置车灯状态
    /// </summary>
    /// <param name="stateValue"></param>
    public void SetLampState(BeamState stateValue)
    {
        currentBeamState = stateValue;
        if (currentBeamState == BeamState.TurnOff)
        {
            highBeam.SetActive(false);
            lowBeam.SetActive(false);
        }
        else if (currentBeamState == BeamState.LowBeam)
        {
            highBeam.SetActive(false);
            lowBeam.SetActive(true);
        }
        else if (currentBeamState == BeamState.HighBeam)
        {
            highBeam.SetActive(true);
            lowBeam.SetActive(false);
        }
    }
    #region 碰撞检测
    /// <summary>
    /// 碰撞器刚进触发器时
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        // Only solid colliders are tracked: traffic on one list and road barriers on another.
        if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(other)&&!other.isTrigger)
        {
            triggerInList.Add(other);
        }
        else if(TrafficRacerLayersAndTags.IsRoadCollisionLayerCollider(other)&&!other.isTrigger)
        {
            triggerInRoad.Add(other);
        }
    }
    /// <summary>
    /// 碰撞器刚离开触发器时，如果触发过碰撞体，触发器就移除该碰撞体，等碰撞离开时，判定是否再次触发过该触发器
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(other)&&!other.isTrigger)
        {
            // Checked before removal from triggerInList, so a collider scored within the last
            // second is not scored again.
            bool notScoredRecently = !cullOvertakeTriggerInList.Contains(other);
            triggerInList.Remove(other);
            if (notScoredRecently&&currentHourSpeed> ConstDataConfigure.HighHourSpeedValue)
            {
                // It scores only when the NPC is behind the racer, the speed is above
                // HighHourSpeedValue, and the game is not in casual mode.
                if (other.transform.position.z < this.ZPosition&& gameControlCenter.currentGameMode != GDEGameModeDataKeys.CasualMode)
                {
                    cullOvertakeTriggerInList.Add(other);
                    // The one-second delay clears the entry, after which the same NPC can be
                    // scored again.
                    DOVirtual.DelayedCall(1f, () =>
                    {
                        cullOvertakeTriggerInList.Remove(other);
                    });
                    PlayCloseOvertakesHorn();
                    gameControlCenter.gamePlaymenu.ShowOvertakeScore(other.transform.position.x);
                }
            }
        }
        else if (TrafficRacerLayersAndTags.IsRoadCollisionLayerCollider(other) && !other.isTrigger)
        {
            triggerInRoad.Remove(other);
        }
    }
    /// <summary>
    /// 播放超车喇叭
    /// </summary>
    public void PlayCloseOvertakesHorn()
    {
        // Respects the cooldown, then sounds with the configured probability; only a successful
        // play restarts the cooldown.
        if(closeOvertakeHornLeftTime>0)
        {
            return;
        }
        if(UnityEngine.Random.Range(0,1f)< ConstDataConfigure.CloseOvertakesHornProbability)
        {
            closeOvertakeHornLeftTime = ConstDataConfigure.CloseOvertakesHornMinIntervalTime;
            Main.PlaySound("HighSpeedHorn");
        }
    }

    public float GetHurtPercent()
    {
        // Both percent getters clamp currentHp in place. For example, FullFrame 100 with hp 30
        // gives hurt 0.7 and health 0.3.
        currentHp = Mathf.Clamp(currentHp, 0, performance.FullFrame);
        return (performance.FullFrame - currentHp) / performance.FullFrame;
    }
    public float GetHealthPercent()
    {
        currentHp = Mathf.Clamp(currentHp, 0, performance.FullFrame);
        return currentHp/performance.FullFrame;
    }
    public bool fullHpState = true;
    /// <summary>
    ///碰撞之后的处理 
    /// </summary>
    /// <param name="damageHp"></param>
    /// <returns></returns>
    public bool Damaged(float damageHp)
    {
        bool survived = true;
        // Health and lives change only in endless mode; in every other mode the call just clears
        // fullHpState and returns true.
        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.EndLessMode)
        {
            // Each hit uses up one frame life. When none remain, health drops to zero regardless
            // of the damage, the minimum speed falls to 0.5, and damage smoke starts.
            performance.frameLifeCount--;
            if (performance.frameLifeCount > 0)
            {
                currentHp = currentHp - damageHp;
            }
            else
            {
                currentHp = 0;
                performance.engineMinSpeed = 0.5f;
                ToggleEngineDamagedSmoke(true);
            }
            currentHp = Mathf.Clamp(currentHp, 0, performance.FullFrame);
            // At zero health, skid sound and fire stop, the game ends, the death camera follows
            // the rigidbody, and the method returns false.
            if (ConstDataConfigure.FloatEquleZero(currentHp))
            {
                skidmarks.StopSkidSound();
                ToggleFireExhaust(false);
                gameControlCenter.GameOver(false,true);
                gameControlCenter.racerCamera.SetDeathCamera(MyRigidbody);
                survived = false;
                MasterAudio.PlaySound("carCrash");
            }
        }
        fullHpState = false;
        return survived;
    }
    /// <summary>
    /// 碰撞器碰撞进碰撞体
    /// </summary>
    /// <param name="collisionInfo"></param>
    void OnCollisionEnter(Collision collisionInfo)
    {
        if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(collisionInfo.collider))
        {
            TrafficNpc tmpTrafficNpc = collisionInfo.gameObject.GetComponent<TrafficNpc>();
            if (tmpTrafficNpc != null)
            {
                // Every NPC contact is recorded for CollisionListDeal, even when no damage is
                // applied.
                collisionInTrafficNpcList.Add(tmpTrafficNpc);
                // Damage equals the relative impact speed times the hit factor. It applies on an
                // NPC's first hit or when its npcCollision flag is set, and the camera shakes only
                // if the racer survives.
                if (!tmpTrafficNpc.hasBeenCollision||tmpTrafficNpc.npcCollision)
                {
                    if (Damaged(collisionInfo.relativeVelocity.magnitude * ConstDataConfigure.TrafficNpcHitAggressivity))
                    {
                        gameControlCenter.racerCamera.ShakeCamera();
                    }
                }
                if (!tmpTrafficNpc.hasBeenCollision|| tmpTrafficNpc.npcCollision)
                {
                    if (collisionInfo.contacts.Length > 0)
                    {
                        if (!tmpTrafficNpc.hasBeenCollision)
                        {
                            // On the first hit, a contact more than one unit right of the NPC's
                            // centre spins it one way and one more than a unit left spins it the
                            // other; a hit near the middle gives no spin.
                            if (collisionInfo.contacts[0].point.x > tmpTrafficNpc.transform.position.x + 1)
                                tmpTrafficNpc.MyRigidbody.angularVelocity = -Vector3.up * ConstDataConfigure.TrafficNpcHitAngleVelocity(tmpTrafficNpc.MyRigidbody.mass, tmpTrafficNpc.npcLength);
                            else if (collisionInfo.contacts[0].point.x < tmpTrafficNpc.transform.position.x - 1)
                                tmpTrafficNpc.MyRigidbody.angularVelocity = Vector3.up * ConstDataConfigure.TrafficNpcHitAngleVelocity(tmpTrafficNpc.MyRigidbody.mass, tmpTrafficNpc.npcLength);
                        }
                        // Speed drops in proportion to the impact but never below engineMinSpeed.
                        currentHourSpeed = Mathf.Max(currentHourSpeed - (collisionInfo.relativeVelocity.magnitude * ConstDataConfigure.TrafficNpcHitMinDecreaseVelocity), performance.engineMinSpeed);
                        playparticleSEffect(collisionInfo.contacts[0].point, 1);
                    }

                }
                // The NPC is always told about the contact, after damage and effects.
                tmpTrafficNpc.CollisionEnterDeal(false);
            }
        }
        else if (TrafficRacerLayersAndTags.IsRoadCollisionLayerCollider(collisionInfo.collider))
        {
            // Road-collision hits below the threshold speed are ignored; faster ones play a spark
            // effect at the first contact and the guard-rail sound.
            if (collisionInfo.relativeVelocity.magnitude > ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed)
            {
                if (collisionInfo.contacts.Length > 0)
                {
                    playparticleSEffect(collisionInfo.contacts[0].point);
                }
                PlayHitGuardRailSound();
            }
        }
    }
    /// <summary>
    /// 碰撞器碰撞离开碰撞体
    /// </summary>
    /// <param name="collisionInfo"></param>
    void OnCollisionExit(Collision collisionInfo)
    {
        if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(collisionInfo.collider))
        {
            TrafficNpc tmpTrafficNpc = collisionInfo.gameObject.GetComponent<TrafficNpc>();
            if (tmpTrafficNpc != null)
            {
                collisionInTrafficNpcList.Remove(tmpTrafficNpc);

            }
        }
    }
    //碰撞爆炸
    public void playparticleSEffect(Vector3 targetPosition, int typeIndex = 0)
    {
        Transform tmpTransform;
        // Type 1 is the NPC-hit effect and plays its sound. One instance per type is loaded from
        // Resources on first use and reused afterwards.
        if (typeIndex == 1)
        {
            PlayHitNpcSound();
            if (hitNpcParticleSystem==null)
            {
                tmpTransform = ((GameObject)GameObject.Instantiate(Resources.Load(TrafficRacerResourcePath.GetCollisionEffectPrefabName(typeIndex)))).transform;
                hitNpcParticleSystem = tmpTransform.gameObject.GetComponent<ParticleSystem>();
            }
            else
            {
                tmpTransform = hitNpcParticleSystem.transform;
                // Reuse restarts the existing system, including its child systems.
                hitNpcParticleSystem.Play(true);
            }
        }
        else
        {
            if (hitGuardParticleSystem == null)
            {
                tmpTransform = ((GameObject)GameObject.Instantiate(Resources.Load(TrafficRacerResourcePath.GetCollisionEffectPrefabName(typeIndex)))).transform;
                hitGuardParticleSystem = tmpTransform.gameObject.GetComponent<ParticleSystem>();
            }
            else
            {
                tmpTransform = hitGuardParticleSystem.transform;
                hitGuardParticleSystem.Play(true);
            }
        }
        // The effect is attached to the racer and moved to the contact point, so it travels with
        // the car.
        tmpTransform.parent = MyTransform;
        tmpTransform.position = targetPosition;
    }

    /// <summary>
    /// 碰撞出错，需要调整
    ///碰撞器(触发器Enter以及碰撞时)--》一帧之后做相应处理
    /// </summary>
    void CollisionListDeal()
    {
        if (collisionInTrafficNpcList.Count > 0)
        {
            float tmpAngle = 90;
            for (int i = 0, count = this.collisionInTrafficNpcList.Count; i < count; i++)
            {
                if (collisionInTrafficNpcList[i] != null)
                {
                    // An NPC within 45 degrees of straight ahead counts as blocking. When the
                    // racer is also barely moving sideways, it is pushed in local x away from the
                    // NPC's side.
                    tmpAngle = Vector3.Angle(this.MyTransform.forward, collisionInTrafficNpcList[i].transform.position - this.MyTransform.position);
                    if (tmpAngle < 45 && Mathf.Abs(XVelocity) <ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed)
                    {
                        if (XPosition - collisionInTrafficNpcList[i].transform.position.x > 0)
                            MyTransform.Translate( ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed * Time.fixedDeltaTime, 0, 0);
                        else if (XPosition - collisionInTrafficNpcList[i].transform.position.x < 0)
                            MyTransform.Translate( -ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed * Time.fixedDeltaTime, 0, 0);
                    }
                }
            }
        }
    }
    void CheckSkidSound()
    {
        int i=0;
        // Stops at the first wheel whose skid has not been reset.
        for (i = 0; i < skidWheels.Count; i++)
        {
            if (skidWheels[i].hasResetSkid == false)
            {
                break;
            }
        }
        // The sound stops when every wheel's skid is reset, including when there are no skid
        // wheels, or when the game is not running; otherwise it plays.
        if (i >= skidWheels.Count||gameControlCenter.currentGameState!=GameState.Runing)
        {
            skidmarks.StopSkidSound();
        }
        else
        {
            skidmarks.PlaySkidSound();
        }
    }
    #endregion
}
