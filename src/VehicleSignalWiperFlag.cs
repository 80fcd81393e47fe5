/*
 * Animates a wiper blade by rotating itemRoot between the hideValue and showValue Euler angles
 * every frame. wiperTimeLeft counts down one sweep of wiperDuration seconds. While the wiper is
 * on, each finished sweep restarts; once it is turned off, the current sweep finishes and the
 * blade rests at the hide angle.
 */
using UnityEngine;

public class VehicleSignalWiperFlag : MonoBehaviour
{
    bool isInited = false;
    bool isOn = false;

    [SerializeField]
    float wiperTimeLeft = 0;
    public float wiperDuration = 1;
    public Transform itemRoot;

    void Reset()
    {
        // Unity calls Reset when the component is added or reset in the editor, so the rotated
        // root defaults to this object.
        itemRoot = gameObject.transform;
    }
    void Update()
    {
        if (itemRoot == null)
        {
            return;
        }
        if (isOn || wiperTimeLeft > 0)
        {
            wiperTimeLeft -= Time.deltaTime;
            if (wiperTimeLeft <= 0)
            {
                if (isOn)
                {
                    wiperTimeLeft = wiperDuration;
                }
                else
                {
                    wiperTimeLeft = 0;
                }
            }
        }
        FreshWiper();
    }
    float _valuePercent = 0;
    public float valuePercent
    {
        get
        {
            // The fraction rises from 0 to 1 and back as the timer crosses half the duration: with
            // a duration of 1 and 0.75 s left, |0.25 / 0.5| = 0.5, so it is 0.5.
            _valuePercent = 1 - Mathf.Clamp01(Mathf.Abs((wiperTimeLeft - wiperDuration / 2) / (wiperDuration / 2)));
            return _valuePercent;
        }
    }
    public Vector3 hideValue;
    public Vector3 showValue;
    [ContextMenu("FreshWiper")]
    private void FreshWiper()
    {
        itemRoot.localRotation = Quaternion.Euler(Vector3.Lerp(hideValue, showValue, valuePercent));
    }
    public void Init()
    {
        if (isInited)
        {
            return;
        }
        // Starting at zero puts the blade at the hide angle, and it stays there until the wiper is
        // turned on.
        wiperTimeLeft = 0;
        isInited = true;
        isOn = false;
    }
    public void ToggleWiper(bool flag)
    {
        isOn = flag;
    }
}
