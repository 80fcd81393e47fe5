/*
 * Drives a transform's rotation, position or scale from an input axis. Each frame the smoothed
 * axis value moves toward the raw input by at most axisVlaueMoveSpeed per second. It is then
 * mapped to 0..1 over [-AxisMultiplier, AxisMultiplier], and that fraction blends startValue
 * toward endValue.
 */
using UnityEngine;

public class BalanceHander : MonoBehaviour
{
    public enum ItemType
    {
        Position,
        Rotation,
        Scale,
    }

    public ItemType balanceType = ItemType.Rotation;
    /// <summary>
    /// Axis value that maps to the end value; its negative maps to the start value.
    /// </summary>
    public float AxisMultiplier = 1;
    public float targetAxisValue;
    public float axisVlaueMoveSpeed = 2;
    public float axisValue;
    [SerializeField]
    float _percent;
    public float percent
    {
        get
        {
            // Example: with AxisMultiplier 1, axisValue 0.5 gives 0.75; values outside the range
            // clamp to 0 or 1. The getter also stores the result in the serialized field.
            _percent = Mathf.InverseLerp(-AxisMultiplier, AxisMultiplier, axisValue);
            return _percent;
        }
    }

    public string axisName = "Horizontal";
    public Transform item;
    public Vector3 startValue;
    public Vector3 endValue;
    public Vector3 targetValue;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        FreshValue();
    }

    public void FreshValue()
    {
        targetAxisValue = CnControls.CnInputManager.GetAxis(axisName);
        axisValue = Mathf.MoveTowards(axisValue, targetAxisValue, Time.deltaTime * axisVlaueMoveSpeed);
        FreshItem();
    }

    [ContextMenu("FreshItem")]
    public void FreshItem()
    {
       // targetValue is updated even when no item is assigned.
       targetValue =  Vector3.Lerp(startValue, endValue, percent);
        if (item == null)
        {
            return;
        }
        if (balanceType == ItemType.Rotation)
        {
            // The blended vector is treated as Euler angles.
            item.localRotation = Quaternion.Euler(targetValue);
        }
        else if (balanceType == ItemType.Position)
        {
            item.localPosition = targetValue;
        }
        else
        {
            // Scale is used for any type other than Rotation or Position.
            item.localScale = targetValue;
        }
    }
}
