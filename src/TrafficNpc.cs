/*
 * Drives one traffic car. Each physics step moves it along the road at currentSpeed times
 * direction, slides it sideways during a lane change, and brakes or slowly speeds up again
 * depending on forward raycasts. The raycasts start from fifteen probe objects that
 * InitPropertyLocation builds around the box collider, so it must run before any check or probe
 * lookup. Side raycasts and trigger contacts can abort a lane change and steer the car back to
 * where it started. Contacts ask ChangeControlState to switch the rigidbody between kinematic and
 * physics control, and a collision with another traffic car sets direction to 0 and starts hazard
 * flashing and a repeating horn.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider))]
public class TrafficNpc : PropertyAccessor
{
	/// <summary>
	/// Overwritten in Start with GameControlCenter.Singleton(), so an Inspector value does not
	/// survive.
	/// </summary>
	public GameControlCenter gameControlCenter;
	/// <summary>
	/// Used as a travel sign: it multiplies speed, the sideways step, lane index steps and shadow
	/// offsets. CollisionEnterDeal sets it to 0, which halts FixedUpdate's movement and switches
	/// Update to hazard flashing.
	/// </summary>
	public int direction = 1;
	/// <summary>
	/// Speed magnitude per second, with the sign coming from direction. Braking clamps it at 0, and
	/// acceleration only lifts it up to the minimum cruising speed.
	/// </summary>
	public float currentSpeed;

	/// <summary>
	/// BeginChangeLane clears this flag; nothing in this file sets it.
	/// </summary>
	public bool enableChangeLaneAction;
	
	/// <summary>
	/// Distance ahead of the player at which NpcFactory starts this car's lane change; nothing in
	/// this file reads it.
	/// </summary>
	public float changeLaneActionOffset;
	public bool changeLaneForChallenger; // 进行变道
	/// <summary>
	/// Written only when BeginChangeLane gets challengerFlag. It holds the destination lane, which
	/// RebackChangeLane uses as the start of the return trip.
	/// </summary>
	public int changeLaneForChallengerTargetOldLaneIndex; // 自动变道后 新的目标车道车道索引
	public int changeLaneForChallengerTargetOldLaneDirection; // 自动变道后 目标车道方向
		
	/// <summary>
	/// Lane numbers step by 2 per lane: a change targets laneIndex + changeLane * direction * 2.
	/// BeginChangeLane does not update it; only RebackChangeLane writes it here.
	/// </summary>
	public int laneIndex; // current lane index
	/// <summary>
	/// 0 when not changing lanes; 1 blinks the right signals and -1 the left. The sideways step
	/// multiplies it by direction again, so the local x motion is changeLane * direction.
	/// </summary>
	public int changeLane; // change lane action
		
	/// <summary>
	/// XPosition captured when the change began; an aborted change steers back to it.
	/// </summary>
	private float initXPosition; // current lane initXPosition
	/// <summary>
	/// The change ends once XPosition is within LanePositionErrorRange of this value.
	/// </summary>
	private float changeLaneTargetPosition; // target lane position
	/// <summary>
	/// Sideways speed per second during a lane change.
	/// </summary>
	public float changeLaneSpeed;

	public GameObject[] brakeLights; // 刹车灯
	/// <summary>
	/// Lets BrakeDown and BrakeUp skip re-setting every brake light object on each physics step.
	/// </summary>
	private bool inbrakeLight;
	/// <summary>
	/// Reset to TrafficNpcAccelerationInterval on each forward hit. Acceleration resumes only after
	/// it has counted down on a clear road.
	/// </summary>
	private float accelerationTimeLeft = 0f;

	// controls
	public Transform[] headLights;  // 车前灯
	public Transform[] warningLights; // 警示灯
	public GameObject[] turnLeftTLights; // 左转向灯
	public GameObject[] turnRightLights; // 右转向灯
	private bool inChangeLaneLight; // true 两侧灯亮
	/// <summary>
	/// Shared by the turn-signal blinking and the hazard flashing after a crash.
	/// </summary>
	private float changeLaneLightLeftTime; // 打开指示灯计时器
	
	// 检测是否与其他车辆碰撞的检测器
	List<Collider> triggerInList = new List<Collider>();
			
	// gravity
	public bool npcCollision = true;
	/// <summary>
	/// True while the rigidbody is non-kinematic and FixedUpdate drives it through velocity instead
	/// of Translate.
	/// </summary>
	public bool gravityControlState;

	bool forwardBrakeHit; // 向前刹车
	bool sideBrakeHit; // 向左或向右刹车
	/// <summary>
	/// Length of the ray being cast. CheckForward and CheckEitherSide each overwrite it, so it
	/// holds whichever check ran last.
	/// </summary>
	public float tightRayDistance = -1;
	public LayerMask raycastLayers;

	/// <summary>
	/// npcWidth and npcLength take the raw collider size, before InitPropertyLocation makes it
	/// absolute.
	/// </summary>
	public float npcWidth;
	public float npcLength;
	// npc's box closs per frame
	public BoxCollider trafficNpcBoxCollider;
	// npc closs(raycast) checks
	public Vector2 busySpaceVector;
	/// <summary>
	/// Fifteen probe objects once InitPropertyLocation has run, ordered so that list index equals
	/// GetPropertyLocationArrayIndex.
	/// </summary>
	public List<PropertyAccessor> locationPropertyAccessor = new List<PropertyAccessor>();
	// 触发碰撞
	public BoxCollider trafficNpcBoxTrigger;
	/// <summary>
	/// Set by the first CollisionEnterDeal. With direction 0, it turns on hazard flashing.
	/// </summary>
	public bool hasBeenCollision = false;

	// racer closs
	public Transform racerTransform;
	public Vector3 racerDistance;

	// audio
	public float soundVolume;
	public AudioSource motoSound;
	public AudioSource hornSound;
	public float hornLoopIntervalTime = 3f; // npc發聲間隔時間

	public Transform shadowSprite;
	public Vector3 shadowLocalPosition;

    /// <summary>
    /// Brake lights start off so inbrakeLight matches them. Both audio sources get soundVolume
    /// before the engine loop starts.
    /// </summary>
    private void Start()
	{
		inbrakeLight = false;
		for (int i = 0; i < brakeLights.Length; i++)
		{
			brakeLights[i].SetActive(false);
		}
		
		gameControlCenter = GameControlCenter.Singleton();

		SoundSetting.AdditionSoundAudio(hornSound, true);
		SoundSetting.AdditionSoundAudio(motoSound, true);
		
		hornSound.volume = soundVolume;
		motoSound.volume = soundVolume;
		// Also resets the blink timer, so the first turn-signal blink waits a full interval.
		TurnOffTurnLights();

		PlayMotoSound();
	}
	
	/// <summary>
	/// Shows or hides head and warning lights by scaling their transforms to one or zero rather
	/// than deactivating them. Null slots, such as children InitLightTransform could not find, are
	/// skipped.
	/// </summary>
	public void ToggleLights(bool lightFlag = false)
    {
		if (lightFlag)
        {
			for (int i = 0; i < headLights.Length; i++)
			{
				if (headLights[i] != null)
				{
					headLights[i].localScale = Vector3.one;
				}
			}
			for (int i = 0; i < warningLights.Length; i++)
			{
				if (warningLights[i] != null)
				{
					warningLights[i].localScale = Vector3.one;
				}
			}
		}
        else
        {
			for (int i = 0; i < headLights.Length; i++)
			{
				if (headLights[i] != null)
				{
					headLights[i].localScale = Vector3.zero;
				}
			}
			for (int i = 0; i < warningLights.Length; i++)
			{
				if (warningLights[i] != null)
				{
					warningLights[i].localScale = Vector3.zero;
				}
			}
		}
	}
	
	private void Update()
	{
		// 在玩家撞到npc后进行的操作
		if (hasBeenCollision && direction == 0)
		{
			// After a crash both sides blink together, using the same timer and flag as the turn
			// signals. Unscaled time keeps them blinking even when timeScale is 0.
			changeLaneLightLeftTime -= Time.unscaledDeltaTime; // 刷新计时器
			if (changeLaneLightLeftTime <= 0)
			{
				changeLaneLightLeftTime = ConstDataConfigure.TrafficNpcLightFlashInterval;
				
				inChangeLaneLight = !inChangeLaneLight;
				for (int i = 0; i < turnLeftTLights.Length; i++)
				{
					turnLeftTLights[i].SetActive(inChangeLaneLight);
				}
				for (int i = 0; i < turnRightLights.Length; i++)
				{
					turnRightLights[i].SetActive(inChangeLaneLight);
				}
			}
		}

		// A moving car blinks only the signal for its current lane change.
		if (direction != 0 && changeLane != 0)
		{
			TurnChangeLaneLight();
		}
	}
	
	/// <summary>
	/// All motion happens here, and only while direction is non-zero. Physics control sets a
	/// world-space velocity along Vector3.forward each step. The kinematic branch translates along
	/// the car's own z axis.
	/// </summary>
	private void FixedUpdate()
	{
		if (direction != 0)
        {
			if (gravityControlState)
			{
				MyRigidbody.velocity = Vector3.forward * currentSpeed * direction;
			}
			else
			{
				MyTransform.Translate(0, 0, currentSpeed * direction * Time.fixedDeltaTime);
			}
			
			if (changeLane != 0)
			{
				// Sideways step in local x; its sign is changeLane * direction.
				MyTransform.Translate(changeLaneSpeed * Time.fixedDeltaTime * changeLane * direction, 0, 0);
				// Arrival at the target X ends the change. The same test also ends an aborted
				// change that is heading back to initXPosition.
				if (Mathf.Abs(XPosition - changeLaneTargetPosition) < ConstDataConfigure.LanePositionErrorRange)
				{
					EndChangeLane();
				}

				else if (triggerInList.Count > 0 || CheckEitherSide(changeLane))
				{
					// Abort when any solid car or racer is in triggerInList or a side ray hits.
					// changeLane is chosen so that changeLane * direction is -1 when XPosition is
					// above initXPosition and 1 otherwise. For example, direction -1 with
					// XPosition above gives changeLane 1 and a local x step of -changeLaneSpeed *
					// dt. Clearing changeLaneForChallenger makes RebackChangeLane do nothing
					// afterwards.
					TurnOffTurnLights();

					changeLaneTargetPosition = initXPosition;
					changeLaneForChallenger = false;
					
					if (XPosition > changeLaneTargetPosition)
                    {
						changeLane = -1 * direction;
					}
                    else
                    {
						changeLane = 1 * direction;
					}
				}
			}
            else
            {
			}
			
			// keep velocity just brake  前方有车 还是 前方无车
			if (CheckForward())
			{
				// CheckForward has already lowered currentSpeed through ForwardBrake. Here the
				// brake lights go on, the acceleration delay restarts and speed is kept from going
				// negative.
				BrakeDown();
				
				accelerationTimeLeft = ConstDataConfigure.TrafficNpcAccelerationInterval;
                if (currentSpeed < 0)
                {
					currentSpeed = 0;
				}
			}
            else
            {
				BrakeUp();

				// On a clear road, speed rises only after the delay set by the last forward hit
				// has run out.
				accelerationTimeLeft -= Time.fixedDeltaTime;
				if (accelerationTimeLeft < 0)
				{
					accelerationTimeLeft = 0;
					// Dividing TrafficNpcMinHourSpeed by SecondSpeed2HourSpeed gives the minimum
					// in the same per-second units as currentSpeed. Cars already at or above it
					// keep their speed.
					if (currentSpeed < ConstDataConfigure.TrafficNpcMinHourSpeed / ConstDataConfigure.SecondSpeed2HourSpeed)
					{
						// The gain is TrafficNpcBrakeSecondSpeed / 0.2 per second, five times the
						// base brake rate. The last step can end slightly above the minimum.
						currentSpeed += (ConstDataConfigure.TrafficNpcBrakeSecondSpeed / 0.2f) * Time.fixedDeltaTime;
					}
				}
			}
		}
	}
	
	/* deal colliders */
	public void BrakeDown()
	{
		// Returns early when the lights are already on, so calling this every step costs nothing.
		if (inbrakeLight)
		{
			return;
		}
		
		for (int i = 0; i < brakeLights.Length; i++)
		{
			brakeLights[i].SetActive(true);
		}

		inbrakeLight = true;
	}
	
	public void BrakeUp()
	{
		if (inbrakeLight)
		{
			for (int i = 0; i < brakeLights.Length; i++)
			{
				brakeLights[i].SetActive(false);
			}
			inbrakeLight = false;
		}
		else
        {

		}
	}
	
	/// <summary>
	/// Fills headLights slots 0 to 2 and warningLights slots 0 and 1 by child path, so both arrays
	/// must already have at least that many slots. A child that is not found leaves null, which
	/// ToggleLights skips.
	/// </summary>
	public void InitLightTransform()
	{
		headLights[0] = MyTransform.Find("Lights/HeadleftLight");
		headLights[1] = MyTransform.Find("Lights/HeadrightLight");
		headLights[2] = MyTransform.Find("Lights/HeadBeamLight");
		
		warningLights[0] = MyTransform.Find("Lights/LeftWarningLight");
		warningLights[1] = MyTransform.Find("Lights/RightWarningLight");
	}

	/// <summary>
	/// Keeps the size of the shadow's current local x and z and sets their sign and scale from
	/// direction times each offset. For example, local x 0.4, direction -1 and rightOffset 1 give
	/// -0.4. Because it reads the current position, an offset other than ±1 multiplies again on
	/// every call.
	/// </summary>
	public void SetShadowPosition(float rightOffset, float forwardOffset)
	{
		shadowLocalPosition = shadowSprite.localPosition;
		shadowLocalPosition.x = direction * rightOffset * Mathf.Abs(shadowLocalPosition.x);
		shadowLocalPosition.y = shadowSprite.localPosition.y;
		shadowLocalPosition.z = direction * forwardOffset * Mathf.Abs(shadowLocalPosition.z);
		shadowSprite.localPosition = shadowLocalPosition;
	}

	/// <summary>
	/// Sets the world-space height of headLights[2], so that slot must be filled first.
	/// </summary>
	public void SetHeadBeamLightHeight(float heigh)
    {
		Vector3 posV3 = headLights[2].position;
		posV3.y = heigh;
		headLights[2].position = posV3;
	}

	/// <summary>
	/// Builds the probes under a new locationPropertys child: three columns across the box collider
	/// (x index -1 left edge, 0 center, 1 right edge) and five rows along it (1 front edge, 2 at
	/// 0.3 of the length ahead of center, 0 center, -2 at 0.3 behind, -1 rear edge). All are offset
	/// by the collider's center along the car's right and forward axes.
	/// </summary>
	public void InitPropertyLocation()
	{
		locationPropertyAccessor.Clear();

		Transform reference = (new GameObject("locationPropertys")).transform;
		reference.parent = this.MyTransform;
		reference.localPosition = Vector3.zero;
		
		// 获取 box 的尺寸
		Vector3 colliderSize = this.trafficNpcBoxCollider.size;
		npcWidth = colliderSize.x;
		npcLength = colliderSize.z;

		// 元素归一化
		colliderSize.x = Mathf.Abs(colliderSize.x);
		colliderSize.y = Mathf.Abs(colliderSize.y);
		colliderSize.z = Mathf.Abs(colliderSize.z);

		// 获取 box.center (局部坐标)
		Vector3 localCenter = this.trafficNpcBoxCollider.center;

		PropertyAccessor boxProperty = null;
		
		boxProperty = (new GameObject("(0, 1)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		// Front-center probe: half the length ahead of the collider center.
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * localCenter.x + this.MyTransform.forward * (colliderSize.z * 0.5f + localCenter.z);
		// Each probe is named with its list index so the sort below can order them by number.
		boxProperty.name = this.GetPropertyLocationArrayIndex(0, 1).ToString();
		this.locationPropertyAccessor.Add(boxProperty);

		boxProperty = (new GameObject("(0, 2)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * localCenter.x + this.MyTransform.forward * (colliderSize.z * 0.3f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(0, 2).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(0, 0)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * localCenter.x + this.MyTransform.forward * localCenter.z;
		boxProperty.name = this.GetPropertyLocationArrayIndex(0, 0).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(0, -2)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * localCenter.x + this.MyTransform.forward * (-colliderSize.z * 0.3f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(0, -2).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(0, -1)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * localCenter.x + this.MyTransform.forward * (-colliderSize.z * 0.5f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(0, -1).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		// The x = 1 column repeats the rows at half the width right of center; the x = -1 column
		// below mirrors it to the left.
		boxProperty = (new GameObject("(1, 1)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (colliderSize.z * 0.5f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(1, 1).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(1, 2)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (colliderSize.z * 0.3f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(1, 2).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(1, 0)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * localCenter.z;
		boxProperty.name = this.GetPropertyLocationArrayIndex(1, 0).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(1, -2)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (-colliderSize.z * 0.3f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(1, -2).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(1, -1)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (-colliderSize.z * 0.5f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(1, -1).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(-1, 1)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (-colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (colliderSize.z * 0.5f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(-1, 1).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(-1, 2)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (-colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (colliderSize.z * 0.3f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(-1, 2).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(-1, 0)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (-colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * localCenter.z;
		boxProperty.name = this.GetPropertyLocationArrayIndex(-1, 0).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(-1, -2)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (-colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (-colliderSize.z * 0.3f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(-1, -2).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
			
		boxProperty = (new GameObject("(-1, -1)")).AddComponent<PropertyAccessor>();
		boxProperty.transform.parent = reference;
		boxProperty.transform.position = this.MyTransform.position + this.MyTransform.right * (-colliderSize.x * 0.5f + localCenter.x) + this.MyTransform.forward * (-colliderSize.z * 0.5f + localCenter.z);
		boxProperty.name = this.GetPropertyLocationArrayIndex(-1, -1).ToString();
		this.locationPropertyAccessor.Add(boxProperty);
		
		// After this sort, list position i holds the probe whose GetPropertyLocationArrayIndex is
		// i, which GetLocationPropertyAccessor relies on.
		locationPropertyAccessor.Sort (delegate (PropertyAccessor a, PropertyAccessor b) {
			return int.Parse(a.name) - int.Parse(b.name);
		});
			
		for (int i = 0; i < locationPropertyAccessor.Count; i++)
        {
			// Every probe is lifted by TrafficNpcRaycastHeightOffset after placement, so rays
			// start above the collider's base height.
			locationPropertyAccessor[i].transform.position += (Vector3.up * ConstDataConfigure.TrafficNpcRaycastHeightOffset);
		}
	}

    /* NPC检测器 */
	public Vector2 BusyXSpace()
	{
		// 记录探测点在x方向上的 [最小值,最大值]
		busySpaceVector.x = float.MaxValue;
		// The minimum goes in x and the maximum in y, over the world X of the four corner probes.
		// The result is the span of world X the corners cover, whatever the car's rotation.
		busySpaceVector.y = float.MinValue;

        float probeX = 0; // 临时变量

        {
			probeX = this.GetLocationPropertyAccessor(-1, 1).transform.position.x;
			if (probeX < busySpaceVector.x)
			{
				busySpaceVector.x = probeX;
			}
			if (probeX > busySpaceVector.y)
			{
				busySpaceVector.y = probeX;
			}

			probeX = this.GetLocationPropertyAccessor(1, 1).transform.position.x;
			if (probeX < busySpaceVector.x)
			{
				busySpaceVector.x = probeX;
			}
			if (probeX > busySpaceVector.y) 
			{
				busySpaceVector.y = probeX;
			}

			probeX = this.GetLocationPropertyAccessor(-1, -1).transform.position.x;
			if (probeX < busySpaceVector.x)
			{
				busySpaceVector.x = probeX;
			}
			if (probeX > busySpaceVector.y)
			{
				busySpaceVector.y = probeX;
			}

			probeX = this.GetLocationPropertyAccessor(1, -1).transform.position.x;
			if (probeX < busySpaceVector.x)
			{
				busySpaceVector.x = probeX;
			}
			if (probeX > busySpaceVector.y)
			{
				busySpaceVector.y = probeX;
			}
		}
		
		return busySpaceVector;
	}

	public Vector2 BusyYSpace()
	{
		// 记录探测点在y方向上的 [最小值,最大值]
		busySpaceVector.x = float.MaxValue;
		// Same scan as BusyXSpace, but over world y (height) of the four corner probes.
		busySpaceVector.y = float.MinValue;

		float probeY = 0;
	
		{
			probeY = this.GetLocationPropertyAccessor(-1, 1).transform.position.y;
			if (probeY < busySpaceVector.x)
			{
				busySpaceVector.x = probeY;
			}
			if (probeY > busySpaceVector.y)
			{
				busySpaceVector.y = probeY;
			}

			probeY = this.GetLocationPropertyAccessor(1, 1).transform.position.y;
			if (probeY < busySpaceVector.x)
			{
				busySpaceVector.x = probeY;
			}
			if (probeY > busySpaceVector.y)
			{
				busySpaceVector.y = probeY;
			}

			probeY = this.GetLocationPropertyAccessor(-1, -1).transform.position.y;
			if (probeY < busySpaceVector.x)
			{
				busySpaceVector.x = probeY;
			}
			if (probeY > busySpaceVector.y)
			{
				busySpaceVector.y = probeY;
			}

			probeY = this.GetLocationPropertyAccessor(1, -1).transform.position.y;
			if (probeY < busySpaceVector.x)
			{
				busySpaceVector.x = probeY;
			}
			if (probeY > busySpaceVector.y)
			{
				busySpaceVector.y = probeY;
			}
		}
		
		return busySpaceVector;
	}
	
	/// <summary>
	/// Valid only after InitPropertyLocation. Before that the list is empty and the index throws.
	/// </summary>
	public PropertyAccessor GetLocationPropertyAccessor(int xIndex, int yIndex)
	{
		int locationIndex = this.GetPropertyLocationArrayIndex(xIndex, yIndex);
		return this.locationPropertyAccessor[locationIndex];
	}

	/// <summary>
	/// Rows -1, 0 and 1 take 0 to 8 in rear, center, front order, row -2 takes 9 to 11 and row 2
	/// takes 12 to 14, each from left to right. For example, (1, 1) gives 1 + 2 + 2*3 - 1 = 8 and
	/// (-1, -2) gives -1 + 2 + 3*3 - 1 = 9. Only x in -1..1 and y in -2..2 land inside the fifteen
	/// slots.
	/// </summary>
	public int GetPropertyLocationArrayIndex(int xIndex, int yIndex)
	{
		int arrayIndex = 0;
		if (yIndex > 1 || yIndex < -1)
        {
			if (yIndex > 1)
			{
				arrayIndex = xIndex + 2 + yIndex * 2 * 3; //   arrayIndex =  (xIndex + 2) + yIndex * 2 * 3
			}
			else
			{
				arrayIndex = xIndex + 2 + (-yIndex * 2 - 1) * 3; // arrayIndex = (xIndex + 2) + (-yIndex * 2 - 1) * 3
			}
		}
		else
		{
			
			arrayIndex = xIndex + 2 + (yIndex + 1) * 3; //  arrayIndex = (xIndex + 2) + (yIndex + 1) * 3;
		}
		return arrayIndex - 1;
	}
	
	/// <summary>
	/// Casts forward rays from the front-right, front-center and front-left probes, in that order.
	/// The first ray that counts brakes through ForwardBrake and returns true, so the braking
	/// strength comes from that ray's hit, not necessarily the closest one.
	/// </summary>
	public bool CheckForward()
	{
		forwardBrakeHit = false;
		tightRayDistance = ConstDataConfigure.TrafficNpcRaycastForwardDistance;
		
		RaycastHit hitInfo;
		// (1 1) 右前方的射线是否照射到某些障碍物
		Vector3 position = this.GetLocationPropertyAccessor(1, 1).transform.position;
		Vector3 hitPointVector = Vector3.zero;
		// Physics.Raycast reports only the nearest collider. A racer-layer car in front therefore
		// makes this ray count as clear even if something else is behind it.
		if (Physics.Raycast(position, this.MyTransform.forward, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
		{
			hitPointVector = hitInfo.point - position;
			this.ForwardBrake(tightRayDistance, hitPointVector);
			
			forwardBrakeHit = true;
			return forwardBrakeHit;
		}

		// (0 1) 中间位置的射线是否照射到某些障碍物
		position = this.GetLocationPropertyAccessor(0, 1).transform.position;
		if (Physics.Raycast(position, this.MyTransform.forward, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
		{
			hitPointVector = hitInfo.point - position;
			this.ForwardBrake(tightRayDistance, hitPointVector);
			
			forwardBrakeHit = true;
			return forwardBrakeHit;
		}
		
		// (-1 1) 左前方的射线是否照射到某些障碍物
		position = this.GetLocationPropertyAccessor(-1, 1).transform.position;
		if (Physics.Raycast(position, this.MyTransform.forward, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
		{
			hitPointVector = hitInfo.point - position;
			this.ForwardBrake(tightRayDistance, hitPointVector);
			
			forwardBrakeHit = true;
			return forwardBrakeHit;
		}
		
		return forwardBrakeHit;
	}
	
	/// <summary>
	/// The closer the hit, the harder the brake, in bands of checkDistance/2, /4, /8 and closer.
	/// Example: with checkDistance 20 and a hit at 8 m, the second band applies: speed -= brake *
	/// (20/8) * dt. Hits within checkDistance/8 take the hardest band.
	/// TrafficNpcRaycastMinDistance caps the ratio so it cannot blow up near zero distance.
	/// </summary>
	public void ForwardBrake(float checkDistance, Vector3 hitDistanceVector)
	{
		// The band multipliers are 0.5, 1, 4 and 16 on top of the distance ratio. For example,
		// checkDistance 20 and a hit at 15 m give brake * 0.5 * 20/15, about 0.67 times the brake
		// rate per second.
		if (hitDistanceVector.magnitude > checkDistance / 2)
        {
			currentSpeed -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 0.5f * (checkDistance / Mathf.Max(ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
			return ;
		}

        if (hitDistanceVector.magnitude > checkDistance / 4)
        {
			currentSpeed -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * (checkDistance / Mathf.Max(ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
			return ;
		}

        if (hitDistanceVector.magnitude > checkDistance / 8)
        {
            currentSpeed -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 4 * (checkDistance / Mathf.Max(ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
			return ;
		}
        else
        {
			currentSpeed -= ConstDataConfigure.TrafficNpcBrakeSecondSpeed * 16 * (checkDistance / Mathf.Max(ConstDataConfigure.TrafficNpcRaycastMinDistance, hitDistanceVector.magnitude)) * Time.fixedDeltaTime;
			return ;
		}
	}
	
	/// <summary>
	/// The parameter hides the direction field; it is the side to check, 1 for the car's right and
	/// -1 for its left, and FixedUpdate passes changeLane. Any ray whose hit passes CheckRaycastHit
	/// returns true at once.
	/// </summary>
	public bool CheckEitherSide(int direction)
	{
		tightRayDistance = ConstDataConfigure.TrafficNpcRaycastSideDistance;
		sideBrakeHit = false;

		RaycastHit hitInfo;
		// First a short ray straight out from the middle of that side.
		Vector3 position = this.GetLocationPropertyAccessor(1 * direction, 0).transform.position;
		Vector3 directionV3 = this.MyTransform.right * direction;
		if (Physics.Raycast(position, directionV3, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
		{
			sideBrakeHit = true;
			return sideBrakeHit;
		}

        // 衡量 npc 车辆的长短
        if (Mathf.Abs(this.trafficNpcBoxCollider.size.z) > 5)
        {
			// Cars whose collider is longer than 5 units along z also cast from the probes 0.3 of
			// the length ahead of and behind the middle.
			position = this.GetLocationPropertyAccessor(1 * direction, 2).transform.position;
			directionV3 = this.MyTransform.right * direction;
			if (Physics.Raycast(position, directionV3, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
			{
				sideBrakeHit = true;
				return sideBrakeHit;
			}
			
			position = this.GetLocationPropertyAccessor(1 * direction, -2).transform.position;
			directionV3 = this.MyTransform.right * direction;
			if (Physics.Raycast(position, directionV3, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
			{
				sideBrakeHit = true;
				return sideBrakeHit;
			}
		}
		
		// 重新赋值，变长
		tightRayDistance = ConstDataConfigure.TrafficNpcRaycastSideDistance * ConstDataConfigure.TrafficNpcRaycastSideScale;
		
		// Then longer rays, side distance times TrafficNpcRaycastSideScale, from the front and
		// rear corners, turned by TrafficNpcRaycastSideAngle about the up axis. Unity turns
		// positive angles clockwise seen from above, so on either side the front ray leans forward
		// and the rear ray backward.
		position = this.GetLocationPropertyAccessor(1 * direction, 1).transform.position;
		directionV3 = Quaternion.AngleAxis (-ConstDataConfigure.TrafficNpcRaycastSideAngle * direction, MyTransform.up) * this.MyTransform.right * direction;
		if (Physics.Raycast(position, directionV3, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
		{
			sideBrakeHit = true;
			return sideBrakeHit;
		}
		
		position = this.GetLocationPropertyAccessor(1 * direction, -1).transform.position;
		directionV3 = Quaternion.AngleAxis (ConstDataConfigure.TrafficNpcRaycastSideAngle * direction, MyTransform.up) * this.MyTransform.right * direction;
		if (Physics.Raycast(position, directionV3, out hitInfo, tightRayDistance, this.raycastLayers) && this.CheckRaycastHit(hitInfo.collider))
		{
			sideBrakeHit = true;
			return sideBrakeHit;
		}
		
		return sideBrakeHit;
	}
	
	/// <summary>
	/// Racer-layer colliders are ignored by every raycast check here. The racer can still abort a
	/// lane change through triggerInList.
	/// </summary>
	public bool CheckRaycastHit(Collider raycastHitCollider)
	{
		if (TrafficRacerLayersAndTags.IsRacerLayerCollider(raycastHitCollider))
        {
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Starts sliding toward the lane two index steps away in changeLaneDir * direction. For
	/// example, laneIndex 3, changeLaneDir 1 and direction -1 target lane 1, at its center from
	/// GetRoadLaneCenterXOffset. laneIndex itself stays put. Without challengerFlag the stored
	/// return values are left as they were, but changeLaneForChallenger becomes false.
	/// </summary>
	public void BeginChangeLane(int changeLaneDir, bool challengerFlag = false)
	{
		if (challengerFlag)
		{
			changeLaneForChallengerTargetOldLaneIndex = laneIndex + changeLaneDir * direction * 2;
			changeLaneForChallengerTargetOldLaneDirection = changeLaneDir;
		}
		changeLaneForChallenger = challengerFlag;

		// Restarting the blink timer puts the first signal flash a full interval after the start.
		changeLaneLightLeftTime = ConstDataConfigure.TrafficNpcLightFlashInterval;
		// The starting X is the return point if FixedUpdate aborts the change.
		initXPosition = XPosition;
		changeLane = changeLaneDir;
		changeLaneTargetPosition = ConstDataConfigure.GetRoadLaneCenterXOffset(laneIndex + changeLane * direction * 2);
		enableChangeLaneAction = false;
	}

	/// <summary>
	/// Undoes a challenger lane change by setting laneIndex to the stored destination and changing
	/// the other way, which lands on the original lane. From laneIndex 3 with direction 1 and side
	/// 1 the stored lane is 5, and 5 + (-1)*1*2 = 3. The return trip is not itself a challenger
	/// change, so a second call does nothing.
	/// </summary>
	public void RebackChangeLane()
	{
		if (!changeLaneForChallenger)
        {
			return ;
		}
		
		TurnOffTurnLights(); // 关闭npc左右两边的指示灯
		Debug.Log("Reback changeLane : " + gameObject.name);

		changeLaneForChallenger = false;
		laneIndex = changeLaneForChallengerTargetOldLaneIndex; // laneIndex 表示 npc 车道的索引
		BeginChangeLane(changeLaneForChallengerTargetOldLaneDirection * -1); // 表示车辆变道的方式
	}
	
	/// <summary>
	/// Blinks only the signal on the changeLane side by flipping inChangeLaneLight every
	/// TrafficNpcLightFlashInterval of unscaled time. Any changeLane value other than 1 or -1 turns
	/// all signals off instead.
	/// </summary>
	private void TurnChangeLaneLight()
	{
		if (changeLane == 0)
		{
			return;
		}
		
		changeLaneLightLeftTime -= Time.unscaledDeltaTime; // 不改变 timescale 的情况下更新时间计时器
		if (changeLaneLightLeftTime > 0)
		{
			return;
		}

        // 计时器归0 后，在重置为初始时间
		changeLaneLightLeftTime = ConstDataConfigure.TrafficNpcLightFlashInterval;
		inChangeLaneLight = !inChangeLaneLight;
        if (changeLane == 1) // 向右变道
        {
            for (int i = 0; i < turnRightLights.Length; i++)
            {
				turnRightLights[i].SetActive(inChangeLaneLight);
			}
		}
        else if (changeLane == -1)// 向左变道
        {
            for (int i = 0; i < turnLeftTLights.Length; i++)
            {
				turnLeftTLights[i].SetActive(inChangeLaneLight);
			}
		}
        else
        {
			TurnOffTurnLights();
		}
	}
	
	/// <summary>
	/// Resets the shared timer and flag, so the next blink waits a full interval and starts from
	/// lights off.
	/// </summary>
	public void TurnOffTurnLights()
	{
		changeLaneLightLeftTime = ConstDataConfigure.TrafficNpcLightFlashInterval; // 重置变道指示灯计时器
		inChangeLaneLight = false;
        for (int i = 0; i < turnLeftTLights.Length; i++)
        {
			turnLeftTLights[i].SetActive(inChangeLaneLight);
		}
        for (int i = 0; i < turnRightLights.Length; i++)
        {
			turnRightLights[i].SetActive(inChangeLaneLight);
		}
	}

	/// <summary>
	/// Switches off only the signal on the side being changed to, then clears changeLane so
	/// FixedUpdate stops the sideways motion and Update stops blinking. changeLaneForChallenger is
	/// left as it was, so RebackChangeLane still works afterwards.
	/// </summary>
	public void EndChangeLane()
	{
		changeLaneLightLeftTime = ConstDataConfigure.TrafficNpcLightFlashInterval; // 不仅更新了计时器
		inChangeLaneLight = false; // 还关闭了指示灯

        if (changeLane > 0)// 右变道
        {
            for (int i = 0; i < turnRightLights.Length; i++)
            {
				turnRightLights[i].SetActive(inChangeLaneLight);
			}
		}
        else if (changeLane < 0) // 左变道
        {
            for (int i = 0; i < turnLeftTLights.Length; i++)
            {
				turnLeftTLights[i].SetActive(inChangeLaneLight);
			}
		}

		changeLane = 0;
	}
	

	
	/// gravity control
	void OnTriggerEnter(Collider other)
	{
		// 如果 other 碰撞体是 racer car 的碰撞体，而且不是一个 trigger collider 
		if (TrafficRacerLayersAndTags.IsRacerLayerCollider(other) && !other.isTrigger)
		{
			// Solid colliders of racers, traffic cars or challenge cars entering this trigger are
			// recorded. While any stay listed, FixedUpdate aborts a lane change in progress and
			// ChangeControlState keeps physics control.
			this.triggerInList.Add(other);
			this.ChangeControlState(true);
		}
        // other 碰撞体属于其他 traffic_npc 的碰撞体
        else if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(other) && !other.isTrigger)
		{
			this.triggerInList.Add(other);
			this.ChangeControlState (true);
		}
        // other 碰撞体属于其他 challenge_npc 的碰撞体
        else if (TrafficRacerLayersAndTags.IsChallengeNpcLayerCollider(other) && !other.isTrigger)
		{
			this.triggerInList.Add(other);
			this.ChangeControlState (true);
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (TrafficRacerLayersAndTags.IsRacerLayerCollider(other) && !other.isTrigger)
		{
			// Removes one matching entry; physics control is released only once the list is empty.
			this.triggerInList.Remove(other);
			if (this.triggerInList.Count <= 0)
			{
				this.ChangeControlState(false);
			}
		}
        else if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(other) && !other.isTrigger)
		{
			this.triggerInList.Remove(other);
			if (this.triggerInList.Count <= 0)
            {
				this.ChangeControlState (false);
			}
		}
        else if (TrafficRacerLayersAndTags.IsChallengeNpcLayerCollider(other) && !other.isTrigger)
		{
			this.triggerInList.Remove(other);
			if (this.triggerInList.Count <= 0)
            {
				this.ChangeControlState (false);
			}
		}
	}
	
	/// <summary>
	/// The request is forced to true while anything is in triggerInList or npcCollision is true,
	/// which is its default. Kinematic mode is therefore reached only after npcCollision is false.
	/// Nothing changes when the state is already the one asked for.
	/// </summary>
	public void ChangeControlState(bool gravityControl = false)
    {
		if (triggerInList.Count > 0 || npcCollision)
        {
			gravityControl = true;
		}

		if (gravityControl == this.gravityControlState)
        {
			return;
		}
		
		if (gravityControl)
        {
			// Entering physics hands currentSpeed to the rigidbody through ZVelocity.
			this.MyRigidbody.isKinematic = false; // 打开物理效果
            this.ZVelocity = currentSpeed; // 把当前的 currentSpeed 作为刚体的速度
		}
        else
        {
			// Leaving physics reads ZVelocity back into currentSpeed before zeroing the velocity,
			// so scripted movement carries on from that value.
			this.currentSpeed = this.ZVelocity;
			this.MyRigidbody.velocity = Vector3.zero;
			this.MyRigidbody.isKinematic = true; // 关闭物理效果
		}
		this.gravityControlState = gravityControl;
	}

    /// crash deal
    /// 碰撞事件
    /// 当一个非触发器碰撞体撞上了另一个刚体 ， 这个碰撞体接受的方法
    void OnCollisionEnter(Collision collision) 
    {
        // 如果撞上的是其他 npc 车辆
        if (TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider(collision.collider))
        {
            // Only collisions with other traffic cars stop this car here.
            CollisionEnterDeal(true);
        }
    }

    // 碰撞后的处理，npcCollisionFlag 决定是否保持物理控制
    public void CollisionEnterDeal(bool npcCollisionFlag = true)
    {
        // The first collision starts the horn loop; the guard keeps later collisions from starting
        // extra Invoke chains.
        if (!hasBeenCollision)
        {
            this.HornInvoke();
        }
        this.hasBeenCollision = true; // 已经发生碰撞了
        this.npcCollision = npcCollisionFlag;

        // 车子撞上后的属性
        this.currentSpeed = 0;
        // The drag values slow the rigidbody down after the hit.
        this.MyRigidbody.drag = ConstDataConfigure.TrafficNpcRigidbodyDrag;
        this.MyRigidbody.angularDrag = ConstDataConfigure.TrafficNpcRigidbodyAngleDrag;
        // direction 0 stops FixedUpdate's movement and braking logic and switches Update to hazard
        // flashing.
        this.direction = 0;

		// currentSpeed is already 0, so if this switches to physics mode the rigidbody gets a
		// ZVelocity of 0.
		this.ChangeControlState(true);
		this.BrakeDown();
	}
	
	void OnCollisionExit(Collision collisionInfo)
    {
    }

    // 鸣笛，hornLoopIntervalTime 记录了重复鸣笛的时间间隔
	private void HornInvoke()
    {
        
        hornSound.volume = soundVolume;
		this.hornSound.Play ();
		// Schedules itself again after hornLoopIntervalTime, so from the first collision on the
		// horn repeats at that interval.
		Invoke ("HornInvoke", this.hornLoopIntervalTime);
    }
	
	/// <summary>
	/// Stopping first makes the looping engine sound restart from its beginning.
	/// </summary>
	private void PlayMotoSound()
    {
        motoSound.volume = soundVolume;
        this.motoSound.loop = true;
        if (motoSound.isPlaying)
        {
			motoSound.Stop();
		}
         this.motoSound.Play ();
    }

}
