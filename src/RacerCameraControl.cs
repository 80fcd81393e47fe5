/*
 * Runs the player's race camera. It picks one view from cameraList and, each frame, eases the real
 * camera (cameraTransform) toward that view's target transform; views flagged withoutMoveTween
 * instead get the camera parented straight onto the target. Road code calls LimitHeight and
 * UnLimitCameraHigh to swap the over-height view for the clamped one while a height-limited road
 * is near. Update also scales motion blur with the car's speed and drives the wind-line particles
 * while the fire exhaust plays. On a crash, ShakeCamera and MoveTowardTarget tween the camera, and
 * the death camera turns on physics and disables this component until ResetToNormalCamera runs.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using milaTor.Widget;
using milaTor.ABTest;
using UnityStandardAssets.ImageEffects;

public class RacerCameraControl : PropertyAccessor
{
	public GameControlCenter gameControlCenter;
	/// <summary>
	/// One entry per view. overHeightCameraIndex, clampedHeightCameraIndex and
	/// moveTowardHitTargetOffset all index this same order, and _currentCameraIndex must stay below
	/// Count because currentCamera reads it unchecked.
	/// </summary>
	public List<RacerCameraData> cameraList = new List<RacerCameraData>();
	/// <summary>
	/// When set, SetCamera calls its CheckCamera after every switch so first- and third-person
	/// objects follow the active view.
	/// </summary>
	public RacerCameraOverride cameraOverride;

	public RoadItemRandom deathCameraMask;
	public bool IsFirstView;

	/// <summary>
	/// When true, every view switch is written to PlayerPrefs under "RacerCameraIndex" and Init
	/// restores it.
	/// </summary>
	public bool savePrePlayCameraIndex;

	public Transform targetCameraTransform
	{
		get
		{
			return currentCamera.targetCameraTransform;
		}
	}

	public Transform cameraViewsParent;
	public RacerCameraData firstViewCamera;

	public RacerCameraData currentCamera
	{
		get
		{
			return cameraList[currentCameraIndex];
		}
	}

	/// <summary>
	/// Serialized, so the starting view can be chosen in the inspector; Init uses it as the
	/// fallback when no saved index exists.
	/// </summary>
	[SerializeField]private int _currentCameraIndex;

	public int currentCameraIndex
	{
		get
		{
			return _currentCameraIndex;
		}
		private set
		{
			_currentCameraIndex = value;
		}
	}

	/// <summary>
	/// When false, the public SetDeathCamera returns without touching anything.
	/// </summary>
	public bool useDeathCamera = false;
	public Vector3 deathVelocity;
	public Vector3 deathAngularVelocity;
	public Rigidbody userCameraRigidbody;
	public Camera currentRacerView;
	public Transform cameraTransform;
	//道路最高位置
	public int overHeightCameraIndex = 1;
	public int clampedHeightCameraIndex = 2;

	public float daathCameraDuration = 5f;
	public List<Collider> userCameraColliders = new List<Collider>();

	/// <summary>
	/// Lerp factor per second: at 1.5 and 60 fps each frame closes 0.025 of the remaining gap, so
	/// the camera approaches the target smoothly rather than jumping.
	/// </summary>
	public float timeInterval = 1.5f;

	void Start()
	{
	}

	/// <summary>
	/// Prepares the camera for a round and re-enables the component, which SetDeathCamera disables.
	/// </summary>
	public void Init()
	{
		this.enabled = true;
		// Hides the crash UI and mask and makes the camera rigidbody kinematic with colliders off,
		// so nothing from an earlier crash carries over.
		UITween.SetTweenHide("DeathCamera");
		UnlockTypePanel.ToggleOjectActive(deathCameraMask, false);
		ToggleDeathCameraCollider(false);
		SetCamera(savePrePlayCameraIndex ? GetCameraPlayerPrefData(currentCameraIndex) : currentCameraIndex);
		// Snaps to the chosen view at once instead of easing in from the previous pose.
		TransformCamera();
		this.ZPosition = -ConstDataConfigure.racerDistanceOffset;
		// The height-limit pose keeps the first view's x and z; LimitHeight supplies only y.
		tempHeightCameraPosition = cameraList[0].targetCamera.transform.localPosition;
		highLimitCameraPositionValue.x = tempHeightCameraPosition.x;
		highLimitCameraPositionValue.z = tempHeightCameraPosition.z;
		// Only the upper end of the blur range changes with the time of day; the lower end stays
		// as set in the inspector.
		if (gameControlCenter.dataConfigure.currentTimeType == TimeType.Day)
		{
			blurValueRange.y = dayMotionBlurValue;
		}
		else
		{
			blurValueRange.y = nightMotionBlurValue;
		}
	}


	/// <summary>
	/// While true, Update stops easing so the shake tween owns the local position.
	/// </summary>
	public bool shakingCamera = false;

	/// <summary>
	/// The road whose limit is currently active; null when no limit is active.
	/// </summary>
	public RoadConfigure highLimitRoad;

	public Vector3 highLimitCameraPositionValue;

	public Vector3 tempHeightCameraPosition;

	/// <summary>
	/// The view in use when a limit began, so it can be restored afterwards. SetCamera sets it to
	/// -1, so a view the player picks during the limit is not undone.
	/// </summary>
	public int oldCameraIndex = 0;

	/// <summary>
	/// Update in RoadControlCenter calls this every frame while a limited road is near, so repeats
	/// for the same road return at once. Only the first limit records oldCameraIndex, which keeps
	/// an overlapping second road from overwriting it. The index is changed directly, without
	/// SetCamera, so there is no snap, no PlayerPrefs save and no override check; Update eases the
	/// camera to the new view. Example: on view 1 (over-height), a limit switches to view 2 and the
	/// lift restores 1.
	/// </summary>
	public void LimitHeight(RoadConfigure limitRoad, float limitValue)
	{
		if (highLimitRoad == limitRoad)
			return;

		if (highLimitRoad == null)
			oldCameraIndex = currentCameraIndex;

		highLimitRoad = limitRoad;
		highLimitCameraPositionValue.y = limitValue;
		if (currentCameraIndex == overHeightCameraIndex)
		{
			currentCameraIndex = clampedHeightCameraIndex;
		}

	}

	/// <summary>
	/// Only the road that set the limit can lift it. The over-height view comes back only if the
	/// clamped view is still active and the over-height view was the one replaced.
	/// </summary>
	public void UnLimitCameraHigh(RoadConfigure limitRoad)
	{
		if (highLimitRoad == limitRoad)
		{
			highLimitRoad = null;
			if (currentCameraIndex == clampedHeightCameraIndex && oldCameraIndex == overHeightCameraIndex)
			{
				currentCameraIndex = oldCameraIndex;
			}

		}
	}

	public float shakeCameraDuration;
	public Vector3 shakeCameraOffset;

	public MotionBlur cameraMotionBlue;
	/// <summary>
	/// x is the blur at or below speedRange.x, and y is the blur at or above speedRange.y.
	/// </summary>
	public Vector2 blurValueRange;
	public float dayMotionBlurValue;
	public float nightMotionBlurValue;
	public Vector2 speedRange;

	// Update is called once per frame
	void Update()
	{
		// Easing pauses during a shake, during the crash move and after game over, so the tweens
		// and the physics are not fought each frame.
		if (!shakingCamera && !moveTowardHitTarget && gameControlCenter.currentGameState != GameState.Over)
		{
			if (!currentCamera.withoutMoveTween)
			{
				if (cameraTransform.parent != cameraViewsParent)
					cameraTransform.parent = cameraViewsParent;

				if (cameraTransform.parent == cameraViewsParent)
				{
					// Position and rotation are interpolated in cameraViewsParent's local space
					// toward the target's local pose.
					cameraTransform.localPosition = Vector3.Lerp(cameraTransform.localPosition, targetCameraTransform.localPosition, timeInterval * Time.deltaTime);
					cameraTransform.localRotation = Quaternion.Lerp(cameraTransform.localRotation, targetCameraTransform.localRotation, timeInterval * Time.deltaTime);
				}
				else
				{
					cameraTransform.position = Vector3.Lerp(cameraTransform.position, targetCameraTransform.position, timeInterval * Time.deltaTime);
					cameraTransform.rotation = Quaternion.Lerp(cameraTransform.rotation, targetCameraTransform.rotation, timeInterval * Time.deltaTime);
				}

			}
			else if (cameraTransform.parent != targetCameraTransform)
			{
				TransformCamera();
			}
		}

		if (cameraMotionBlue != null)
		{
			// Linear map of speed onto the blur range. Example: speedRange (0, 200) and
			// blurValueRange (0, 0.8) give 0.4 at speed 100, and any speed above 200 clamps to
			// 0.8.
			cameraMotionBlue.blurAmount = blurValueRange.x + (blurValueRange.y - blurValueRange.x) * Mathf.Clamp01((gameControlCenter.playerCar.currentHourSpeed - speedRange.x) / (speedRange.y - speedRange.x));
		}

		if (gameControlCenter.playerCar.playingFireExhaust)
		{
			// Emission rises linearly with HighSpeedPercent. Example: a range of (10, 50) at 0.5
			// gives 30. Particle start speed follows the car's ZVelocity, clamped to
			// startSpeedRnage.
			currentEmissionRate = gameControlCenter.playerCar.HighSpeedPercent * (emissionRateRange.y - emissionRateRange.x) + emissionRateRange.x;
			currentStartSpeed = Mathf.Clamp(gameControlCenter.playerCar.ZVelocity, startSpeedRnage.x, startSpeedRnage.y);
			for (int i = 0; i < windLineParticleSystem.Length; i++)
			{
				if (!windLineParticleSystem[i].isPlaying)
					windLineParticleSystem[i].Play();
				
				windLineParticleSystem[i].emissionRate = currentEmissionRate;
				windLineParticleSystem[i].startSpeed = currentStartSpeed;
			}
		}
		else
		{
			for (int i = 0; i < windLineParticleSystem.Length; i++)
			{
				if (windLineParticleSystem[i].isPlaying)
					windLineParticleSystem[i].Stop();
				
				windLineParticleSystem[i].emissionRate = 0;
			}
		}

	}

	/// <summary>
	/// Update touches every entry each frame, so the array must be assigned, though it may be
	/// empty.
	/// </summary>
	public ParticleSystem[] windLineParticleSystem;

	public float currentStartSpeed;
	public Vector2 startSpeedRnage;

	public float currentEmissionRate;
	public Vector2 emissionRateRange;

	public float emissionRateRangeSpeed;

	/// <summary>
	/// Ignored while a shake or the crash move is running. Six yoyo loops take the camera out and
	/// back three times, ending where it started after 6 × shakeCameraDuration. SetUpdate(true)
	/// runs the tween on unscaled time, so it still plays if the time scale is slowed or zero.
	/// </summary>
	public void ShakeCamera()
	{
		if (moveTowardHitTarget || shakingCamera)
			return;
		shakingCamera = true;
		cameraTransform.DOLocalMove(cameraTransform.localPosition + shakeCameraOffset, shakeCameraDuration, false).OnComplete(
			EndShakeCamera
		).SetUpdate(true).SetLoops(6, LoopType.Yoyo);
	}

	/// <summary>
	/// If the game ended during the shake, the crash move starts only after the shake finishes, so
	/// the two tweens never overlap.
	/// </summary>
	void EndShakeCamera()
	{
		shakingCamera = false;
		if (gameControlCenter.currentGameState == GameState.Over)
		{
			MoveTowardTarget();
		}
	}

	/// <summary>
	/// One distance per view, read with currentCameraIndex, so it needs an entry for every index in
	/// use.
	/// </summary>
	public float[] moveTowardHitTargetOffset;
	public bool moveTowardHitTarget = false;
	public float moveTowardHitTargetDuration = 2f;

	public float GetMoveTowardHitTargetOffset
	{
		get
		{
			return moveTowardHitTargetOffset[currentCameraIndex];
		}
	}

	/// <summary>
	/// The destination is the current position plus the unit vector from the smoke to the camera
	/// times the offset, so a negative offset moves toward the smoke. Example: the camera is 10
	/// units from the smoke and the offset is -4, so it ends 6 units away. The look rotation is
	/// computed once from the starting position. Both tweens use unscaled time, and the rotation's
	/// completion clears moveTowardHitTarget.
	/// </summary>
	public void MoveTowardTarget()
	{
		moveTowardHitTarget = true;
		Transform targetTransform = gameControlCenter.playerCar.engineDamagedSmoke[0].transform;
		cameraTransform.DOMove((cameraTransform.position - targetTransform.position).normalized * GetMoveTowardHitTargetOffset + cameraTransform.position, moveTowardHitTargetDuration, false).SetUpdate(true);
		cameraTransform.DORotate(Quaternion.LookRotation(targetTransform.position - cameraTransform.position).eulerAngles, moveTowardHitTargetDuration, RotateMode.Fast).OnComplete(EndMoveTowardTarget).SetUpdate(true);
	}

	public void EndMoveTowardTarget()
	{
		moveTowardHitTarget = false;
	}

	#region Camera index action

	/// <summary>
	/// Unknown IDs only log and leave the view unchanged.
	/// </summary>
	public void SetCamera(string viewId)
	{
		int cameraDataIndex = RacerCameraData.GetCameraDataIndex(cameraList, viewId);
		if (cameraDataIndex != -1)
			SetCamera(cameraDataIndex);
		else
			Debug.Log("Cann't find target View : " + viewId + " --> " + Time.time);
	}

	/// <summary>
	/// needTransform is read from the old view before the index changes. Leaving a parented view
	/// therefore also snaps the camera to the new target instead of easing out from the old parent.
	/// </summary>
	public void SetCamera(int camaraIndex)
	{

		bool needTransform = currentCamera.withoutMoveTween;
		// Wraps upward indices: with 3 views, index 3 becomes 0, which is how NextCameraView
		// cycles.
		currentCameraIndex = camaraIndex % cameraList.Count;

		// While a limit is active, the over-height view is skipped. The nested call completes the
		// switch to the following view, and the remaining steps here then repeat for that same
		// view.
		if (highLimitRoad != null && currentCameraIndex == overHeightCameraIndex)
		{
			NextCameraView();
		}

		if (currentCamera.withoutMoveTween || needTransform)
		{
			TransformCamera();
		}
		oldCameraIndex = -1;

		if (savePrePlayCameraIndex)
			SetCameraPlayerPrefData(currentCameraIndex);

		if (cameraOverride != null)
		{
			cameraOverride.CheckCamera(this);
		}

		IsFirstView = currentCamera.firstView;
	}

	public void NextCameraView()
	{
		SetCamera(currentCameraIndex + 1);
	}


	public void SetCameraPlayerPrefData(int index)
	{
		PlayerPrefs.SetInt("RacerCameraIndex", index);
	}

	/// <summary>
	/// Returns defaultValue when nothing has been saved yet.
	/// </summary>
	public int GetCameraPlayerPrefData(int defaultValue)
	{
		return PlayerPrefs.GetInt("RacerCameraIndex", defaultValue);
	}

	#endregion
	#region Camera offset action

	/// <summary>
	/// Only ever moves forward: calling with 10 and then 8 leaves 10.
	/// </summary>
	public void SetCamerasPosition(float positionValue)
	{
		if (positionValue > this.ZPosition)
			this.ZPosition = positionValue;
	}

	#endregion

	public float GetCurentCameraForardDistance()
	{
		return currentCamera.forwardDistance;
	}

	public void TransformCamera()
	{
		TransformCamera(currentCamera);
	}

	#region Camera attack action

	/// <summary>
	/// Always snaps the world pose. Parented views are also reparented with a zero local offset,
	/// while easing views keep their parent until Update moves them under cameraViewsParent.
	/// </summary>
	private void TransformCamera(RacerCameraData targetCamera)
	{
		cameraTransform.position = targetCamera.targetCameraTransform.position;
		cameraTransform.rotation = targetCamera.targetCameraTransform.rotation;
		if (targetCamera.withoutMoveTween)
		{
			SetCameraParent(targetCamera.targetCameraTransform);
		}

	}

	/// <summary>
	/// A null parent detaches the camera and keeps its world pose, because the local pose is reset
	/// only when a parent is given.
	/// </summary>
	public void SetCameraParent(Transform targetParent)
	{
		cameraTransform.parent = targetParent;
		if (targetParent != null)
		{
			cameraTransform.localPosition = Vector3.zero;
			cameraTransform.localRotation = Quaternion.identity;
		}
	}

	#endregion
	#region Camera override
	/// <summary>
	/// Replaces each cameraList entry, and firstViewCamera, whose viewID the override also
	/// provides; other entries are kept. The argument must be non-null. The active camera is not
	/// re-snapped, so the new data applies from the next Update or SetCamera.
	/// </summary>
	public void SetCameraOverride(RacerCameraOverride targetCameraOverride)
	{
		cameraOverride = targetCameraOverride;

		RacerCameraData tempCameraData = null;
		for (int i = 0; i < cameraList.Count; i++)
		{
			tempCameraData = cameraOverride.GetCameraData(cameraList[i].viewID);
			if (tempCameraData != null)
			{
				cameraList[i] = tempCameraData;
			}
		}

		tempCameraData = cameraOverride.GetCameraData(firstViewCamera.viewID);
		if (tempCameraData != null)
		{
			firstViewCamera = tempCameraData;
		}
	}
	#endregion
	/// <summary>
	/// The rigidbody is used only to hide the car's object; the crash motion comes from
	/// deathVelocity and deathAngularVelocity.
	/// </summary>
	public void SetDeathCamera(Rigidbody userCar)
	{
		if (!useDeathCamera)
			return;
		userCar.gameObject.SetActive(false);
		SetDeathCamera(deathVelocity, deathAngularVelocity);
	}

	// The player's view while the crash view shows, -1 outside it.
	int preDeathCameraIndex = -1;

	/// <summary>
	/// Switches by firstViewCamera.viewID, so that view must also exist in cameraList or SetCamera
	/// only logs. The body is made non-kinematic before velocities are set, because a kinematic
	/// body is not moved by them. Disabling the component stops Update's easing so physics drives
	/// the camera.
	/// </summary>
	void SetDeathCamera(Vector3 velocity, Vector3 angularVelocity)
	{
		// The player's view is kept, and stays the saved one, for ResetToNormalCamera.
		preDeathCameraIndex = currentCameraIndex;
		SetCamera(firstViewCamera.viewID);
		if (savePrePlayCameraIndex)
			SetCameraPlayerPrefData(preDeathCameraIndex);
		deathCameraMask.ShowRandomItems();
		UnlockTypePanel.ToggleOjectActive(deathCameraMask, true);
		UITween.ShowTween("DeathCamera", true);
		ToggleDeathCameraCollider(true);
		Debug.Log("death Camera : velocity" + velocity + "angularVelocity " + angularVelocity + " --> Time " + Time.time);
		userCameraRigidbody.velocity = velocity;
		userCameraRigidbody.angularVelocity = angularVelocity;
		cameraTransform.parent = cameraViewsParent;
		this.enabled = false;
	}

	/// <summary>
	/// Colliders go off first, making the body kinematic again before the camera is snapped to the
	/// restored view and the component is re-enabled.
	/// </summary>
	public void ResetToNormalCamera()
	{
		ToggleDeathCameraCollider(false);
		SetCamera(preDeathCameraIndex != -1 ? preDeathCameraIndex : currentCameraIndex);
		preDeathCameraIndex = -1;
		UITween.SetTweenHide("DeathCamera");
		UnlockTypePanel.ToggleOjectActive(deathCameraMask, false);
		TransformCamera();
		this.enabled = true;
	}

	/// <summary>
	/// Editor context-menu entry that skips the useDeathCamera check and does not hide the car.
	/// </summary>
	[ContextMenu("TestDeathCamera")]
	public void TestDeathCamera()
	{
		TransformCamera();
		SetDeathCamera(deathVelocity, deathAngularVelocity);
	}

	/// <summary>
	/// true turns physics on (non-kinematic, colliders enabled); null entries in the collider list
	/// are skipped.
	/// </summary>
	public void ToggleDeathCameraCollider(bool flag)
	{
		userCameraRigidbody.isKinematic = !flag;

		for (int i = 0; i < userCameraColliders.Count; i++)
		{
			if (userCameraColliders[i] != null)
				userCameraColliders[i].enabled = flag;
		}
	}
}
