/*
 * Tilts this object between three preset local rotations according to the sign of a throttle
 * value, which it reads each frame either from a CnControls axis or from the parent car's
 * acceleration direction. Update stores the value, and FreshState reduces it to -1, 0 or 1 and
 * starts a tween only when that direction changes. DoRotation cancels any running tween first, so
 * two rotations never fight.
 */
using UnityEngine;
using DG.Tweening;
using CnControls;

public class MotorHandControl : MonoBehaviour
{
    public string axisName = "Vertical";
    public float minInput = 0.01f;

    public float rotateAngle = 15f;

    public float rotateTime = 0.5f;
    public float reverdRotateTime = 0.2f;

    public Racer userCar;
    public ChallengeNpc challengeCar;

    /// <summary>
    /// A challenge car found in the parents wins over a user car; with neither, the value is 0.
    /// </summary>
    public float motorInput
    {
        get
        {
            if (challengeCar != null)
            {
                return challengeCar.accelerationDir;
            }

            if (userCar != null)
            {
                return userCar.accelerationDir;
            }
            return 0;
        }
    }

    public bool useAxis;

    public float axisValue;
    /// <summary>
    /// Starts at 0, so a neutral input on the first frame starts no tween.
    /// </summary>
    public int oldDirection;

    public float forwardTweenDuration;

    public Vector3 forwardValue;

    public float normalTweenDuration;

    public Vector3 normalValue;

    public float backwardTweenDuration;

    public Vector3 backwardValue;

    // Use this for initialization
    private void Start()
    {
        userCar = gameObject.GetComponentInParent<Racer>();
        challengeCar = gameObject.GetComponentInParent<ChallengeNpc>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (useAxis)
        {
            axisValue = CnInputManager.GetAxis(axisName);
        }
        else
        {
            axisValue = motorInput;
        }

        FreshState();
    }

    [ContextMenu("FreshState")]
    private void FreshState()
    {
        int direction = GetInputDirection(axisValue);
        if (direction != oldDirection)
        {
            if (direction == 1)
            {
                ForwardHandRotateAnimation();
            }
            else if (direction == 0)
            {
                NormalHandRotateAnimation();
            }
            else
            {
                BackwardHandRotateAnimation();
            }

            oldDirection = direction;
        }
    }

    public void ForwardHandRotateAnimation()
    {
        DoRotation(forwardValue, forwardTweenDuration);
    }

    public void NormalHandRotateAnimation()
    {
        DoRotation(normalValue, normalTweenDuration);
    }

    public void BackwardHandRotateAnimation()
    {
        DoRotation(backwardValue, backwardTweenDuration);
    }

    public void DoRotation(Vector3 targetValue, float duration)
    {
        // Stops the previous rotation tween on this transform before the new one starts.
        transform.DOKill();
        transform.DOLocalRotate(targetValue, duration, RotateMode.Fast);
    }

    /// <summary>
    /// Applies a dead zone of minInput on both sides: with 0.01, an input of 0.005 gives 0, 0.5
    /// gives 1 and -0.02 gives -1.
    /// </summary>
    public int GetInputDirection(float axisValue)
    {
        if (axisValue > minInput)
        {
            return 1;
        }

        if (axisValue < -minInput)
        {
            return -1;
        }
        return 0;
    }
}
