/*
 * Drives a rival car along a straight road. CopyDataFromRacer, which Reset also runs, takes
 * references and performance values from a Racer on the same object. Init then destroys that Racer
 * and sets up road limits, engine sound, appearance, brakes and lamps. FixedUpdate reads ctrlDir
 * and accelerationDir, which this class never assigns. It turns them into forward forces, sideways
 * velocity changes and body tilt, tracks gear shifts, spins the wheels and nudges the car off
 * traffic it is touching. Update follows speed to set engine volume and pitch, speed-state flags
 * and exhaust particles. CheckForward and CheckEitherSide cast rays from markers built by
 * InitPropertyLocation, so that method must run before either check.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;
using System.Linq;

public class ChallengeNpc : PropertyAccessor {

	/// <summary>
	/// 是否完成挑战 挑战完成后应退出AI 由场景控制器进行处理
	/// </summary>
	private bool _isDefeated = false;
	/// <summary>
	/// Init resets this to false. While it is true, FixedUpdate ignores accelerationDir, applies
	/// only the coasting force, and destroys the object once it falls far enough behind the player
	/// car.
	/// </summary>
	public bool isDefeated
	{
		get{ return _isDefeated; }
		set{ _isDefeated = value; }
	}

	/// <summary>
	/// Init assigns this from the singleton. Update, FixedUpdate and ToggleSmokeExhaust read it
	/// without a null check, so Init must run before the first frame of driving.
	/// </summary>
	[HideInInspector]
	public GameControlCenter gameControlCenter;
	/// <summary>
	/// 用于拷贝来自racer的各种数据，然后销毁
	/// </summary>
	public Racer racer;
	/// <summary>
	/// Visual child that receives the pitch and roll tilt. The yaw from steering is applied to
	/// MyTransform instead.
	/// </summary>
	public Transform body;
	public RacerCameraOverride cameraOverride;
	public AppearanceRefit appearanceRefit;

	/// <summary>
	/// Holds all tuning used here: speeds, torques, handling, body rotation, wheel radius, gear and
	/// rpm tables. Init initialises it twice, the second time at carData.maxLevel with a lowered
	/// engine top speed.
	/// </summary>
	public Performance performance = new Performance ();

	public bool FoldFlag_BeginFlag_Control;
	[Header("Control")][Space(10)]
	//转向方向
	public float ctrlDir;

	//是否限制偏移
	public bool currentOffsetLimit;

	//加速方向 前进或加速
	public float accelerationDir;
	/// <summary>
	/// Recomputed each FixedUpdate as (min(hourSpeed / HighHourSpeedValue, 1) + 1) * 0.5 *
	/// handlingMaxSpeed. At standstill it is half of handlingMaxSpeed. At half of
	/// HighHourSpeedValue it is 0.75 of it, and from HighHourSpeedValue up it is the full value.
	/// </summary>
	public float currentMaxSideSpeed;

		
	/// <summary>
	/// Scratch angles. Each step rebuilds them from body.localRotation, then overwrites x with
	/// targetRotationX and z with the roll before lerping the body toward them.
	/// </summary>
	public Vector3 currentBodyRotation;
	//记录车身旋转数值
	public float targetRotationX;

	//射线检测是否遇到车辆
	public bool forwardBrakeHit;

	/// <summary>
	/// Result of the latest CheckEitherSide call, which clears it at the start. Side hits only set
	/// this flag and never change speed here.
	/// </summary>
	public bool sideBrakeHit;

	/// <summary>
	/// Ray length of the most recent check. CheckForward sets the forward distance. CheckEitherSide
	/// uses the side distance and then switches to the scaled side distance for its angled corner
	/// rays.
	/// </summary>
	public float tightRayDistance = -1;

	/// <summary>
	/// Mask passed to every raycast in CheckForward and CheckEitherSide. Colliders on the racer
	/// layer are still discarded afterwards by CheckRaycastHit.
	/// </summary>
	public LayerMask raycastLayers;
	/// <summary>
	/// 阴影图片
	/// </summary>
	public Transform shadowSprite;
	public Vector3 shadowLocalPosition;
	public bool FoldFlag_EndFlag_Control;

	#region 音效  

	public bool FoldFlag_BeginFlag_EngineAndWheels;
	[Header("Engine Exhaust And Wheels")][Space(10)]

	public Vector2 motoSoundPitchRange = new Vector2(0.5f,1.5f);

	/// <summary>
	/// Listener position set by Init. Each Update recomputes soundVolume from the offset between
	/// this and the car, so it must not be null once Init has run.
	/// </summary>
	public Transform racerTransform;

	public Vector3 racerDistance;
	/// <summary>
	/// Target engine volume. motoSound eases toward it, while the hit sounds take it directly when
	/// they play.
	/// </summary>
	public float soundVolume;
	/// <summary>
	/// 发动机音效
	/// </summary>
	public AudioSource motoSound;
	/// <summary>
	/// Eased toward a speed-based target in Update and clamped to motoSoundPitchRange before it is
	/// written to motoSound.pitch.
	/// </summary>
	public float motoSoundCurrentPitch;

	/// <summary>
	/// Length of one gear shift in seconds. BeginChangeGears copies it into changeGeraLeftTime.
	/// </summary>
	public float changeGearIntervalTime = 0.5f;

	/// <summary>
	/// Counts down by fixedDeltaTime during a shift. EndChangeGears runs once it drops below zero,
	/// so a 0.5 s interval lasts about 26 steps at 0.02 s each.
	/// </summary>
	public float changeGeraLeftTime;
	/// <summary>
	/// 换挡时发视觉效果
	/// </summary>
	public ParticleSystem[] changeGearExhaust;
	/// <summary>
	/// 吐火类型
	/// </summary>
	public ExhaustType vehicleExhaustType;
	/// <summary>
	/// 发动机排气粒子数
	/// </summary>
	public ParticleSystem[] fireExhaust;
	public ParticleSystem[] smokeExhaust;

	/// <summary>
	/// For both vectors, x is the value at engineMinSpeed and y the value at LowHourSpeedValue and
	/// above. By default smoke lifetime and start speed fall from 2 to 1 as the car speeds up.
	/// </summary>
	public Vector2 smokeExhaustLifeTimeRange = new Vector2(2f,1f);
	public Vector2 smokeExhaustStartSpeedRange = new Vector2(2f,1f);

	/// <summary>
	/// Overwritten by ToggleSmokeExhaust with the speed fraction used to blend the smoke settings.
	/// </summary>
	public float speedLerpPercent;

	/// <summary>
	/// Wheel spin in degrees per second, computed as ZVelocity / wheelRadiu * 57.29578 (radians to
	/// degrees). At 20 per second with a radius of 0.4, that is 50 rad/s, about 2865 degrees per
	/// second.
	/// </summary>
	public float wheelRotateSpeed;
	/// <summary>
	/// Accumulated spin angle on x, wrapped into 0..360 each step so it never grows without bound.
	/// </summary>
	private Vector3 frontWheelRotation;
	/// <summary>
	/// 前轮摇杆
	/// </summary>
	public Transform steerHander;
	/// <summary>
	/// 前轮
	/// </summary>
	public Transform[] frontWheels;
	/// <summary>
	/// Filled from the wheel arrays by Racer.InitWheelBrake through ref. CopyDataFromRacer also
	/// replaces it with the racer's own list.
	/// </summary>
	public List<Transform> frontWheelBrakes = new List<Transform>();
	public Transform[] rearWheels;
	public List<Transform> rearWheelBrakes = new List<Transform>();
	private Vector3 rearWheelRotation;

	[SerializeField]private float _currentHourSpeed;
	/// <summary>
	/// Has no stored state of its own. The getter always recomputes from ZVelocity times
	/// SecondSpeed2HourSpeed and caches the result for the inspector. The setter writes ZVelocity
	/// back, so assigning it changes the car's actual speed.
	/// </summary>
	public float currentHourSpeed
	{
		get{ 
			_currentHourSpeed = ZVelocity * ConstDataConfigure.SecondSpeed2HourSpeed;
			return _currentHourSpeed; 
		}
		set{ _currentHourSpeed = value; 
			this.ZVelocity = value / ConstDataConfigure.SecondSpeed2HourSpeed; }
	}
	/// <summary>
	/// Forward acceleration with three bands. Full torque applies up to GetMinChangeGearsHourSpeed.
	/// Between that point and engineMaxSpeed * (1 - GetMaxChangeGearsHourSpeedPercent), it falls
	/// linearly to the GetMaxHourSpeedAccelerationPercent fraction. Above that point, HighSpeedFire
	/// types keep full torque and others keep the fraction. Every read also updates
	/// inCloseTopSpeedState.
	/// </summary>
	public float CurrentAccelerationSpeed
	{
		get{
			if (currentHourSpeed <= ConstDataConfigure.GetMinChangeGearsHourSpeed) {
				inCloseTopSpeedState = false;
				return performance.engineAccelerationMotorTorque;
			} else if (currentHourSpeed <= performance.engineMaxSpeed - performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent) {
				inCloseTopSpeedState = false;
				// Example: engineMaxSpeed 200, change-gears percent 0.1 (band ends at 180),
				// minimum 40 and acceleration percent 0.3. At 110 the position in the band is (110
				// - 40) / 140 = 0.5, so the factor is 1 - 0.7 * 0.5 = 0.65 of full torque.
				return performance.engineAccelerationMotorTorque * (1-(1 - ConstDataConfigure.GetMaxHourSpeedAccelerationPercent) * ((currentHourSpeed - ConstDataConfigure.GetMinChangeGearsHourSpeed) / (performance.engineMaxSpeed - performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent - ConstDataConfigure.GetMinChangeGearsHourSpeed)));
			} else {
				inCloseTopSpeedState = true;
				if (vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmoke || vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmokeWithChangeGear) {
					return performance.engineAccelerationMotorTorque;
				} else {
					return performance.engineAccelerationMotorTorque * ConstDataConfigure.GetMaxHourSpeedAccelerationPercent;
				}
			}
		}
	}

	/// <summary>
	/// Ratio of hour speed to engineMaxSpeed. It is not clamped here.
	/// </summary>
	public float SpeedPercent
	{
		get{return currentHourSpeed / performance.engineMaxSpeed;}
	}

	/// <summary>
	/// Reads 0 at the start of the top band and 1 at engineMaxSpeed, clamped to that range. With
	/// max 200 and percent 0.1, a speed of 190 gives (190 - 180) / 20 = 0.5.
	/// </summary>
	public float HighSpeedPercent{
		get{ return Mathf.Clamp01((currentHourSpeed - (performance.engineMaxSpeed - performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent)) / (performance.engineMaxSpeed * ConstDataConfigure.GetMaxChangeGearsHourSpeedPercent));}
	}

	[SerializeField]private float _rpm;
	public float rpmPercent;//当前档位对应值 换挡时置0
	/// <summary>
	/// During a shift this reads the first rpmList entry. Otherwise it blends from that entry to
	/// the entry for the current gear (nowGearIndex + 1) by rpmPercent. rpmList therefore needs one
	/// more entry than the highest gear index, and Mathf.Lerp clamps the blend to 0..1.
	/// </summary>
	public float rpm{
		get {
			if (inChangeGears) {
				_rpm = performance.carData.rpmList [0];
			} else {
				_rpm = Mathf.Lerp(performance.carData.rpmList[0], performance.carData.rpmList[nowGearIndex + 1], rpmPercent);
			}
			return _rpm;
		}
	}

	/// <summary>
	/// While true, forward force is halved through changerGearAcceleraRatio, rpm reads the first
	/// rpmList entry and acceleration does not tilt the body back. Braking, coasting or
	/// EndChangeGears clear it.
	/// </summary>
	public bool inChangeGears = false;
	public int nowGearIndex;
	/// <summary>
	/// Gear index from the previous physics step. Only an increase in gear starts a shift.
	/// </summary>
	int preGearIndex;
	public float targetChangeGearsSpeed;
	/// <summary>
	/// 0.5 during a shift and 1 otherwise. It multiplies the forward acceleration force.
	/// </summary>
	public float changerGearAcceleraRatio{
		get{ return inChangeGears ? 0.5f : 1;}
	}

	public bool FoldFlag_EndFlag_EngineAndWheels;
	#endregion

	#region 前大灯的控制

	public bool FoldFlag_BeginFlag_Lights;
	//远光枪管
	public GameObject lowBeam;
	//近光枪管
	public GameObject highBeam;

	public BeamState currentBeamState = BeamState.TurnOff;

	public bool FoldFlag_EndFlag_Lights;
	#endregion
	#region 

	public bool FoldFlag_BeginFlag_ColliderPosition;
	[Header("Collider & Position")]
	[Space(10)]
	public ParticleSystem hitGuardParticleSystem;
	public ParticleSystem hitNpcParticleSystem;
	public AudioSource hitGuardRailSound;
	/// <summary>
	/// Latch so the guard-rail sound plays once per scrape. FixedUpdate clears it whenever steering
	/// is allowed inside the road limits.
	/// </summary>
	public bool playedHitGuardRailSound;
	public AudioSource hitNpcSound;

	//车体宽带
	public float npcWidth;
	//汽车的长宽，用于计算角阻力
	public float npcLength;
	/// <summary>
	/// Its size places the ray markers. A length over 5 adds extra side rays in CheckEitherSide.
	/// </summary>
	public BoxCollider challengeNpcBoxCollider;
	/// <summary>
	/// After InitPropertyLocation it holds 15 markers, sorted so each list index equals
	/// GetPropertyLocationArrayIndex of its grid cell.
	/// </summary>
	public List<PropertyAccessor> locationPropertyAccessor = new List<PropertyAccessor> ();
	/// <summary>
	/// When this has entries, steering pushes the car with a sideways force instead of setting side
	/// speed directly.
	/// </summary>
	public List<Collider> triggerInList = new List<Collider>();
	/// <summary>
	/// Only the first entry matters. Steering toward +x is allowed only while its x is below 0, and
	/// steering toward -x only while its x is above 0.
	/// </summary>
	public List<Collider> triggerInRoad = new List<Collider>();


	/// <summary>
	/// 车身左右偏移极限
	/// </summary>
	public Vector2 roadSpaceLimit;
	public bool FoldFlag_EndFlag_ColliderPosition;
	#endregion

	public bool FoldFlag_BeginFlag_States;
	/// <summary>
	/// Set every Update when hour speed is below LowHourSpeedValue. It is independent of
	/// inHighSpeedState, so between the two thresholds both are false.
	/// </summary>
	public bool inLowSpeedState;
	public bool inHighSpeedState = false;
	/// <summary>
	/// Written only by the CurrentAccelerationSpeed getter, so it updates only when that getter is
	/// read.
	/// </summary>
	public bool inCloseTopSpeedState = false;
	/// <summary>
	/// True within TopSpeedHourOffset of engineMaxSpeed. Update suppresses fire exhaust in this
	/// state.
	/// </summary>
	public bool inTopSpeedState = false;
	public bool FoldFlag_EndFlag_States;

	/// <summary>
	/// 是否已经撞响TrafficNpc的list
	/// </summary>
	public List<TrafficNpc> collisionInTrafficNpcList = new List<TrafficNpc>();

	public float passProbability = 0.1f;

	#region 摄像机过滤npc层
	/// <summary>
	/// int.MaxValue sets bits 0 to 30, so by default the lamps light every layer except layer 31.
	/// Init copies it onto both Light components.
	/// </summary>
	public LayerMask headBeamCullingMask = int.MaxValue;
	#endregion
	#region 初始化挑战者数值
	[ContextMenu ("CopyMeshDamager ")]
	public void CopyMeshDamager()
	{
	}

	/// <summary>
	/// Builds the front and rear brake lists from the wheel arrays. Init calls it half a second
	/// after setup rather than immediately.
	/// </summary>
	public void InitWheelBrake()
	{
		Racer.InitWheelBrake (frontWheels, ref frontWheelBrakes);
		Racer.InitWheelBrake (rearWheels, ref rearWheelBrakes);
	}
		
	void Start()
	{
		SoundSetting.AdditionSoundAudio (hitGuardRailSound,true);
		SoundSetting.AdditionSoundAudio (hitNpcSound,true);
		SoundSetting.AdditionSoundAudio (motoSound,true);
	}

	/// <summary>
	/// 初始化挑战者  数值 外观
	/// </summary>
	public void RefitChallenger()
	{
		appearanceRefit.Refit (performance);
	}
		
	/// <summary>
	/// Expects racer to be set, by CopyDataFromRacer or the inspector. That component is disabled
	/// and destroyed here, so any data needed from it must be copied first.
	/// </summary>
	public void Init( int challengerIndex, Transform targetTransform )
	{
		this.isDefeated = false;
		this.racerTransform = targetTransform;
		this.gameControlCenter = GameControlCenter.Singleton();

		// Destroy only takes effect at the end of the frame. Disabling first stops the Racer from
		// running its own updates in the meantime.
		this.racer.enabled = false;
		performance.Init ();
		performance.Init (performance.carData.maxLevel, -ConstDataConfigure.ChallengeNpcEngineMaxSpeedDownRange,true);
		GameObject.Destroy ( this.racer );
		// Keeps the whole body inside RoadOffsetLimit. With a limit of 6 and a width of 2, the
		// centre may move within -5..5.
		this.roadSpaceLimit.x = -ConstDataConfigure.RoadOffsetLimit + this.npcWidth / 2f;
		this.roadSpaceLimit.y = ConstDataConfigure.RoadOffsetLimit - this.npcWidth / 2f;
		InitMotoSound ();
		RefitChallenger ();
		// DOTween delayed call. Until it fires, FixedUpdate uses whatever rearWheelBrakes list was
		// copied from the racer.
		DOVirtual.DelayedCall (0.5f, new TweenCallback (
			() => {
				InitWheelBrake ();
			}));

		// Day: lamps are off and both lights use the day intensity from user data. Otherwise the
		// high beam is switched on with the night intensity.
		Light headLight = highBeam.GetComponent<Light> ();
		Light lowLight = lowBeam.GetComponent<Light> ();
		if( this.gameControlCenter.dataConfigure.currentTimeType == TimeType.Day ){
			this.SetLampState (BeamState.TurnOff);
			headLight.intensity = Main.Sington ().GetUserData ().BeamDayIntensity;
			lowLight.intensity = Main.Sington ().GetUserData ().BeamDayIntensity;
		} else {
			this.SetLampState (BeamState.HighBeam);
			headLight.intensity = Main.Sington ().GetUserData ().BeamNightIntensity;
			lowLight.intensity = Main.Sington ().GetUserData ().BeamNightIntensity;
		}
		headLight.cullingMask = headBeamCullingMask;
		lowLight.cullingMask = headBeamCullingMask;

		cameraOverride.ToggleView (false);
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset, so adding it pulls
	/// data from the Racer on the same object.
	/// </summary>
	public void Reset()
	{
		CopyDataFromRacer ();
	}
	/// <summary>
	/// 从Racer中拷贝数据
	/// </summary>
	public void CopyDataFromRacer()
	{
		// Falls back to a Racer on the same GameObject when none is assigned.
		if (racer == null) {
			racer = gameObject.GetComponent<Racer> ();
		}

		if (racer == null)
			Debug.Log ("Racer is Null");

		// Replacement is case-sensitive. "Challenger" contains no "car", so repeated calls do not
		// rename the object again.
		this.name = this.name.Replace ( "car", "Challenger" );

		this.body = racer.body;
		this.cameraOverride = racer.cameraOverride;
		this.appearanceRefit = racer.appearanceRefit;
		if (performance == null) {
			performance = new Performance ();
		}
		// Copies the racer's Performance values into this instance through Performance.Copy.
		performance.Copy ( this.performance, racer.performance);
		this.shadowSprite = racer.shadowSprite;
		this.motoSound = racer.motoSound;
		this.motoSoundPitchRange = racer.motoSoundPitchRange;
		this.changeGearIntervalTime = racer.changeGearIntervalTime;
		this.changeGearExhaust = racer.changeGearExhaust;
		this.vehicleExhaustType = racer.vehicleExhaustType;
		this.fireExhaust = racer.fireExhaust;
		this.smokeExhaust = racer.smokeExhaust;
		this.smokeExhaustLifeTimeRange = racer.smokeExhaustLifeTimeRange;
		this.smokeExhaustStartSpeedRange = racer.smokeExhaustStartSpeedRange;
		this.speedLerpPercent = racer.speedLerpPercent;
		this.wheelRotateSpeed = racer.wheelRotateSpeed;
		this.steerHander = racer.steerHander;
		// These lines assign references, so the challenger and the racer share the same wheel
		// arrays and brake lists.
		this.frontWheels = racer.frontWheels;
		this.frontWheelBrakes = racer.frontWheelBrakes;

		for (int i = 0; i < racer.skidWheels.Count; i++) {
			racer.skidWheels [i].enabled = false;
		}

		this.rearWheels = racer.rearWheels;
		this.rearWheelBrakes = racer.rearWheelBrakes;
		this.lowBeam = racer.lowBeam;
		this.highBeam = racer.highBeam;
		this.currentBeamState = racer.currentBeamState;
		this.hitGuardParticleSystem = racer.hitGuardParticleSystem;
		this.hitNpcParticleSystem = racer.hitNpcParticleSystem;
		this.hitGuardRailSound = racer.hitGuardRailSound;
		this.hitNpcSound = racer.hitNpcSound;
		// Width and length come from the racer here. InitPropertyLocation later overwrites both
		// with the box collider size.
		this.challengeNpcBoxCollider = racer.racerBoxCollider;
		this.npcWidth = racer.width;
		this.npcLength = this.racer.length;
		this.locationPropertyAccessor = racer.locationPropertyAccessor;
	}

	/// <summary>
	/// Starts the engine loop at the bottom of the pitch range, with volume set from the current
	/// distance to racerTransform.
	/// </summary>
	void InitMotoSound()
	{
		this.soundVolume = ConstDataConfigure.GetSoundVolume (racerTransform.position - this.MyTransform.position);
		this.motoSound.volume = this.soundVolume;
		this.motoSoundCurrentPitch = this.motoSoundPitchRange.x;
		SoundSetting.AdditionSoundAudio (motoSound,true);
		motoSound.pitch = this.motoSoundCurrentPitch;
		motoSound.loop = true;
		motoSound.Play ();

	}
	void Update ()
	{
		soundVolume = ConstDataConfigure.GetSoundVolume (racerTransform.position - this.MyTransform.position);
		if (gameControlCenter.currentGameState == GameState.Runing) {
			// Moves 0.01 per frame, so the change depends on frame rate. At 60 fps, going from
			// silence to full volume takes about 100 frames, roughly 1.7 s. Outside the running
			// state the sound fades to zero the same way.
			this.motoSound.volume = Mathf.MoveTowards (this.motoSound.volume, soundVolume, 0.01f);
		} else {
			this.motoSound.volume = Mathf.MoveTowards (this.motoSound.volume, 0f, 0.01f);
		}

		// The pitch target maps the hour speed linearly across the engine speed range onto the
		// pitch range. The step uses fixedDeltaTime even though this runs in Update.
		this.motoSoundCurrentPitch = Mathf.MoveTowards (this.motoSoundCurrentPitch, ((currentHourSpeed - performance.engineMinSpeed) / performance.engineSpeedRangeMagnitude) * (this.motoSoundPitchRange.y - this.motoSoundPitchRange.x) + this.motoSoundPitchRange.x, 0.5f * Time.fixedDeltaTime);
		// Example: engineMinSpeed 0, range magnitude 200 and speed 100 put the target halfway,
		// which is pitch 1.0 with the default 0.5..1.5 range. The clamp holds pitch inside the
		// range when speed leaves the engine range.
		this.motoSoundCurrentPitch = Mathf.Clamp (this.motoSoundCurrentPitch, this.motoSoundPitchRange.x, this.motoSoundPitchRange.y);
		this.motoSound.pitch = this.motoSoundCurrentPitch;


		// The three state flags are recomputed every frame from hour speed and drive the exhaust
		// choice below. Exhaust types not listed here leave the particles untouched.
		if (currentHourSpeed < ConstDataConfigure.LowHourSpeedValue) {
			this.inLowSpeedState = true;
		} else {
			this.inLowSpeedState = false;
		}
		if (currentHourSpeed >= ConstDataConfigure.HighHourSpeedValue) {
			this.inHighSpeedState = true;
		} else {
			this.inHighSpeedState = false;
		}
		if (currentHourSpeed >= performance.engineMaxSpeed - ConstDataConfigure.TopSpeedHourOffset) {
			this.inTopSpeedState = true;
		} else {
			this.inTopSpeedState = false;
		}

		// Acceleration-fire types show fire while accelerating below top speed and smoke at all
		// other times.
		if (vehicleExhaustType == ExhaustType.AccelerationFireAndHighSpeedSmoke || vehicleExhaustType == ExhaustType.AccelerationFireAndHighSpeedSmokeWithChangeGear) {
			if (!inTopSpeedState && accelerationDir > 0) {
				PlayEngineExhaust (true);
			} else {
				PlayEngineExhaust (false);
			}
		} else if (vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmoke || vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmokeWithChangeGear) {
			// High-speed-fire types show fire only at high speed while accelerating below top
			// speed, and smoke only at low speed. In between, both are stopped.
			if (inHighSpeedState && accelerationDir > 0 && !inTopSpeedState) {
				PlayEngineExhaust (true);
			} else if (inLowSpeedState) {
				PlayEngineExhaust (false);
			} else {
				ToggleFireExhaust (false);
				ToggleSmokeExhaust (false);
			}
		}
	}
	/// <summary>
	/// 喷火和喷黑烟
	/// </summary>
	/// <param name="fireExhaustFlag">true喷火 false喷黑烟</param>
	public void PlayEngineExhaust( bool fireExhaustFlag )
	{
		// Requests exactly one of the two effects. At night ToggleSmokeExhaust refuses to play
		// smoke, so a smoke request leaves neither effect running.
		if (fireExhaustFlag) {
			this.ToggleFireExhaust (true);
			this.ToggleSmokeExhaust (false);
		} else {
			this.ToggleFireExhaust (false);
			this.ToggleSmokeExhaust (true);
		}
	}

	/// <summary>
	/// Only systems not already in the requested state are touched, because Update calls this every
	/// frame.
	/// </summary>
	public void ToggleFireExhaust( bool playFlag )
	{
		if (playFlag) {
			for (int i = 0; i < fireExhaust.Length; i++) {
				if (!fireExhaust [i].isPlaying) {
					fireExhaust [i].Play ();
				}
			}
		} else {
			for (int i = 0; i < fireExhaust.Length; i++) {
				if (fireExhaust [i].isPlaying) {
					fireExhaust [i].Stop ();
				}
			}
		}
	}

	/// <summary>
	/// Smoke plays only in daytime. Any other time of day stops it, whatever playFlag says. While
	/// playing, its lifetime and start speed are refreshed every call from current speed.
	/// </summary>
	public void ToggleSmokeExhaust( bool playFlag )
	{
		if (playFlag && (this.gameControlCenter.dataConfigure.currentTimeType == TimeType.Day)) {
			for (int i = 0; i < smokeExhaust.Length; i++) {
				if (!smokeExhaust [i].isPlaying) {
					smokeExhaust [i].Play ();
				}
				// Speed fraction between engineMinSpeed and LowHourSpeedValue, not clamped here.
				// Mathf.Lerp clamps it, so with min 0, low 60 and speed 30 the fraction is 0.5,
				// giving a lifetime and start speed of 1.5 with the defaults.
				speedLerpPercent = (currentHourSpeed - performance.engineMinSpeed) / (ConstDataConfigure.LowHourSpeedValue - performance.engineMinSpeed);
				smokeExhaust[i].startLifetime = Mathf.Lerp(smokeExhaustLifeTimeRange.x,smokeExhaustLifeTimeRange.y,speedLerpPercent);
				smokeExhaust[i].startSpeed = Mathf.Lerp(smokeExhaustStartSpeedRange.x,smokeExhaustStartSpeedRange.y,speedLerpPercent);
			}
		} else {
			for (int i = 0; i < smokeExhaust.Length; i++) {
				if (smokeExhaust [i].isPlaying) {
					smokeExhaust [i].Stop ();
				}
			}
		}
	}


	/// <summary>
	/// One physics step, in order: gear tracking, forward force, speed clamp, side-speed limit,
	/// shift timer, steering, wheel visuals, traffic push-out, and finally the destroy check for a
	/// defeated car.
	/// </summary>
	void FixedUpdate ()
	{
		// Fills targetChangeGearsSpeed and nowGearIndex by ref from the gear table and current
		// speed. rpmPercent is then speed as a fraction of the current gear's change speed.
		ConstDataConfigure.GetGearSpeedInfo (performance.carData.gearSpeeds, currentHourSpeed, ref targetChangeGearsSpeed, ref nowGearIndex);
		rpmPercent = currentHourSpeed / targetChangeGearsSpeed;

		// Downshifts only record the new index. Upshifts also start a shift, which
		// BeginChangeGears ignores for exhaust types without gear changes.
		if (nowGearIndex != preGearIndex) {
			if (nowGearIndex > preGearIndex) {
				BeginChangeGears ();
			}
			preGearIndex = nowGearIndex;
		}

		// Forces are multiplied by mass, so each torque value acts as an acceleration whatever the
		// rigidbody mass. With positive input and forwardBrakeHit set, no branch runs and that
		// step gets no engine force.
		if (ConstDataConfigure.FloatEquleZero (accelerationDir) || isDefeated == true ) {
			MyRigidbody.AddForce ( 0f, 0f, performance.nowelBrakingMotorTorque * MyRigidbody.mass);
			this.inChangeGears = false;
			targetRotationX = 0;
		} else if (accelerationDir > 0f && !forwardBrakeHit ) {
			//加速
			MyRigidbody.AddForce ( 0f, 0f, (this.CurrentAccelerationSpeed * changerGearAcceleraRatio) * MyRigidbody.mass * accelerationDir );
			// Leaning back on acceleration is skipped during a shift. The previous targetRotationX
			// is kept instead.
			if (!inChangeGears) {//是否换挡 换挡是车身不会后仰
				targetRotationX = -this.performance.bodyRotate.x;
			}
		} else if (accelerationDir < 0f) {
			//减速
			MyRigidbody.AddForce ( 0f, 0f, performance.brakingMotorTorque * MyRigidbody.mass * accelerationDir );
			// Braking cancels any shift in progress and tips the body forward by bodyRotate.x.
			this.inChangeGears = false;
			targetRotationX = this.performance.bodyRotate.x;
		}
		// Holds speed between the engine's minimum and maximum, converted from hour units back to
		// per-second units.
		ZVelocity = Mathf.Clamp(ZVelocity,performance.engineMinSpeed / ConstDataConfigure.SecondSpeed2HourSpeed,performance.engineMaxSpeed / ConstDataConfigure.SecondSpeed2HourSpeed);

		this.currentMaxSideSpeed = (Mathf.Min (currentHourSpeed / ConstDataConfigure.HighHourSpeedValue, 1) + 1) * 0.5f * performance.handlingMaxSpeed;
		// The shift timer only runs while a shift is active.
		if (inChangeGears) {
			changeGeraLeftTime -= Time.fixedDeltaTime;
			if (changeGeraLeftTime < 0) {
				EndChangeGears ();
			}
		}

		////左右转
		if( ConstDataConfigure.FloatEquleZero( ctrlDir ) ) 
		{
			// With no steering input, the car straightens without clamping its position to the
			// road limits.
			SetStraightControl ();
		}
		else if(ctrlDir > 0f)
		{
			// Steering toward +x is allowed only inside the right limit and when no road trigger
			// sits on the +x side.
			if(
				XPosition < roadSpaceLimit.y 
				&&( triggerInRoad.Count < 1 || triggerInRoad[0].transform.position.x < 0 ) )
			{
				// Side speed is raised only while below the target of currentMaxSideSpeed *
				// ctrlDir. Once there, this step leaves it alone.
				if (XVelocity < currentMaxSideSpeed * ctrlDir)
				{
					// While inside triggers the car is pushed by a force, as on the -x side.
					// Otherwise side speed is set directly toward its target.
					if (triggerInList.Count > 0) {
						this.MyRigidbody.AddForce( performance.handlingAddSpeed * MyRigidbody.mass * Mathf.Min( 1, Mathf.Abs(ctrlDir)        ), 0f, 0f );
				    } else {
					   XVelocity = Mathf.MoveTowards(XVelocity, currentMaxSideSpeed * ctrlDir, performance.handlingAddSpeed * Time.fixedDeltaTime);
				    }
					// Caps side speed at the input-scaled target. With ctrlDir 0.5 and a maximum
					// of 10, it cannot exceed 5 toward +x.
					XVelocity = Mathf.Clamp(XVelocity, -currentMaxSideSpeed, currentMaxSideSpeed * ctrlDir );
				}
				// Tilt and yaw follow steering only when the car is actually sliding sideways
				// faster than the collision threshold. The lerp factor is rotateSpeed *
				// fixedDeltaTime per step.
				if( Mathf.Abs ( XVelocity ) > ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed )
				{
					//车身摇摆
					currentBodyRotation = body.localRotation.eulerAngles;
					currentBodyRotation.x = targetRotationX;
					currentBodyRotation.z = performance.bodyRotate.z * ctrlDir;
					this.body.localRotation = Quaternion.Lerp(body.localRotation, Quaternion.Euler(currentBodyRotation), performance.rotateSpeed * Time.fixedDeltaTime);
					MyTransform.localRotation = Quaternion.Lerp(MyTransform.localRotation, Quaternion.Euler(Vector3.up * performance.bodyRotate.y * ctrlDir), performance.rotateSpeed * Time.fixedDeltaTime);
				}
				// Moving freely again re-arms the guard-rail sound for the next scrape.
				playedHitGuardRailSound = false;
			}
			else
			{
				// At the limit or when blocked by a road trigger, straightening with the clamp
				// holds the car inside roadSpaceLimit.
				SetStraightControl(true);
			}
		}
		//右转
		else if(ctrlDir < 0f)
		{
			// Mirror of the +x branch: inside the left limit, with no road trigger on the -x side.
			if(
				XPosition > roadSpaceLimit.x 
				&& ( triggerInRoad.Count < 1 || triggerInRoad[0].transform.position.x > 0 ) 
			)
			{
				if (XVelocity > currentMaxSideSpeed * ctrlDir)
				{
					if (triggerInList.Count > 0) {
						this.MyRigidbody.AddForce( -performance.handlingAddSpeed * MyRigidbody.mass * Mathf.Min( 1, Mathf.Abs(ctrlDir)        ), 0f, 0f );
					} else {
						XVelocity = Mathf.MoveTowards(XVelocity, currentMaxSideSpeed * ctrlDir, performance.handlingAddSpeed * Time.fixedDeltaTime);
					}
					// Mirror cap. Side speed may not drop below currentMaxSideSpeed * ctrlDir,
					// which is negative here.
					XVelocity = Mathf.Clamp(XVelocity, currentMaxSideSpeed * ctrlDir , currentMaxSideSpeed);
				}
				if (Mathf.Abs (XVelocity) > ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed) {
					currentBodyRotation = body.localRotation.eulerAngles;
					currentBodyRotation.x = targetRotationX;
					currentBodyRotation.z = performance.bodyRotate.z * ctrlDir;
					this.body.localRotation = Quaternion.Lerp (body.localRotation, Quaternion.Euler (currentBodyRotation), performance.rotateSpeed * Time.fixedDeltaTime);
					MyTransform.localRotation = Quaternion.Lerp (MyTransform.localRotation, Quaternion.Euler (Vector3.up * performance.bodyRotate.y * ctrlDir), performance.rotateSpeed * Time.fixedDeltaTime);
				}
				playedHitGuardRailSound = false;
			}
			else
			{
				SetStraightControl(true);
			}
		}

		////车轮转动
		wheelRotateSpeed = ZVelocity / performance.wheelRadiu * 57.29578f;

		//前轮转向
		float steering = ctrlDir * performance.maxSteer;
		// The steering pivot turns at most maxSteer * 2 degrees per second. With maxSteer 30 it
		// goes from centre to full lock in 0.5 s.
		steerHander.localRotation = Quaternion.RotateTowards(steerHander.localRotation, Quaternion.Euler(Vector3.up * steering), performance.maxSteer * 2 * Time.deltaTime);

		// Front wheels spin on x only, and their y is forced to 0. Steering shows on steerHander,
		// not on the wheels.
		this.frontWheelRotation = new Vector3( this.frontWheelRotation.x + wheelRotateSpeed * Time.fixedDeltaTime, 0f, frontWheelRotation.z);
		this.frontWheelRotation.x = Mathf.Repeat(this.frontWheelRotation.x, 360);
		for (int i = 0; i < frontWheels.Length; i++) {
			frontWheels [i].localRotation = Quaternion.Euler ( this.frontWheelRotation );
		}
		rearWheelRotation.x += (wheelRotateSpeed * Time.fixedDeltaTime);

		this.rearWheelRotation.x = Mathf.Repeat(this.rearWheelRotation.x, 360);
		for (int i = 0; i < rearWheels.Length; i++) {
			rearWheels [i].localRotation = Quaternion.Euler ( this.rearWheelRotation );
		}
		// Rear brake parts are reset to identity every step.
		for (int i = 0; i < rearWheelBrakes.Count; i++) {
			rearWheelBrakes[i].localRotation = Quaternion.identity;
		}

		CollisionListDeal ();

		// Cleanup happens only after defeat, once the car is more than
		// ChallengeDestroyDistanceOffset behind the player car on z.
		if ( isDefeated == true && ZPosition < gameControlCenter.playerCar.ZPosition - ConstDataConfigure.ChallengeDestroyDistanceOffset) {
			Destroy (gameObject);
		}
	}
    /// <summary>
    /// 直线行驶控制
    /// </summary>
    /// <param name="offsetLimit">If set to <c>true</c> offset limit.</param>
	public void SetStraightControl( bool offsetLimit = false )
	{
		// Eases tilt to zero roll and yaw to zero. Side speed is damped at half of
		// handlingAddSpeed, so with 20 it falls by 10 per second. offsetLimit additionally snaps
		// position into roadSpaceLimit.
		this.currentOffsetLimit = offsetLimit;
		currentBodyRotation = body.localRotation.eulerAngles;
		currentBodyRotation.x = targetRotationX;
		currentBodyRotation.z = 0f;
		this.body.localRotation = Quaternion.Lerp (body.localRotation, Quaternion.Euler (currentBodyRotation), performance.rotateSpeed * Time.fixedDeltaTime);
		MyTransform.localRotation = Quaternion.Lerp(MyTransform.localRotation, Quaternion.Euler(Vector3.zero), performance.rotateSpeed * Time.fixedDeltaTime);
		XVelocity = Mathf.MoveTowards(XVelocity, 0f, performance.handlingAddSpeed * 0.5f * Time.fixedDeltaTime);
		// Clamping position directly, rather than by force, keeps the car from passing the limit
		// even at full side speed.
		if(offsetLimit){
			XPosition = Mathf.Clamp( XPosition, roadSpaceLimit.x, roadSpaceLimit.y );
		}
	}
	/// <summary>
	/// Plays once, then stays silent until FixedUpdate clears the latch.
	/// </summary>
	void PlayHitGuardRailSound()
	{
		if (playedHitGuardRailSound) {
			return;
		}
		playedHitGuardRailSound = true;
		this.hitGuardRailSound.volume = soundVolume;
		this.hitGuardRailSound.loop = false;
		this.hitGuardRailSound.Play ();
	}
	/// <summary>
	/// No latch here: each traffic hit restarts the sound at the current volume.
	/// </summary>
	void PlayHitNpcSound()
	{
		this.hitNpcSound.volume = soundVolume;
		this.hitNpcSound.loop = false;
		this.hitNpcSound.Play ();
	}
	/// <summary>
	/// 开始换挡 换挡时有喷火的效果
	/// </summary>
	public void BeginChangeGears( )
	{
		// A shift already in progress cannot be restarted. Exhaust types without gear changes
		// never enter a shift, so their acceleration is never halved and their rpm never drops to
		// the first rpmList entry.
		if (inChangeGears) {
			return;
		}
		if(vehicleExhaustType == ExhaustType.AccelerationFireAndHighSpeedSmokeWithChangeGear || vehicleExhaustType == ExhaustType.HighSpeedFireAndLowSpeedSmokeWithChangeGear)
		{
			inChangeGears = true;
			this.changeGeraLeftTime = changeGearIntervalTime;
		
			for (int i = 0; i < changeGearExhaust.Length; i++) {
				changeGearExhaust [i].Play ();
			}
		}
	}
	public void EndChangeGears()
	{
		inChangeGears = false;
	}
	/// <summary>
	/// The int is cast straight to BeamState without a range check.
	/// </summary>
	public void SetLampState ( int stateIndex) {
		SetLampState ((BeamState)stateIndex);
	}
	/// <summary>
	/// Looks up VehicleSignalManager on every call, so that component must exist on the same
	/// object.
	/// </summary>
	public void SetLampState ( BeamState stateValue ) {
		this.currentBeamState = stateValue;
		VehicleSignalManager vehicleSignalManager = this.GetComponent<VehicleSignalManager> ();
		vehicleSignalManager.SetHeadBeamState ((int)stateValue);
	}
	/// <summary>
	/// 挑战者  指示位置标记
	/// </summary>
	public void InitPropertyLocation()
	{
		// Builds a 3 by 5 grid of markers. Across the car, x is -1, 0 or 1 (left edge, centre,
		// right edge). Along it, y is 1 (front edge), 2 (30% forward), 0 (centre), -2 (30% back)
		// or -1 (rear edge). Every marker is offset by the collider centre.
		locationPropertyAccessor.Clear();
		// Markers are parented to the car so they move with it. Their positions use the car's
		// current position and orientation.
		Transform locationPropertys = new GameObject ("locationPropertys").transform;
		locationPropertys.parent = this.MyTransform;
		Vector3 raycastSize = challengeNpcBoxCollider.size;
		// Width and length keep the collider's signed size. Only the marker offsets use absolute
		// values.
		npcWidth = raycastSize.x;
		npcLength = raycastSize.z;
		raycastSize.x = Mathf.Abs(raycastSize.x);
		raycastSize.y = Mathf.Abs(raycastSize.y);
		raycastSize.z = Mathf.Abs(raycastSize.z);
		Vector3 colliderCenter = challengeNpcBoxCollider.center;

		PropertyAccessor createPropertyAccessor = null;
		//0, 1
		createPropertyAccessor = new GameObject ("(0, 1)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		// Example for the front-centre marker: with a length of 4 and centre z 0.2, it sits 4 *
		// 0.5 + 0.2 = 2.2 ahead of the origin.
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * colliderCenter.x + this.MyTransform.forward * (raycastSize.z * 0.5f + colliderCenter.z);
		// Each name is replaced by its list index as text, and the sort at the end reads that name
		// back.
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(0,1).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//0, 2
		createPropertyAccessor = new GameObject ("(0, 2)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * colliderCenter.x + this.MyTransform.forward * (raycastSize.z * 0.3f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(0,2).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//0, 0
		createPropertyAccessor = new GameObject ("(0, 0)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * colliderCenter.x + this.MyTransform.forward * colliderCenter.z;
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(0,0).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//0, -2
		createPropertyAccessor = new GameObject ("(0, -2)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * colliderCenter.x + this.MyTransform.forward * (-raycastSize.z * 0.3f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(0,-2).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//0, -1 
		createPropertyAccessor = new GameObject ("(0, -1)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * colliderCenter.x + this.MyTransform.forward * (-raycastSize.z * 0.5f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(0,-1).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);

		//1, 1
		createPropertyAccessor = new GameObject ("(1, 1)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (raycastSize.z * 0.5f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(1,1).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//1, 2
		createPropertyAccessor = new GameObject ("(1, 2)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (raycastSize.z * 0.3f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(1,2).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//1, 0
		createPropertyAccessor = new GameObject ("(1, 0)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * colliderCenter.z;
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(1,0).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//1, -2
		createPropertyAccessor = new GameObject ("(1, -2)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (-raycastSize.z * 0.3f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(1,-2).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//1, -1 
		createPropertyAccessor = new GameObject ("(1, -1)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (-raycastSize.z * 0.5f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(1,-1).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);

		//-1, 1
		createPropertyAccessor = new GameObject ("(-1, 1)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (-raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (raycastSize.z * 0.5f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(-1,1).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//-1, 2
		createPropertyAccessor = new GameObject ("(-1, 2)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (-raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (raycastSize.z * 0.3f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(-1,2).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//-1, 0
		createPropertyAccessor = new GameObject ("(-1, 0)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (-raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * colliderCenter.z;
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(-1,0).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//-1, -2
		createPropertyAccessor = new GameObject ("(-1, -2)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (-raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (-raycastSize.z * 0.3f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(-1,-2).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);
		//-1, -1 
		createPropertyAccessor = new GameObject ("(-1, -1)").AddComponent<PropertyAccessor>();
		createPropertyAccessor.transform.parent = locationPropertys;
		createPropertyAccessor.transform.position = this.MyTransform.position + this.MyTransform.right * (-raycastSize.x * 0.5f + colliderCenter.x) + this.MyTransform.forward * (-raycastSize.z * 0.5f + colliderCenter.z);
		createPropertyAccessor.name = GetPropertyLocationArrayIndex(-1,-1).ToString();
		locationPropertyAccessor.Add (createPropertyAccessor);

		// Sorts by the index stored in each name, so list position matches
		// GetPropertyLocationArrayIndex. int.Parse throws if any marker is renamed to a
		// non-number.
		locationPropertyAccessor.Sort (((PropertyAccessor a, PropertyAccessor b)=>{
			return int.Parse(a.name)-int.Parse(b.name);
		}));
	}
	/// <summary>
	/// 获取当前属性位置标记
	/// </summary>
	/// <returns>The location property accessor.</returns>
	/// <param name="xIndex">X index.</param>
	/// <param name="yIndex">Y index.</param>
	public PropertyAccessor GetLocationPropertyAccessor (int xIndex, int yIndex) {
		// Indexes the sorted list directly, so InitPropertyLocation must have run first or the
		// lookup throws.
		int arrayIndex = GetPropertyLocationArrayIndex(xIndex, yIndex);
		return locationPropertyAccessor [arrayIndex];
	}
	/// <summary>
	/// 获取位置标记数组中的索引值
	/// </summary>
	/// <returns>The property location array index.</returns>
	/// <param name="xIndex">X index.</param>
	/// <param name="yIndex">Y index.</param>
	public int GetPropertyLocationArrayIndex(int xIndex, int yIndex){
		// Maps x in -1..1 and y in -2..2 onto a dense 0..14. Rows y = -1, 0 and 1 give 0-2, 3-5
		// and 6-8, row -2 gives 9-11 and row 2 gives 12-14. Example: (1, 1) gives 1 + 2 + 2 * 3 -
		// 1 = 8.
		int arrayValue = 0;
		if (yIndex > 1 || yIndex < -1) {
			if (yIndex > 1) {
				// y = 2 gives x + 2 + 12 - 1, that is indices 12 to 14.
				arrayValue = xIndex + 2 + yIndex * 2 * 3;
			} else {
				// y = -2 gives x + 2 + 3 * 3 - 1, that is indices 9 to 11.
				arrayValue = xIndex + 2 + ( -yIndex * 2 - 1 ) * 3;
			}
		} else {
			// y in -1..1 gives x + 2 + (y + 1) * 3 - 1. For example (-1, -1) gives 0 and (0, 0)
			// gives 4.
			arrayValue = xIndex + 2 + (yIndex + 1) * 3;
		}
		return arrayValue - 1;
	}

	/// <summary>
	/// 前方碰撞检测
	/// </summary>
	/// <returns><c>true</c>, if forward was checked, <c>false</c> otherwise.</returns>
	public bool CheckForward()
	{
		// Casts forward from the front-right, front-centre and front-left markers in that order.
		// The first ray whose hit is not a racer applies ForwardBrake and returns true, and later
		// rays are skipped. A ray stopped by a racer collider counts as clear.
		forwardBrakeHit = false;
		tightRayDistance = ConstDataConfigure.TrafficNpcRaycastForwardDistance;
		RaycastHit hitInfo;
		Vector3 raycastOrigin = GetLocationPropertyAccessor (1, 1).transform.position  + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		Vector3 hitDistanceVector = Vector3.zero;
		// Origins are raised by the height offset, and the hit distance is measured from that
		// raised origin.
		if (Physics.Raycast (raycastOrigin, MyTransform.forward, out hitInfo, tightRayDistance, raycastLayers)) {
			if (CheckRaycastHit (hitInfo.collider)) {
				hitDistanceVector = hitInfo.point - raycastOrigin;
				ForwardBrake (tightRayDistance, hitDistanceVector);
				forwardBrakeHit = true;
				return forwardBrakeHit;
			}
		}

		raycastOrigin = GetLocationPropertyAccessor (0, 1).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		if (Physics.Raycast (raycastOrigin, MyTransform.forward, out hitInfo, tightRayDistance, raycastLayers)) {
			if (CheckRaycastHit (hitInfo.collider)) {
				hitDistanceVector = hitInfo.point - raycastOrigin;
				ForwardBrake (tightRayDistance, hitDistanceVector);
				forwardBrakeHit = true;
				return forwardBrakeHit;
			}
		}
		raycastOrigin = GetLocationPropertyAccessor (-1, 1).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		if (Physics.Raycast (raycastOrigin, this.MyTransform.forward, out hitInfo, tightRayDistance, raycastLayers)) {
			if (CheckRaycastHit (hitInfo.collider)) {
				hitDistanceVector = hitInfo.point - raycastOrigin;
				ForwardBrake (tightRayDistance, hitDistanceVector);
				forwardBrakeHit = true;
				return forwardBrakeHit;
			}
		}
		return forwardBrakeHit;
	}
	/// <summary>
	/// 前进减速
	/// </summary>
	/// <param name="checkDistance">Check distance.</param>
	/// <param name="hitDistanceVector">Hit distance.</param>
	public void ForwardBrake( float checkDistance, Vector3 hitDistanceVector )
	{
		// Braking grows as the obstacle gets closer. The factor is 0.2 beyond 75% of the range,
		// then 0.5, 1, 4, and 16 for anything within 1/8 of the range; it is also scaled by range
		// divided by distance. With a range of 40 and a hit at 12, the factor is 1 × 40/12 ≈ 3.3
		// times the brake speed per second.
		if (hitDistanceVector.magnitude > checkDistance * 0.75f) {
			// Each call subtracts speed once, scaled by fixedDeltaTime. The Max floors the
			// distance at TrafficNpcRaycastMinDistance, so a hit at zero range cannot divide by
			// zero.
			ZVelocity -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 0.2f * (checkDistance / Mathf.Max (ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
		} else if (hitDistanceVector.magnitude > checkDistance * 0.5f) {
			ZVelocity -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 0.5f * (checkDistance / Mathf.Max (ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
		} else if (hitDistanceVector.magnitude > checkDistance * 0.25f) {
			ZVelocity -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 1f * (checkDistance / Mathf.Max (ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
		} else if (hitDistanceVector.magnitude > checkDistance * 0.125f) {
			ZVelocity -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 4f * (checkDistance / Mathf.Max (ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
		} else {
			ZVelocity -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 16f * (checkDistance / Mathf.Max (ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
		}
	}
	/// <summary>
	/// 两侧碰撞检测
	/// </summary>
	/// <returns><c>true</c>, if either side was checked, <c>false</c> otherwise.</returns>
	public bool CheckEitherSide( int direction)
	{
		// direction 1 checks the +right side and -1 the left side. Other values index markers
		// outside the grid. The result only sets sideBrakeHit. Unlike CheckForward, it does not
		// slow the car.
		tightRayDistance = ConstDataConfigure.TrafficNpcRaycastSideDistance;
		sideBrakeHit = false;
		RaycastHit hitInfo;
		Vector3 raycastOrigin = GetLocationPropertyAccessor (1 * direction, 0).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		Vector3 raycastDirection = MyTransform.right * direction;
		if (Physics.Raycast (raycastOrigin, raycastDirection, out hitInfo, tightRayDistance, raycastLayers)) {
			if (CheckRaycastHit (hitInfo.collider)) {
				sideBrakeHit = true;
				return sideBrakeHit;
			}
		}
		// Cars longer than 5 units also cast straight side rays from the points 30% forward and
		// 30% back.
		if (Mathf.Abs (challengeNpcBoxCollider.size.z) > 5f) {
			raycastOrigin = GetLocationPropertyAccessor (1 * direction, 2).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
			raycastDirection = MyTransform.right * direction;
			if (Physics.Raycast (raycastOrigin, raycastDirection, out hitInfo, tightRayDistance, raycastLayers)) {
				if (CheckRaycastHit (hitInfo.collider)) {
					sideBrakeHit = true;
					return sideBrakeHit;
				}
			}
			raycastOrigin = GetLocationPropertyAccessor (1 * direction, -2).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
			raycastDirection = MyTransform.right * direction;
			if (Physics.Raycast (raycastOrigin, raycastDirection, out hitInfo, tightRayDistance, raycastLayers)) {
				if (CheckRaycastHit (hitInfo.collider)) {
					sideBrakeHit = true;
					return sideBrakeHit;
				}
			}
		}
		// The corner rays reach further. After this call tightRayDistance holds this scaled
		// length.
		tightRayDistance = ConstDataConfigure.TrafficNpcRaycastSideDistance * ConstDataConfigure.TrafficNpcRaycastSideScale;
		raycastOrigin = GetLocationPropertyAccessor (1 * direction, 1).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		// The rotation splays the front-corner ray toward the front on either side. The
		// rear-corner ray below uses the opposite angle, so it splays toward the back.
		raycastDirection = Quaternion.AngleAxis (-ConstDataConfigure.TrafficNpcRaycastSideAngle * direction, MyTransform.up) * MyTransform.right * direction;
		if (Physics.Raycast (raycastOrigin, raycastDirection, out hitInfo, tightRayDistance, raycastLayers)) {
			if (CheckRaycastHit (hitInfo.collider)) {
				sideBrakeHit = true;
				return sideBrakeHit;
			}
		}

		raycastOrigin = GetLocationPropertyAccessor (1 * direction, -1).transform.position + Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset;
		raycastDirection = Quaternion.AngleAxis (ConstDataConfigure.TrafficNpcRaycastSideAngle * direction, MyTransform.up) * MyTransform.right * direction;
		if (Physics.Raycast (raycastOrigin, raycastDirection, out hitInfo, tightRayDistance, raycastLayers)) {
			if (CheckRaycastHit (hitInfo.collider)) {
				sideBrakeHit = true;
				return sideBrakeHit;
			}
		}
		return sideBrakeHit;
	}
	/// <summary>
	/// Every collider on raycastLayers counts as an obstacle except those on the racer layer.
	/// </summary>
	public bool CheckRaycastHit( Collider raycastHitCollider )
	{
		if ( TrafficRacerLayersAndTags.IsRacerLayerCollider(raycastHitCollider) ) {
			return false;
		}
		return true;
	}

	#endregion

	void OnTriggerEnter ( Collider other )
	{
	}
	void OnTriggerExit ( Collider other )
	{

	}
	/// <summary>
	/// Hitting a traffic car adds it to the touch list on every enter. Only a traffic car not yet
	/// hit gets a spin, slows this car and shows the effect. CollisionEnterDeal runs for every hit.
	/// </summary>
	void OnCollisionEnter( Collision collisionInfo )
	{
		//撞车
		if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider (collisionInfo.collider)) {
			TrafficNpc trafficNpc = collisionInfo.gameObject.GetComponent<TrafficNpc> ();
			if (trafficNpc != null) {
				// OnCollisionExit removes one entry per exit, so CollisionListDeal sees the car
				// while contact lasts.
				collisionInTrafficNpcList.Add (trafficNpc);
				if (!trafficNpc.hasBeenCollision && collisionInfo.contacts.Length > 0 ) {
					if (!trafficNpc.hasBeenCollision) {
						// Contacts more than 1 unit to either side of the traffic car's centre
						// spin it one way or the other. A contact within 1 unit gives no spin.
						if (collisionInfo.contacts [0].point.x > trafficNpc.transform.position.x + 1f) {
							trafficNpc.MyRigidbody.angularVelocity = -Vector3.up * ConstDataConfigure.TrafficNpcHitAngleVelocity (trafficNpc.MyRigidbody.mass, trafficNpc.npcLength);
						} else if (collisionInfo.contacts [0].point.x < trafficNpc.transform.position.x - 1f) {
							trafficNpc.MyRigidbody.angularVelocity = Vector3.up * ConstDataConfigure.TrafficNpcHitAngleVelocity (trafficNpc.MyRigidbody.mass, trafficNpc.npcLength);
						}
					}

					// Example: a relative speed of 10 and a factor of 0.5 remove 10 hour units of
					// speed, never going below engineMinSpeed.
					currentHourSpeed = Mathf.Max ( currentHourSpeed - collisionInfo.relativeVelocity.magnitude * ConstDataConfigure.TrafficNpcHitMinDecreaseVelocity * 2, performance.engineMinSpeed );
					playparticleSEffect (collisionInfo.contacts [0].point, 1);
				}
				// Called after the spin and slowdown, whether or not this traffic car had been hit
				// before.
				trafficNpc.CollisionEnterDeal (true);
			}
		} 
		else if (TrafficRacerLayersAndTags.IsRoadCollisionLayerCollider (collisionInfo.collider))
		{	
			// Scrapes slower than the threshold give no effect or sound. The sound also stays
			// latched until the car steers freely again.
			if (collisionInfo.relativeVelocity .magnitude > ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed) {
				if (collisionInfo.contacts.Length > 0) {
					playparticleSEffect (collisionInfo.contacts [0].point);
				}
				PlayHitGuardRailSound ();
			}
		}
	}
	/// <summary>
	/// Remove drops only the first matching entry.
	/// </summary>
	void OnCollisionExit( Collision collisionInfo )
	{
		if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider (collisionInfo.collider)) {
			TrafficNpc trafficNpc = collisionInfo.gameObject.GetComponent<TrafficNpc> ();
			if (trafficNpc != null) {
				collisionInTrafficNpcList.Remove (trafficNpc);
			}
		}
	}

	/// <summary>
	/// 播放碰撞粒子效果
	/// </summary>
	public void playparticleSEffect (Vector3 targetPosition, int typeIndex = 0) {
		Transform createTransform;
		// typeIndex 1 is a traffic hit and also plays the hit sound. Any other value uses the
		// guard-rail effect.
		if (typeIndex == 1) {
			PlayHitNpcSound ();
			// The effect object is created from Resources only on first use and reused afterwards.
			// An existing effect is replayed with its children.
			if (hitNpcParticleSystem == null) {
				createTransform = ( ( GameObject )( UnityEngine.Object.Instantiate (Resources.Load (TrafficRacerResourcePath.GetCollisionEffectPrefabName (typeIndex))))).transform;
				hitNpcParticleSystem = createTransform.gameObject.GetComponent<ParticleSystem> ();
			} else {
				createTransform = hitNpcParticleSystem.transform;
				hitNpcParticleSystem.Play (true);
			}
		} else {
			if (hitGuardParticleSystem == null) {
				createTransform = ( ( GameObject )( UnityEngine.Object.Instantiate (Resources.Load (TrafficRacerResourcePath.GetCollisionEffectPrefabName (typeIndex))))).transform;
				hitGuardParticleSystem = createTransform.gameObject.GetComponent<ParticleSystem> ();
			} else {
				createTransform = hitGuardParticleSystem.transform;
				hitGuardParticleSystem.Play (true);
			}
		}
		// The effect is re-parented to the car and moved to the contact point, so it travels with
		// the car.
		createTransform.parent = this.MyTransform;
		createTransform.position = targetPosition;
	}
	/// <summary>
	/// 用于处理碰撞期间的回弹
	/// </summary>
	void CollisionListDeal()
	{
		// Each step, for every traffic car still touching and roughly ahead, the car slides itself
		// sideways out of the overlap. Entries whose objects were destroyed compare equal to null
		// and are skipped.
		if (collisionInTrafficNpcList.Count > 0 ) {
			float angle = 90;
			for (int i = 0, listCount = collisionInTrafficNpcList.Count; i < listCount; i++) {
				if (collisionInTrafficNpcList [i] != null) {
					angle = Vector3.Angle (MyTransform.forward, collisionInTrafficNpcList [i].transform.position - MyTransform.position);
					// Acts only on cars within 45 degrees of forward, and only while this car is
					// not already sliding sideways faster than the threshold.
					if ( angle < 45 && Mathf.Abs(XVelocity) < ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed ) {
						// A traffic car at the +x road edge pushes this car toward -x at the
						// scaled speed, and one at the -x edge pushes toward +x. Translate uses
						// the car's local x axis.
						if (collisionInTrafficNpcList [i].transform.position.x >= ConstDataConfigure.RoadOffsetLimit - collisionInTrafficNpcList [i].npcWidth / 2f) {
							MyTransform.Translate (-ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed * ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeedScale * Time.fixedDeltaTime, 0, 0);
						} else if (collisionInTrafficNpcList [i].transform.position.x <= -ConstDataConfigure.RoadOffsetLimit + collisionInTrafficNpcList [i].npcWidth / 2f) {
							MyTransform.Translate (ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed * ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeedScale * Time.fixedDeltaTime, 0, 0);
						} else {
							// Otherwise the car moves away from the traffic car's side at the
							// threshold speed. With a threshold of 2 and a step of 0.02 s, that is
							// 0.04 per step. Equal x values give no push.
							if (XPosition - collisionInTrafficNpcList [i].transform.position.x > 0) {
								MyTransform.Translate (ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed * Time.fixedDeltaTime, 0, 0);
							} else if (XPosition - collisionInTrafficNpcList [i].transform.position.x < 0) {
								MyTransform.Translate (-ConstDataConfigure.TrafficNpcCollisionInMinSecondSpeed * Time.fixedDeltaTime, 0, 0);
							}
						}
					}
				}
			}
		}
	}

}
