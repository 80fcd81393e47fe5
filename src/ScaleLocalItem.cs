/*
 * Sets itemRoot's scale value to the distance to a target transform, measured in itemRoot's local
 * space and divided by unitLength. The target is found by name. CaculateUnitLength calibrates
 * unitLength from the current scale, so that later FreshItem calls reproduce that scale.
 */
using UnityEngine;
using JointItems;

public class ScaleLocalItem : JointItem
{
    public Transform targetConnect;
    public Vector3 targetPointLocalPosition;
    public float unitLength = 1;

    public override void Reset()
    {
        base.Reset();
        AutoFindTarget();
    }

    [ContextMenu("AutoFindTarget")]
    private void AutoFindTarget()
    {
        // For an object named Arm, this looks for a child ArmTarget, then for a sibling of that
        // name.
        targetConnect = transform.FindChild(gameObject.name + "Target");
        if (targetConnect == null && transform.parent != null)
        {
            targetConnect = transform.parent.FindChild(gameObject.name + "Target");
        }
    }

    [ContextMenu("FreshItem")]
    public override void FreshItem()
    {
        if (GetCurrentValue() == 0)
        {
            SetCurrentValue(1f);
        }
        // With a distance of 3 and unitLength 1.5, the value becomes 2.
        SetCurrentValue(GetDistance() / unitLength);
    }

    private float GetDistance()
    {
        targetPointLocalPosition = itemRoot.InverseTransformPoint(targetConnect.position);
        LocalScalePositionToNormalScale(ref targetPointLocalPosition);
        return targetPointLocalPosition.magnitude;
    }

    public override void Init()
    {
        actionCurrentValue = itemRoot.localScale;
    }

    public override void SetCurrentValue(float value)
    {
        base.SetCurrentValue(value);
        itemRoot.localScale = actionCurrentValue;
        FreshConnectedItem();
    }

    [ContextMenu("CaculateUnitLength")]
    public void CaculateUnitLength()
    {
        actionCurrentValue = transform.localScale;
        // Skipped for a near-zero value to avoid dividing by zero; a value of 2 at distance 4
        // gives unitLength 2.
        if (Mathf.Abs(GetCurrentValue()) > float.Epsilon)
        {
            unitLength = GetDistance() / GetCurrentValue();
        }
    }
}
