/*
 * Drives a progress display from a value in the 0..1 range. Fill rounds the requested value to a
 * multiple of unit and stores it as the target. Each frame, Update moves the shown value toward
 * that target, and ShowProcess maps it onto whichever image fill, position, rotation, scale, color
 * and canvas group alpha are assigned, interpolating between their start and end settings.
 * currentProces starts at -1, so the first refresh jumps straight to the target. It also jumps
 * when withoutTween is set or outside play mode. The static Fill overloads pass the value to each
 * bar and skip null ones.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ProcessBar : MonoBehaviour
{
    //the unit of value in display
    [Range(0, 1)]
    [SerializeField]
    private float targetProcess;
    //the speed frome one value to another
    public float tweenMoveSpeed = 100;

    public bool withoutTween = false;
    //whether using the lerp function to tween
    public bool useLerp = false;
    //the fill unit ,like 0-0.25 - 0.5- 0.75 -1 , the value will be unit * round(value/unit)
    public float unit = 0.001f;


    public Image slotImage;

    public Transform positionIndicator;
    public Vector3 startPosition;
    public Vector3 endPosition;

    public Transform rotationIndicator;
    public Vector3 startEuler;
    public Vector3 endEuler;

    public Transform scaleIndicator;
    public Vector3 startScale;
    public Vector3 endScale;

    public Image colorIndication;
    public Color startColor;
    public Color endColor;

    public CanvasGroup canvasGroupAlphaIndication;
    public Vector2 alphaValues = new Vector2(0, 1);

    [SerializeField]
    private float currentProces = -1;

    public void Fill(float value)
    {
        if (unit <= 0)
        {
            // A zero or negative unit is reset here, which keeps the division below valid.
            unit = 0.001f;
        }
        // For example, with unit 0.25 and value 0.6, 0.6/0.25 = 2.4 rounds to 2, giving 0.5. The
        // result is not clamped here.
        targetProcess = unit * Mathf.RoundToInt(value / unit);
        FreshProcess();
    }

    public void Update()
    {
        // When tweening, this refreshes every frame even at the target. With withoutTween set, it
        // refreshes only when the value has changed.
        if (!withoutTween || currentProces != targetProcess)
        {
            FreshProcess();
        }
    }

    public void FreshProcess()
    {
        if (currentProces < 0 || withoutTween || !Application.isPlaying)
        {
            currentProces = targetProcess;
        }
        else
        {
            if (useLerp)
            {
                // Here speed times delta is used as a fraction. With the default 100 at 60 fps, t
                // is about 1.67, which Lerp clamps to 1, so the value jumps at once. Smaller
                // speeds give an ease-out. Unscaled time keeps the bar moving even when time scale
                // is 0.
                currentProces = Mathf.Lerp(currentProces, targetProcess, tweenMoveSpeed * Time.unscaledDeltaTime);
            }
            else
            {
                // The step is at most speed times delta per frame, measured in the 0..1 range, so
                // the default of 100 crosses the full range in one frame.
                currentProces = Mathf.MoveTowards(currentProces, targetProcess, tweenMoveSpeed * Time.unscaledDeltaTime);
            }
        }
        ShowProcess(currentProces);
    }

    public void ShowProcess(float value)
    {
        if (slotImage != null)
        {
            slotImage.fillAmount = value;
        }
        if (positionIndicator != null)
        {
            // Vector3.Lerp clamps value to 0..1, so out-of-range targets pin the indicators at
            // their ends. Image.fillAmount is clamped by the Image class itself.
            positionIndicator.localPosition = Vector3.Lerp(startPosition, endPosition, value);
        }
        if (rotationIndicator != null)
        {
            rotationIndicator.localEulerAngles = Vector3.Lerp(startEuler, endEuler, value);

        }
        if (scaleIndicator != null)
        {
            scaleIndicator.localScale = Vector3.Lerp(startScale, endScale, value);
        }
        if (colorIndication != null)
        {
            colorIndication.color = Color.Lerp(startColor, endColor, value);
        }
        if (canvasGroupAlphaIndication != null)
        {
            canvasGroupAlphaIndication.alpha = Mathf.Lerp(alphaValues.x, alphaValues.y, value);
        }
    }

    public static void Fill(ProcessBar item, float value)
    {
        if (item == null)
        { return; }
        item.Fill(value);
    }

    public static void Fill(ProcessBar[] list, float value)
    {
        if (list == null || list.Length == 0)
        { return; }
        for (int i = 0; i < list.Length; i++)
        {
            Fill(list[i], value);
        }
    }

    public static void Fill(List<ProcessBar> list, float value)
    {
        if (list == null || list.Count == 0)
        { return; }
        // The list is copied to an array and sent through the array overload.
        Fill(list.ToArray(), value);
    }

}
