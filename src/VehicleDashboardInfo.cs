/*
 * Turns raw vehicle readings into dashboard visuals. Speed and RPM become fill fractions of a
 * configurable full-scale value, plus formatted text. Water level is passed straight through as a
 * fill, and the gear index becomes a letter or a number. Each instance refreshes only the widgets
 * assigned to it and skips null text fields. The static overloads push one reading to a single
 * dashboard or to a list of them, ignoring null entries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 载具仪表显示界面的显示
/// </summary>
public class VehicleDashboardInfo : MonoBehaviour
{
    public ProcessBar speedProcessBar;
    /// <summary>显示速度值</summary>
    public Text speedText;
    /// <summary>速度值的满值，用于对于数字进度测量</summary>
    public float speedFullValue = 300;

    /// <summary>
    /// 速度格式化字符串
    /// 支持范例：D，D1，D2，F，F1，F2
    /// D:Data   Decimal   Digits　十进制数字类型    舍弃小数部分
    /// F: Floating　浮点数　四舍五入
    /// </summary>
    public string speedValueFormat = "D1";
    public string speedTrailStr = "KM/H";

    public ProcessBar rpmProcessBar;
    /// <summary>显示转速</summary>
    public Text rmpText;
    public float rpmFullValue = 8000;

    public ProcessBar waterProcessBar;

    public bool showGearIndex = false;
    public Text dirText;

    public void FreshSpeed(float speedValue)
    {
        // The bar receives speed as a fraction of speedFullValue, e.g. 150 / 300 = 0.5; speeds
        // above the full value give fractions above 1.
        ProcessBar.Fill(speedProcessBar, speedValue / speedFullValue);
        if (speedText != null)
        {
            // With the default "D1" format and trail, a speed of 123.7 is truncated to 123 and
            // shown as "123KM/H"; with "F1" it would read "123.7KM/H".
            speedText.text = ValueToStringWithFormatCheck(speedValue, speedValueFormat) + speedTrailStr;
        }
    }
    public void FreshRpm(float rpm)
    {
        ProcessBar.Fill(rpmProcessBar, rpm / rpmFullValue);
        if (rmpText != null)
        {
            // Casting truncates, so 2999.9 rpm displays as "2999".
            rmpText.text = ((int)rpm).ToString();
        }
    }
    public void FreshWaterValue(float waterFill)
    {
        ProcessBar.Fill(waterProcessBar, waterFill);
    }
    public void FreshGear(int gearIndex)
    {
        if (dirText == null)
        {
            return;
        }
        // Zero reads as neutral "N" and any negative index as reverse "R". Any positive index
        // reads as drive "D", or as the index itself when showGearIndex is set, e.g. "3".
        if (gearIndex == 0)
        {
            dirText.text = "N";
        }
        else if (gearIndex > 0)
        {
            dirText.text = showGearIndex ? gearIndex.ToString() : "D";
        }
        else
        {
            dirText.text = "R";
        }
    }
    static public string ValueToStringWithFormatCheck(float value, string valueFormat)
    {
        string str = string.Empty;
        if (!string.IsNullOrEmpty(valueFormat))
        {
            // "D" formats apply only to integer types, so the value is cast to int first, which
            // drops the fraction rather than rounding it.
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
            // A null or empty format falls back to the default float conversion.
            str = value.ToString();
        }
        return str;
    }
    static public bool RequireIntFormat(string valueFormat)
    {
        // A "D" or "d" anywhere in the string counts, not only as the first character.
        return valueFormat.Contains("D") || valueFormat.Contains("d");
    }

    static public void FreshSpeed(VehicleDashboardInfo info, float speedValue)
    {
        if (info != null)
        {
            info.FreshSpeed(speedValue);
        }
    }
    static public void FreshSpeed(List<VehicleDashboardInfo> infos, float speedValue)
    {
        // Null entries are skipped, but the list itself must not be null.
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i] != null)
            {
                infos[i].FreshSpeed(speedValue);
            }
        }
    }
    static public void FreshRpm(VehicleDashboardInfo info, float rpm)
    {
        if (info != null)
        {
            info.FreshRpm(rpm);
        }
    }
    static public void FreshRpm(List<VehicleDashboardInfo> infos, float rpm)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i] != null)
            {
                infos[i].FreshRpm(rpm);
            }
        }
    }
    static public void FreshWaterValue(VehicleDashboardInfo info, float waterFill)
    {
        if (info != null)
        {
            info.FreshWaterValue(waterFill);
        }
    }
    static public void FreshWaterValue(List<VehicleDashboardInfo> infos, float waterFill)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i] != null)
            {
                infos[i].FreshWaterValue(waterFill);
            }
        }
    }
    static public void FreshGear(VehicleDashboardInfo info, int gearIndex)
    {
        if (info != null)
        {
            info.FreshGear(gearIndex);
        }
    }
    static public void FreshGear(List<VehicleDashboardInfo> infos, int gearIndex)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i] != null)
            {
                infos[i].FreshGear(gearIndex);
            }
        }
    }
}
