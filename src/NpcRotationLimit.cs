/*
 * Once the NPC's hasBeenCollision flag is set, its yaw is clamped each frame so it stays within
 * maxAngle of the world forward heading (0°) or backward heading (180°), whichever it is closer
 * to. Reset fills in the references when the component is added or reset in the editor.
 */
using UnityEngine;

public class NpcRotationLimit : MonoBehaviour
{
    public TrafficNpc targetNpc;
    public Transform target;
    public Vector3 currentRotation;
    public float currentAngle;
    public float maxAngle = 45f;

    void Reset()
    {
        targetNpc = gameObject.GetComponent<TrafficNpc>();
        target = transform;
    }

    void Start()
    {
    }

    void Update()
    {
        if (targetNpc.hasBeenCollision)
        {
            // Angle to world +Z, from 0 to 180; 90 or less means the NPC faces mostly forward.
            currentAngle = Vector3.Angle(target.forward, Vector3.forward);
            currentRotation = target.eulerAngles;
            if (currentAngle <= 90f)
            {
                // With maxAngle 45, yaw 300 is raised to 315 and yaw 60 is lowered to 45.
                if (currentRotation.y >= 180f && currentRotation.y < 360f - maxAngle)
                {
                    currentRotation.y = 360f - maxAngle;
                }
                if (currentRotation.y < 180f && currentRotation.y > maxAngle)
                {
                    currentRotation.y = maxAngle;
                }
            }
            else
            {
                // Backward side with maxAngle 45: yaw 250 becomes 225 and yaw 100 becomes 135.
                if (currentRotation.y >= 180f && currentRotation.y > 180f + maxAngle)
                {
                    currentRotation.y = 180f + maxAngle;
                }
                if (currentRotation.y < 180f && currentRotation.y < 180f - maxAngle)
                {
                    currentRotation.y = 180f - maxAngle;
                }
            }
            // Only the yaw is changed; the x and z Euler angles are written back as read.
            target.rotation = Quaternion.Euler(currentRotation);
        }
    }
}
