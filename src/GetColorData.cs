/*
 * Inspector context-menu action that writes the current colour's RGB, scaled to 0-255, and a fixed
 * 255 into a text field.
 */
using UnityEngine;

public class GetColorData : MonoBehaviour
{
    public Color nowColor;
    public string colordata;

    [ContextMenu("获取颜色")]
    public void GetColor()
    {
        colordata = "'";
        // Scaling truncates, so r = 0.5 gives (int)127.5 = 127.
        colordata += ((int)(nowColor.r * 255)) + ",";
        colordata += ((int)(nowColor.g * 255)) + ",";
        colordata += ((int)(nowColor.b * 255)) + ",";
        colordata += "255";
    }
}
