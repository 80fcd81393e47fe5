/*
 * Lays skid marks for one wheel. Each frame, Update picks a braking skid, a steering skid if the
 * wheel is on the matching side, or a reset. Skid(bool) gates on game state and speed, then
 * Skid(bool, float) adds a mark to the shared Skidmarks, linked to the previous one through
 * lastSkidmark, and emits smoke.
 */
using UnityEngine;

public class WheelSkidmarks : PropertyAccessor
{

	public Racer playerCar;
	public Skidmarks skidmarks;
	public float radiu = 0.35f;
	public Vector3 skidPoint;
	/// <summary>
	/// Negative values skid when ctrlDir is negative, positive values when it is positive, and 0 on
	/// both.
	/// </summary>
	public int sideValue = 1;
	public int lastSkidmark = -1;
	public float skidIntensity = 0.5f;
	public bool brakeSkid;
	public bool hasResetSkid = true;
	public bool isRearWheel;
	public Vector3 speedVector;

	void Update()
	{
		// Braking takes priority over steering.
		if (playerCar.accelerationDir < 0)
		{
			Skid(true);
		}
		else if (playerCar.ctrlDir < 0 && sideValue <= 0)
		{
			Skid(false);
		}
		else if (playerCar.ctrlDir > 0 && sideValue >= 0)
		{
			Skid(false);
		}
		else
		{
			ResetSkidmark();
		}
	}

	/// <summary>
	/// A mark is added only when the wheel has moved past the last mark point in z, so a stopped or
	/// reversing wheel adds none. Braking marks are shifted 0.3 forward only for the call;
	/// skidPoint then goes back to the wheel's z for the next comparison. Smoke is emitted even on
	/// frames that add no mark. While skidmarks is unset, it is fetched from the car and the chain
	/// is reset, so the first call adds no mark.
	/// </summary>
	public void Skid(bool brakeSkid, float intensity)
	{
		if (skidmarks != null)
		{
			hasResetSkid = false;

			if (skidPoint.z < MyTransform.position.z)
			{
				skidPoint = MyTransform.position;
				skidPoint.y = 0;
				if (brakeSkid)
				{
					skidPoint.z += 0.3f;
				}

				lastSkidmark = skidmarks.AddSkidMark(skidPoint, Vector3.up, intensity, lastSkidmark);
				if (brakeSkid)
				{
					skidPoint.z -= 0.3f;
				}
			}

			skidmarks.EmitSkidSmoke(skidPoint, speedVector);
		}
		else
		{
			skidmarks = playerCar.skidmarks;
			ResetSkidmark();
		}
	}

	public void ResetSkidmark()
	{
		// The next AddSkidMark call then receives -1 instead of the previous mark's index.
		hasResetSkid = true;
		lastSkidmark = -1;
	}


	// Braking: brakeSkid is true
	// Steer: brakeSkid is false
	void Skid(bool brakeSkid = true)
	{
		// Marks are made only while the game is running. Braking needs a speed above
		// SlipHourSpeedValue; steering also needs |ctrlDir| above SideSlipDirectionValue and no
		// currentOffsetLimit, and otherwise the chain resets.
		if (playerCar.gameControlCenter.currentGameState != GameState.Runing)
			return;
		
		if (brakeSkid)
		{
			if (playerCar.currentHourSpeed > ConstDataConfigure.SlipHourSpeedValue)
			{
				Skid(brakeSkid, skidIntensity);
			}
			else
			{
				ResetSkidmark();
			}
		}
		else if (playerCar.currentHourSpeed > ConstDataConfigure.HighHourSpeedValue && Mathf.Abs(playerCar.ctrlDir) > ConstDataConfigure.SideSlipDirectionValue && !playerCar.currentOffsetLimit)
		{
			Skid(brakeSkid, skidIntensity);
		}
		else
		{
			ResetSkidmark();
		}
	}
}
