/*
 * Shows one row of the achievement list. FillInfo copies a record's name, description, award and
 * condition text into the row and sets its tweens to one of three states: locked, claimable or
 * already claimed. Each text falls back to the record's mission type when the record's own text is
 * empty. OnClaim passes the row to its Achievement panel, which pays the reward and calls
 * SetHasGet.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using System.Collections.Generic;
using milaTor.Widget;

public class AchievementItem : PropertyAccessor
{
    /// <summary>
    /// Placeholder tokens in the condition text; they are replaced with the formatted current and
    /// target values.
    /// </summary>
    public string CurrentValueMark = "CurrentValue";
    public string TargetValueMark = "TargetValue";

    public Achievement achievement;
    public GDEAchievementData data;

    /// <summary>
    /// 1-based position set by Achievement.SetRankId; it also prefixes the object name.
    /// </summary>
    int rankId;
    public Text rankIdText;
    public Text nameText;
    public Text descriptionText;
    public Text awardCoinsText;
    public float tweenDuration;
    public Text conditionDescriptionText;

    /// <summary>
    /// Played when the list scrolls to this row.
    /// </summary>
    public List<UITween> scrollTargetUitweenList = new List<UITween>();
    /// <summary>
    /// Objects whose UITween components GetUITweens collects.
    /// </summary>
    public List<GameObject> uitweenObjectList = new List<GameObject>();

    [ContextMenu("GetUITweens")]
    public void GetUITweens()
    {
        // Null entries are skipped and tweens already in uitweenList are not added twice, so
        // running this again adds only new ones.
        for (int i = 0; i < uitweenObjectList.Count; i++)
        {
            if(uitweenObjectList[i] == null)
            {
                continue;
            }
            UITween[] tweens = uitweenObjectList[i].GetComponents<UITween>();
            for (int j = 0; j < tweens.Length; j++)
            {
                if (!uitweenList.Contains(tweens[j]))
                {
                    uitweenList.Add(tweens[j]);
                }
            }
        }
    }

    public void InitRankId(int rank)
    {
        rankId = rank;
        if (rankIdText != null)
        {
            rankIdText.text = rankId.ToString();
        }
    }

    /// <summary>
    /// These tweens show the row's state: hidden when locked, shown when claimable, played when
    /// claimed.
    /// </summary>
    public List<UITween> uitweenList = new List<UITween>();
    public void FillInfo(GDEAchievementData _data)
    {
        data = _data;
        if (nameText != null)
        {
            nameText.text = GetShowName(data);
        }
        if (descriptionText != null)
        {
            descriptionText.text = GetDescription(data);
        }
        if (awardCoinsText != null)
        {
            awardCoinsText.text = data.award.ToString();
        }
        FillConditionInfo();
        // Locked records show the remaining state; unlocked ones show claimed if isreward is set,
        // otherwise claimable.
        if (data.isunlock)
        {
            if (data.isreward)
            {
                SetHasGet();
            }
            else
            {
                SetNewAchievement();
            }
        }
        else
        {
            SetRemain();
        }
        // Renames the object as "rank:typeKey --> target" so rows can be told apart in the
        // hierarchy.
        name = rankId + ":" + data.missionType.Key + " --> " + data.value;
    }

    void FillConditionInfo()
    {
        string conditionStr = GetCondition(data);
        // Each token is replaced with its value formatted by the mission type's format, followed
        // by the type's unit.
        if (conditionStr.Contains(CurrentValueMark))
        {
            conditionStr = conditionStr.Replace(CurrentValueMark, ValueString(data.currentValue));
        }
        if (conditionStr.Contains(TargetValueMark))
        {
            conditionStr = conditionStr.Replace(TargetValueMark, ValueString(data.value));
        }
        if (conditionDescriptionText != null)
        {
            conditionDescriptionText.text = conditionStr;
        }
    }

    public void SetHasGet(bool withoutTween = false)
    {
        if (withoutTween)
        {
            UITween.SetTweenTarget(uitweenList);
        }
        else
        {
            UITween.ShowTween(uitweenList, true);
        }
    }

    public void SetRemain()
    {
        UITween.SetTweenHide(uitweenList);
    }
    public void SetNewAchievement()
    {
        UITween.SetTweenShow(uitweenList);
    }

    public void ShowScrollTargetItemTween()
    {
        UITween.ShowTween(scrollTargetUitweenList, true);
    }

    public void OnClaim()
    {
        achievement.ClaimAchievement(this);
    }

    public string GetShowName(GDEAchievementData data)
    {
        return string.IsNullOrEmpty(data.showName) ? data.missionType.missionTypeName : data.showName;
    }

    public string GetCondition(GDEAchievementData data)
    {
        return string.IsNullOrEmpty(data.conditionDescription) ? data.missionType.conditionDescription : data.conditionDescription;
    }

    public string GetDescription(GDEAchievementData data)
    {
        return string.IsNullOrEmpty(data.description) ? data.missionType.description : data.description;
    }

    /// <summary>
    /// Uses this row's data for the format and unit, so it depends on FillInfo having set data.
    /// </summary>
    public string ValueString(float value)
    {
        return ValueString(value, data.missionType.valueFormat, data.missionType.valueUnit);
    }

    public string ValueString(float value, string format, string unitStr)
    {
        // The unit string is appended after the formatted number.
        return TextChangeAnimation.ValueToStringWithFormatCheck(value, format) + unitStr;
    }
}
