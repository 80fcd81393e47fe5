/*
 * Shows a value against a scale on up to three bars with text labels: current, target and maximum.
 * Each value is printed with valueStringForamt and divided by fullValue to get its bar fraction,
 * so with fullValue 200 a current value of 50 fills its bar to 0.25. The one-, two- and
 * three-value Fill overloads build on each other: filling the target also refills current, and
 * filling the maximum refills both. Static overloads apply the same fullValue or Fill to a whole
 * list or array and do nothing when it is null or empty. Missing bars or texts are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropertyDisplayer : MonoBehaviour {

    public UnityEngine.UI.Text maxInfoText;
    public ProcessBar max;
    public UnityEngine.UI.Text targetInfoText;
    public ProcessBar target;
    public UnityEngine.UI.Text currentInfoText;
    public ProcessBar current;

    public float fullValue = 1;

    public string valueStringForamt = "D1";

    [SerializeField]
    string _trailStr;
    public string trailStr
    {
        get
        {
            // A "{0}" placeholder is replaced by the formatted fullValue, so "/{0}" with fullValue
            // 100 and "D1" gives "/100".
            if (_trailStr.Contains("{0}"))
            {
                return string.Format(_trailStr,ValueToStringWithFormatCheck(fullValue,valueStringForamt));
            }
            else
            {
                return _trailStr;
            }
        }
        set
        {
            _trailStr = value;
        }
    }

    public void Fill(float currentValue)
    {
        FillInfoValue(currentInfoText, currentValue,valueStringForamt);
        // The fraction is 1 when the value equals fullValue.
        Fill(current, currentValue / fullValue);
    }

    public void Fill(float currentValue, float targetValue)
    {
        Fill(currentValue);
        FillInfoValue(targetInfoText, targetValue,valueStringForamt);
        Fill(target, targetValue / fullValue);
    }

    public void Fill(float currentValue, float targetValue,float maxValue)
    {
        Fill(currentValue, targetValue);
        Fill(max, maxValue / fullValue);
        FillInfoValue(maxInfoText, maxValue, valueStringForamt);
    }

    public void FillInfoValue(UnityEngine.UI.Text text,float value,string strFormat)
    {
        if (text != null)
        {
            text.text = ValueToStringWithFormatCheck(value,strFormat);
        }
    }

    public static string ValueToStringWithFormatCheck(float value,string valueFormat)
    {
        string str = string.Empty;
        if (!string.IsNullOrEmpty(valueFormat))
        {
            // Integer formats such as "D" cannot be applied to a float, so the value is first cast
            // to int, which truncates toward zero: 3.7 with "D1" prints "3".
            if (RequireIntFormat(valueFormat))
            {
                str = ((int)value).ToString(valueFormat);
            }
            else
            {
                str = value.ToString(valueFormat);
            }
        }
        else
        {
            // A null or empty format falls back to the default float text.
            str = value.ToString();
        }
        return str;
    }

    public static bool RequireIntFormat(string valueFormat)
    {
        // Any format that contains D or d anywhere in the string is treated as an integer format.
        return valueFormat.Contains("D")|| valueFormat.Contains("d");
    }

    void Fill(ProcessBar bar, float value)
    {
        if (bar != null)
        {
            bar.Fill(value);
        }
    }

    public static void SetFullValue(List<PropertyDisplayer> displayer,float fullValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }

        // Copies the list to an array and reuses the array overload.
        SetFullValue(displayer.ToArray(), fullValue);
    }

    public static void SetFullValue(PropertyDisplayer[] displayer,float fullValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }

        for (int i = 0; i < displayer.Length; i++)
        {
            // This only sets the scale; bars are not refilled until the next Fill.
            displayer[i].fullValue = fullValue;
        }
    }

    public static void Fill(List<PropertyDisplayer> displayer, float currentValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }

        Fill(displayer.ToArray(), currentValue);
    }

    public static void Fill(PropertyDisplayer[] displayer,float currentValue)
    {
        if (displayer == null || displayer.Length==0)
        {
            return;
        }

        for (int i = 0; i < displayer.Length; i++)
        {
            displayer[i].Fill(currentValue);
        }
    }

    public static void Fill(List<PropertyDisplayer> displayer, float currentValue,float targetValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }

        Fill(displayer.ToArray(), currentValue,targetValue);
    }

    public static void Fill(PropertyDisplayer[] displayer, float currentValue, float targetValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }

        for (int i = 0; i < displayer.Length; i++)
        {
            displayer[i].Fill(currentValue,targetValue);
        }
    }

    public static void Fill(List<PropertyDisplayer> displayer, float currentValue, float targetValue,float maxValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }

        Fill(displayer.ToArray(), currentValue, targetValue,maxValue);
    }

    public static void Fill(PropertyDisplayer[] displayer, float currentValue, float targetValue, float maxValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }

        for (int i = 0; i < displayer.Length; i++)
        {
            displayer[i].Fill(currentValue, targetValue, maxValue);
        }
    }
}
