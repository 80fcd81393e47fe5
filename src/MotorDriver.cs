/*
 * Drives a driver Animator from the car above it in the hierarchy. Speed and steering come from a
 * ChallengeNpc if one is set, and otherwise from a Racer. Each frame the shown steering is eased
 * toward the car's value so the animation blends instead of snapping.
 */
using UnityEngine;

public class MotorDriver : MonoBehaviour
{
	public Racer userCar;

	public ChallengeNpc challengeCar;

	[SerializeField]
	private Rigidbody _Rigid;

	public float nowCtrl;

	public Animator driver;

	public float ctrlMoveSpeed = 2f;

	/// <summary>
	/// Lazily finds and caches the parent car's Rigidbody, preferring the ChallengeNpc's. It stays
	/// null if neither car is set.
	/// </summary>
	public Rigidbody Rigid
	{
		get
		{
			if (_Rigid == null && challengeCar != null)
			{
				_Rigid = challengeCar.GetComponent<Rigidbody>();
			}
			if (_Rigid == null && userCar != null)
			{
				_Rigid = userCar.GetComponent<Rigidbody>();
			}
			return _Rigid;
		}
	}

	public float Speed
	{
		get
		{
			if (challengeCar != null)
			{
				return challengeCar.currentHourSpeed;
			}
			if (userCar != null)
			{
				return userCar.currentHourSpeed;
			}
			return 0f;
		}
	}

	public float CtrlDir
	{
		get
		{
			if (challengeCar != null)
			{
				return challengeCar.ctrlDir;
			}
			if (userCar != null)
			{
				return userCar.ctrlDir;
			}
			return 0f;
		}
	}

	private void Reset()
	{
		GetComponent();
	}

	[ContextMenu("GetComponent")]
	private void GetComponent()
	{
		userCar = GetComponentInParent<Racer>();
		challengeCar = GetComponentInParent<ChallengeNpc>();
		if (_Rigid == null && challengeCar != null)
		{
			_Rigid = challengeCar.GetComponent<Rigidbody>();
		}
		if (_Rigid == null && userCar != null)
		{
			_Rigid = userCar.GetComponent<Rigidbody>();
		}
		driver = GetComponent<Animator>();
	}

	private void Start()
	{
	}

	private void Update()
	{
		// With ctrlMoveSpeed 2, nowCtrl moves at most 2 units per second, so a swing from -1 to 1
		// takes one second.
		nowCtrl = Mathf.MoveTowards(nowCtrl, CtrlDir, Time.deltaTime * ctrlMoveSpeed);
		driver.SetFloat("CtrlDir", nowCtrl);
		driver.SetFloat("Speed", Speed);
	}
}
