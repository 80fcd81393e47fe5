/*
 * Slides an on-screen info bar between a show position and a hide position, and writes a formatted
 * value into its text between a fixed head and trail. Update moves the bar a step toward its
 * current target each frame using unscaled time. Toggle changes the target or snaps to it.
 * Context-menu helpers record and apply the two positions in the editor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayingInfoBar : MonoBehaviour
{
    public RectTransform tweenItemRoot;
    public Vector3 showPosotiion;
    public Vector3 hidePosition;
    public float showSpeed = 500;
    public float hideSpeed;
    public bool inShowing = false;
    public Vector3 targetPosition { get { return inShowing ? showPosotiion : hidePosition; } }
    /// <summary>
    /// A hideSpeed of zero or less falls back to showSpeed for hiding.
    /// </summary>
    public float targetSpeed { get { return inShowing || hideSpeed <= 0 ? showSpeed : hideSpeed; } }

    [Multiline] public string headStr = string.Empty;
    [Multiline] public string trailStr = string.Empty;
    public Text valueText;
    public float targetValue;
    public string valueFormat = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        FreshPosition();
    }

    public void Toggle(bool flag, bool withoutTween = false)
    {
        inShowing = flag;
        FreshPosition(withoutTween);
    }

    public void FreshPosition(bool withoutTween = false)
    {
        if (tweenItemRoot)
        {
            if (!withoutTween)
            {
                // Each frame moves at most speed × unscaled delta: at 500 and 0.02 s, that is 10
                // units. This keeps the bar moving even when game time is paused.
                tweenItemRoot.anchoredPosition3D = Vector3.MoveTowards(tweenItemRoot.anchoredPosition3D, targetPosition, targetSpeed * Time.unscaledDeltaTime);
            }
            else
            {
                tweenItemRoot.anchoredPosition3D = targetPosition;
            }
        }
    }

    /// <summary>
    /// Stores the value first, so the parameterless FreshInfo can redraw it later.
    /// </summary>
    public void FreshInfo(float value)
    {
        targetValue = value;
        FreshInfo();
    }

    [ContextMenu("FreshInfo")]
    public void FreshInfo()
    {
        FreshInfo(ValueToStringWithFormatCheck(targetValue, valueFormat));
    }

    public void FreshInfo(string valueStr)
    {
        if (valueText)
        {
            // A missing Text reference is skipped silently.
            valueText.text = headStr + valueStr + trailStr;
        }
    }

    [ContextMenu("GetShowPosition")]
    public void GetShowPosition()
    {
        if (tweenItemRoot)
        {
            showPosotiion = tweenItemRoot.anchoredPosition3D;
        }
    }

    [ContextMenu("SetToShowPosition")]
    public void SetToShowPosition()
    {
        // Outside play mode there is no per-frame Update, so the bar snaps to the show position
        // instead of sliding.
        Toggle(true, !Application.isPlaying);
    }

    [ContextMenu("GetHidePosition")]
    public void GetHidePosition()
    {
        if (tweenItemRoot)
        {
            hidePosition = tweenItemRoot.anchoredPosition3D;
        }
    }

    [ContextMenu("SetToHidePosition")]
    public void SetToHidePosition()
    {
        Toggle(false, !Application.isPlaying);
    }

    /// <summary>
    /// Returns at once for a null or empty list; otherwise it toggles each element through the
    /// array overload.
    /// </summary>
    public static void Toggle(List<PlayingInfoBar> list, bool flag, bool withoutTween = false)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }

        Toggle(list.ToArray(), flag, withoutTween);
    }

    public static void Toggle(PlayingInfoBar[] list, bool flag, bool withoutTween = false)
    {
        for (int i = 0; i < list.Length; i++)
        {
            // Null entries are skipped; a null array itself would throw.
            if (list[i] != null)
            {
                list[i].Toggle(flag, withoutTween);
            }
        }
    }

    public static string ValueToStringWithFormatCheck(float value, string valueFormat)
    {
        return TextChangeAnimation.ValueToStringWithFormatCheck(value, valueFormat);
    }
}
