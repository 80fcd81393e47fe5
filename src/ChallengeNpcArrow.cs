/*
 * Each frame, points the player at the current challenge NPC with either an arrow floating above
 * it or an arrow placed on the road ahead. SetNewChallenger sets the target and its head height.
 * Init must run before the first Update because Update reads racerCamera and sceneCameraTransform.
 * Arrows are hidden by scaling them to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeNpcArrow : MonoBehaviour
{
    public GameControlCenter gameControlCenter;
    public RacerCameraControl racerCamera;
    public Transform sceneCameraTransform;
    public ChallengeNpc targetChallengeNpc;

    [Header("頭上指標設定"), Space(10f)]
    public bool showHeadArrow;
    public Transform headArrowTransformParent;
    public Vector3 headArrowPositionOffset;
    public Vector3 headArrowZoomOutScale;
    public Vector3 headArrowZoomInScale;
    private Vector3 headArrowZoomTargetVector3;
    public float challengeNpcHeight;
    public Text challengeName;
    public float cameraDistance;
    public float percentLerp;
    public Vector2 cameraDistaceLimitRange;

    [Header("地面指標設定"), Space(10f)]
    public bool showRoadArrow;
    public Transform roadArrowTransformParent;
    public Vector3 roadArrowPositionOffset;
    public Vector3 normalRoadArrowRotation = Vector3.zero;
    public Vector3 normalShowScale = Vector3.one * 0.01f;

    private Vector3 targetPosition;
    private Vector3 targetForward;

    public void Init()
    {
        this.racerCamera = this.gameControlCenter.racerCamera;
        this.sceneCameraTransform = this.gameControlCenter.racerCamera.cameraTransform;
        // Keeps the road arrow's starting rotation so third-person frames can restore it after
        // first-person frames overwrite its forward.
        this.normalRoadArrowRotation = this.roadArrowTransformParent.localEulerAngles;
    }

    private void Update()
    {
        // Both flags are recomputed every frame, so values set in the inspector are overwritten.
        this.showHeadArrow = false;
        this.showRoadArrow = false;

        if (this.targetChallengeNpc != null)
        {
            // The road arrow is chosen when the NPC's Z lead over the camera exceeds the camera's
            // forward distance; otherwise the head arrow is used.
            if (this.targetChallengeNpc.ZPosition - this.racerCamera.ZPosition > this.racerCamera.GetCurentCameraForardDistance())
            {
                this.showRoadArrow = true;
            }
            else
            {
                this.showHeadArrow = true;
            }
        }

        // First-person view also enters here when the road arrow was chosen, so the head arrow's
        // placement can be reused for it.
        if (this.targetChallengeNpc && (this.showHeadArrow || this.racerCamera.IsFirstView))
        {
            this.targetPosition = this.targetChallengeNpc.transform.position + this.headArrowPositionOffset + Vector3.up * this.challengeNpcHeight;
            this.headArrowTransformParent.position = this.targetPosition;
            this.targetForward = this.targetPosition - this.sceneCameraTransform.position;
            // With x zeroed, the arrow tilts toward the camera but never turns sideways.
            this.targetForward.x = 0f;
            this.headArrowTransformParent.forward = this.targetForward.normalized;

            this.cameraDistance = this.targetForward.magnitude;
            // With range (10, 50) and distance 30, percentLerp is 0.5 and the scale is halfway
            // between zoom-in and zoom-out; distances outside the range clamp to 0 or 1.
            this.percentLerp = Mathf.InverseLerp(this.cameraDistaceLimitRange.x, this.cameraDistaceLimitRange.y, this.cameraDistance);
            this.headArrowZoomTargetVector3 = Vector3.Lerp(this.headArrowZoomInScale, this.headArrowZoomOutScale, this.percentLerp);

            this.headArrowTransformParent.localScale = this.headArrowZoomTargetVector3;

            if (!this.showHeadArrow && this.racerCamera.IsFirstView)
            {
                this.roadArrowTransformParent.position = this.headArrowTransformParent.position;
                this.roadArrowTransformParent.forward = this.headArrowTransformParent.forward;
                this.roadArrowTransformParent.localScale = this.headArrowTransformParent.localScale;
                this.headArrowTransformParent.localScale = Vector3.zero;
            }
            else
            {
                this.roadArrowTransformParent.localScale = Vector3.zero;
            }
        }
        else
        {
            this.headArrowTransformParent.localScale = Vector3.zero;
        }

        if (this.targetChallengeNpc != null && this.showRoadArrow && !this.racerCamera.IsFirstView)
        {
            this.roadArrowTransformParent.localScale = this.normalShowScale;
            this.roadArrowTransformParent.localEulerAngles = this.normalRoadArrowRotation;
            this.targetPosition = this.roadArrowPositionOffset;
            // The road arrow sits at the camera's forward distance ahead, at the NPC's X, with Y
            // taken from the offset.
            this.targetPosition.z += this.racerCamera.ZPosition + this.racerCamera.GetCurentCameraForardDistance();
            this.targetPosition.x = this.targetChallengeNpc.transform.position.x;
            this.roadArrowTransformParent.position = this.targetPosition;
        }
        else if (!this.showRoadArrow)
        {
            // In first person with showRoadArrow true, this is skipped and the transform copied
            // above stays.
            this.roadArrowTransformParent.localScale = Vector3.zero;
        }
    }

    public void SetNewChallenger(ChallengeNpc target, string showName)
    {
        this.targetChallengeNpc = target;
        this.challengeName.text = showName;
        // Top of the box collider in its local units, e.g. size.y 2 and center.y 0.5 give 1.5;
        // target must not be null.
        this.challengeNpcHeight = this.targetChallengeNpc.challengeNpcBoxCollider.size.y * 0.5f + this.targetChallengeNpc.challengeNpcBoxCollider.center.y;
    }
}
