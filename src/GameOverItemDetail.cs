/*
 * Shows one results row, made up of a statistic value and the coins it earned. InitType applies a
 * configuration's name, unit, ratio text and number format, and resets both shown values to zero.
 * SetTargetValue stores the final numbers, and BeginTween slides the row in and animates the
 * value, then the coins, after fixed delays. GetTweenTime reports how long that takes so the
 * caller can schedule what follows, and GetDetail finds a row by its type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using milaTor.Widget;

public class GameOverItemDetail : MonoBehaviour 
{
    public enum DetailInfoType
    {
        Distance,
        TotalOverTakes,
        TopSpeedTimes,
        OppositeDirectionTimes,
        FullHpTimes,
        RivalsDefeatedCount,
        TotalCountDownLeftTimes,
        UsedTimes,
        TotalScore,
        DistanceLeft,
        TaskResult,
        DrivingTimeLeft,
    }

    public OverMenu.DetailConfigurateInfo infoConfigurate;

    public Text itemNameText;   // item name text
    public Text itemValue;
    public TextChangeAnimation itemValueChanger;
    public Text itemUnit;
    public Text itemCoinRatio;
    public Text itemCoinValue;
    public TextChangeAnimation itemCoinValueChanger;

    /// <summary>
    /// Reads and writes the configuration object's ratio, so setting it here changes that object.
    /// </summary>
    public float itemRatio { get { return infoConfigurate.ratio; } set { infoConfigurate.ratio = value; } }

    string valueStringFormat = "f2";

    public float valueTweenDelay = 0.25f;
    public float coinValueTweenDelay = 0.5f;

    public UITween positionTween;

    float targetValue;
    float currentValue;
    public int targetCoinCount;
    public int currentCoinCount;

    public GameObject additionAdReward;

    public void InitType(OverMenu.DetailConfigurateInfo configurate)
    {
        infoConfigurate = configurate;
        if (itemNameText != null)
        {
            itemNameText.text = infoConfigurate.InfoNameStr;
        }
        if (itemUnit != null)
        {
            itemUnit.text = infoConfigurate.unitStr;
        }
        if (itemCoinRatio != null)
        {
            // Written only here, so a ratio changed after InitType is not shown.
            itemCoinRatio.text = "x " + infoConfigurate.ratio;
        }

        valueStringFormat = infoConfigurate.valueFormat;
        if (itemValueChanger != null)
        {
            itemValueChanger.valueStringFormat = valueStringFormat;
            // The unit goes into its own Text when one exists and is otherwise appended to the
            // number, so it never appears twice.
            itemValueChanger.trailStr = itemUnit != null ? string.Empty : infoConfigurate.unitStr;
        }
        
        gameObject.name = "Detail " + infoConfigurate.infoType;
        currentValue = 0;
        currentCoinCount = 0;
        SetValue(itemValue, currentValue, valueStringFormat, itemUnit != null ? string.Empty : infoConfigurate.unitStr);
        SetValue(itemCoinValue, currentCoinCount, "D1", string.Empty);
    }

    public void SetTargetValue(float value, int coinCount)
    {
        this.targetValue = value;
        this.targetCoinCount = coinCount;
    }

    public void BeginTween(float delayTime = 0)
    {
        // every detail item
        if (positionTween != null)
        {
            DOVirtual.DelayedCall(delayTime, () =>
                {
                    positionTween.Show();
                }, true);
        }

        // The value starts valueTweenDelay and the coins start coinValueTweenDelay after the
        // slide-in, which is 0.25 s and 0.5 s by default.
        DOVirtual.DelayedCall(delayTime + valueTweenDelay, () =>
        {
            // An empty format keeps the format already set on the changer. Without a changer the
            // unit is written as in InitType.
            SetValue(itemValue, itemValueChanger, targetValue, valueStringFormat, itemUnit != null ? string.Empty : infoConfigurate.unitStr);
        }, true);

        DOVirtual.DelayedCall(delayTime + coinValueTweenDelay, () =>
        {
            // The coin count gets no trailing unit.
            SetValue(itemCoinValue, itemCoinValueChanger, targetCoinCount, string.Empty, string.Empty);
        }, true);
    }

    public void AdjustAnchoredPositionY()
    {
        // Copies the row's current Y into the show start, show target and hide positions, so the
        // tween never moves the row vertically.
        Vector3 pos = positionTween.GetRectTrandform().anchoredPosition3D;
        positionTween.showStartPosition.y = pos.y;
        positionTween.showTargetPosition.y = pos.y;
        positionTween.hidePosition.y = pos.y;
    }

    /// <summary>
    /// With a changer the number is animated to the value; otherwise the text is set at once.
    /// </summary>
    void SetValue(Text text, TextChangeAnimation textChanger, float value, string valueFormat = "f2", string trail = "K")
    {
        if (textChanger != null)
        {
            if(!string.IsNullOrEmpty(valueFormat))
            {
                textChanger.valueStringFormat = valueFormat;
            }
            textChanger.ChangeNum(value);
        }
        else
        {
            SetValue(text, value, valueFormat, trail);
        }
    }

    static void SetValue(Text text, float value, string valueFormat = "f2", string trail = "K")
    {
        if (text != null)
        {
            // A null Text is ignored; otherwise the text becomes the formatted value followed by
            // trail.
            text.text = PlayingInfoBar.ValueToStringWithFormatCheck(value, valueFormat) + trail;
        }
    }

    public float GetTweenTime()
    {
        float tweenTime = 0;
        // The later end of the value changer and the coin changer, which starts
        // coinValueTweenDelay - valueTweenDelay after the value.
        if(itemValueChanger != null)
        {
            tweenTime = itemValueChanger.changeTime;
        }

        if (itemCoinValueChanger != null)
        {
            tweenTime = Mathf.Max(tweenTime, itemCoinValueChanger.changeTime + coinValueTweenDelay - valueTweenDelay);
        }

        // E.g. a value change of 1.0 s, a coin change of 1.0 s and delays of 0.25 and 0.5 give
        // max(1.0, 1.25) + 0.25 = 1.5 s; with no changers only 0.25 is returned.
        return tweenTime + valueTweenDelay;
    }

    public static void GetDetail(ref GameOverItemDetail target, List<GameOverItemDetail> detailList, DetailInfoType infoType)
    {
        // Cleared first so a miss leaves null rather than a stale row; the first row of the type
        // wins, and rows without a configuration are skipped.
        target = null;
        for (int i = 0; i < detailList.Count; i++)
        {
            if (detailList[i].infoConfigurate != null && detailList[i].infoConfigurate.infoType == infoType)
            {
                target = detailList[i];
                break;
            }
        }
    }
}
