/*
 * Drives one vehicle signal by switching two sets of GameObjects: flagItems are active while the
 * signal shows, and hideItems while it does not. Init runs once, lazily from ToggleSignal, and
 * starts the signal off. When flashingFlag is set, turning the signal on starts a repeating timer
 * that alternates the two sets until the signal is turned off.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehicleSignalFlag : MonoBehaviour
{
    public enum SignalType
    {
        BrakeLight,
        WarningIndicator,
        TurnLeftIndicator,
        TurnRightIndicator,
        ReverseLight,
        /// <summary>
        /// 大灯，需要区分大灯开的种类：远光、近光、关闭
        /// </summary>
        HeadLight,
        /// <summary>
        /// 大灯远光
        /// </summary>
        HeadLightHighBeam,
        /// <summary>
        /// 大灯近光
        /// </summary>
        HeadLightLowBeam,
        /// <summary>
        /// 雨刷器
        /// </summary>
        Wiper,
        TurnLeftAndWarningIndicator,
        TurnRightAndWarningIndicator,
        /// <summary>
        /// 大灯关闭
        /// </summary>
        HeadLightOff,
    }
    bool isInited = false;
    bool isOn = false;

    public bool flashingFlag = false;
    public float flashInterval = 0.5f;
    private bool nowInFlashShow = true;

    public SignalType signalType;
    public List<GameObject> flagItems = new List<GameObject>();
    public List<GameObject> hideItems = new List<GameObject>();

    /// <summary>
    /// Must match the name of ToggleSignalFlashState exactly, since InvokeRepeating and
    /// CancelInvoke look the method up by this string.
    /// </summary>
    string InvokingMethodName = "ToggleSignalFlashState";
    [ContextMenu("CheckItems")]
    public void CheckItems()
    {
        // Editor helper: when no items are assigned, the component's own GameObject becomes the
        // item it switches.
        if (flagItems.Count == 0)
        {
            flagItems.Add(gameObject);
        }
    }
    public void Init()
    {
        if (isInited)
        {
            return;
        }
        isInited = true;
        isOn = false;
        ToggleObject(flagItems, isOn);
        ToggleObject(hideItems, !isOn);
    }
    public void ToggleSignal(bool flag)
    {
        Init();
        if (!flashingFlag)
        {
            ToggleObject(flagItems, flag);
            ToggleObject(hideItems, !flag);
        }
        else
        {
            // In flashing mode only a change of state acts, so repeated calls with true neither
            // stack extra repeating invokes nor restart the blink.
            if (flag != isOn)
            {
                if (flag)
                {
                    nowInFlashShow = true;
                    ToggleObject(flagItems, nowInFlashShow);
                    ToggleObject(hideItems, !nowInFlashShow);
                    // The first flip comes after one interval; with 0.5 the items show for 0.5 s,
                    // hide for 0.5 s, and so on.
                    InvokeRepeating(InvokingMethodName, flashInterval, flashInterval);
                }
                else
                {
                    ToggleObject(flagItems, false);
                    ToggleObject(hideItems, true);
                    CancelInvoke(InvokingMethodName);
                }
            }
        }
        isOn = flag;
    }
    void ToggleSignalFlashState()
    {
        nowInFlashShow = !nowInFlashShow;
        ToggleObject(flagItems, nowInFlashShow);
        ToggleObject(hideItems, !nowInFlashShow);
    }
    static public void ToggleObject(bool flag, params GameObject[] array)
    {
        ToggleObject(array, flag);
    }
    static public void ToggleObject(GameObject[] array, bool flag)
    {
        if (array == null)
        {
            return;
        }
        for (int i = 0; i < array.Length; i++)
        {
            ToggleObject(array[i], flag);
        }
    }
    static public void ToggleObject(List<GameObject> list, bool flag)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            ToggleObject(list[i], flag);
        }
    }
    static public void ToggleObject(GameObject obj, bool flag)
    {
        // SetActive is called only when the active state actually differs.
        if (obj != null && obj.activeSelf != flag)
        {
            obj.SetActive(flag);
        }
    }
}
