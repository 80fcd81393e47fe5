/*
 * Builds a scrolling list of achievement rows, fills them from the mission system and pays coin
 * rewards for one row or for all claimable rows at once. Awake runs Init, which creates the rows,
 * makes the content at least as tall as the visible area and works out the scroll limits.
 * FreshInfo fills each row and, when auto-jump is on, schedules a scrollbar tween to the first
 * claimable row. When that tween completes, the row is highlighted and, if autoClaim is set,
 * claimed; the claim schedules the next jump, so rows can be claimed one after another until none
 * is claimable. Claims post "FreshAchievementButton", which this panel also observes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using milaTor.Widget;
using DG.Tweening;
using GameDataEditor;

public class Achievement : WidgetConflictTopBar
{
    public GameObject claimAllButton;
    public RewardResponses rewardRespones;
    public RewardResponses totalRewardRespones;
    /// <summary>
    /// When set, every finished jump claims the row it landed on; with auto-jump on, this repeats
    /// until no claimable row is left.
    /// </summary>
    public bool autoClaim;
    public bool autoJumpToNewAchievemnt = true;
    /// <summary>
    /// Seconds before the first auto-jump after FreshInfo (later refreshes wait 0.5 s); it is also
    /// part of the wait before the jump that follows a claim.
    /// </summary>
    public float autoJumpToNewAchievemntDelay = 2;
    public Scrollbar scrollbar;
    public RectTransform showArea;
    public float tweenScrollDuration = 0.5f;
    /// <summary>
    /// Height of one row; adding itemParent.spacing gives the row pitch used to size the content
    /// and to compute scroll targets.
    /// </summary>
    public float itemElementHeight = 42;
    public Ease tweenScrollEase = Ease.OutBounce;
    public VerticalLayoutGroup itemParent;
    /// <summary>
    /// With maxContentPosition, the scroll range in content units set by
    /// CaculateContentPositionLimit.
    /// </summary>
    public float minContentPosition;
    /// <summary>
    /// GetJumpScrollBarValue divides by this, so CaculateContentPositionLimit keeps it at 1 or
    /// more.
    /// </summary>
    public float maxContentPosition;
    public AchievementItem itemPrefab;
    public List<AchievementItem> itemList = new List<AchievementItem>();
    /// <summary>
    /// When set, there is one row per achievement mission with a positive MissionCount, showing
    /// that mission's TargetShowMission; otherwise there is one row per entry in allAchievements.
    /// </summary>
    public bool showGroup;
    /// <summary>
    /// Index i matches row i when showGroup is set.
    /// </summary>
    public List<AchievementMission> targetAchivementMissions = new List<AchievementMission>();
    /// <summary>
    /// the last showed new achievement item
    /// </summary>
    public AchievementItem targetShowAchievementItem;
    /// <summary>
    /// Stays false until the first FreshInfo auto-jump, so only that first jump uses the longer
    /// delay.
    /// </summary>
    bool inited;
    protected override void Awake()
    {
        base.Awake();
        Init();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshAchievementButton");
    }

    [ContextMenu("SetRankId")]
    public void SetRankId()
    {
        // Ranks are 1-based and follow the order of itemList.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].InitRankId(i + 1);
        }
    }

    public void Init()
    {
        // The mission filter is rebuilt on every Init, even when the rows already exist.
        targetAchivementMissions.Clear();
        for (int i = 0; i < MissionSystem.Singleton().achievementMissionList.Count; i++)
        {
            if(MissionSystem.Singleton().achievementMissionList[i].MissionCount > 0)
            {
                targetAchivementMissions.Add(MissionSystem.Singleton().achievementMissionList[i]);
            }
        }
        // Rows and layout are built only once; later Init calls keep the existing rows.
        if (itemList.Count == 0)
        {
            int ItemCount = showGroup ? targetAchivementMissions.Count :  MissionSystem.Singleton().allAchievements.Count;
            for (int i = 0; i < ItemCount; i++)
            {
                AchievementItem item = Instantiate(itemPrefab);
                // SetParent keeps world placement by default, so the local pose is copied from the
                // template after reparenting.
                item.transform.SetParent(itemParent.transform);
                item.transform.localPosition = itemPrefab.transform.localPosition;
                item.transform.localRotation = itemPrefab.transform.localRotation;
                item.transform.localScale = itemPrefab.transform.localScale;
                itemList.Add(item);
            }
            // Example: 10 rows of height 42 with spacing 8 give 500; with a 600-tall showArea the
            // content becomes 600.
            float itemParentHeight = (itemElementHeight + itemParent.spacing) * ItemCount;
            if (itemParentHeight < showArea.rect.size.y)
            {
                itemParentHeight = showArea.rect.size.y;
            }
            itemParent.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, itemParentHeight);
            CaculateContentPositionLimit();
            SetRankId();
        }
        // The template is hidden only after cloning, so clones keep the active state the template
        // had before this line.
        itemPrefab.gameObject.SetActive(false);
    }

    [ContextMenu("CaculateContentPositionLimit")]
    public void CaculateContentPositionLimit()
    {
        float itemParentHeight = (itemElementHeight + itemParent.spacing) * itemList.Count;
        minContentPosition = 0;
        // Example: content 500 and area 300 give a maximum of 200; if the content fits inside the
        // area, the difference is zero or less and is clamped up to 1.
        maxContentPosition = Mathf.Clamp(itemParentHeight - showArea.rect.size.y, 1, itemParentHeight);
    }

    [ContextMenu("FreshInfo")]
    public void FreshInfo()
    {
        FreshAchievementButton();
        for (int i = 0; i < itemList.Count; i++)
        {
            // Row i is paired with the mission or achievement at the same index.
            GDEAchievementData data = showGroup ? targetAchivementMissions[i].TargetShowMission() : MissionSystem.Singleton().allAchievements[i];
            itemList[i].FillInfo(data);
        }
        if (autoJumpToNewAchievemnt)
        {
            float delay = 0.5f;
            if (!inited)
            {
                delay = autoJumpToNewAchievemntDelay;
            }
            inited = true;
            DOVirtual.DelayedCall(delay, () =>
            {
                JumpToNewAchievement();

            });
        }
    }

    public void FreshAchievementButton()
    {
        UnlockTypePanel.ToggleOjectActive(claimAllButton, MissionSystem.GetNewRecordCount() > 0);
    }

    /// <summary>
    /// the current item claim
    /// </summary>
    void ClaimAchievement()
    {
        // Only a row that is still claimable is claimed; otherwise the search moves on to the next
        // claimable row.
        if (targetShowAchievementItem != null && IsNewAchievement(targetShowAchievementItem))
        {
            ClaimAchievement(targetShowAchievementItem);
        }
        else
        {
            JumpToNewAchievement();
        }
    }
    public void ClaimAchievement(AchievementItem item)
    {
        // The isreward check stops the reward being paid twice; a repeated call still refills the
        // row and schedules a jump.
        if (!item.data.isreward)
        {
            //Reward animation
            rewardRespones.cashAnim.transform.position = item.awardCoinsText.transform.position;
            rewardRespones.CoinReward(item.data.award);
            item.data.isreward = true;
            item.SetHasGet();
        }
        if (showGroup)
        {
            // The index is captured now so that, after the claimed tween (tweenDuration + 0.5 s),
            // the row is refilled with its mission's next shown achievement.
            int itemIndex = itemList.IndexOf(item);
            DOVirtual.DelayedCall(item.tweenDuration + 0.5f, () =>
            {
                item.FillInfo(targetAchivementMissions[itemIndex].TargetShowMission());

            });

        }

        if (autoJumpToNewAchievemnt && gameObject.activeSelf)
        {
            // Waits for the claim tween and the auto-jump delay before seeking the next claimable
            // row.
            DOVirtual.DelayedCall(autoJumpToNewAchievemntDelay + item.tweenDuration + 0.5f, () =>
            {
                JumpToNewAchievement();

            });
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAchievementButton");
    }

    public void ClaimAllAchievement()
    {
        // Adds up the awards of all claimable records into one coin reward and marks each record
        // as rewarded; FreshInfo then redraws the rows from the data.
        int award = 0;
        List<GDEAchievementData> newRecords = MissionSystem.GetNewRecords();
        for (int i = 0; i < newRecords.Count; i++)
        {
            award += newRecords[i].award;
            newRecords[i].isreward = true;
        }
        RewardResponses.CoinReward(totalRewardRespones, award);
        FreshInfo();
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAchievementButton");
    }

    public void JumpToNewAchievement()
    {
        // An inactive panel does not scroll.
        if (gameObject.activeSelf)
        {
            int itemIndex = GetNewAchivenemtItemIndex();
            JumpToNewAchievement(itemIndex);
        }
    }

    public void JumpToNewAchievement(int itemIndex)
    {
        // -1 means no row is claimable, so the view stays where it is.
        if (itemIndex != -1)
        {
            itemIndex = Mathf.Clamp(itemIndex, 0, itemList.Count - 1);
            targetShowAchievementItem = itemList[itemIndex];
            // SetUpdate(true) runs the tween on unscaled time, so it still moves while
            // Time.timeScale is 0.
            DOTween.To(() => scrollbar.value, x => scrollbar.value = x, GetJumpScrollBarValue(itemIndex), tweenScrollDuration)
                                   .SetEase(tweenScrollEase)
                                   .OnComplete(EndJumpToNewAchievement)
                                   .SetUpdate(true);
        }
    }

    public float GetJumpScrollBarValue(int itemIndex)
    {
        // Places the centre of the row at the middle of the area. Example: pitch 50, index 3, area
        // 300 gives 50 × 3.5 − 150 = 25; with limits [0, 200] it returns 1 − 25/200 = 0.875. Row 0
        // maps toward 1 and the last row toward 0.
        float result = (itemElementHeight + itemParent.spacing) * (itemIndex + 0.5f) - showArea.rect.size.y / 2;
        result = Mathf.Clamp(result, minContentPosition, maxContentPosition);

        return 1f - (result / maxContentPosition);
    }

    public void EndJumpToNewAchievement()
    {
        // targetShowAchievementItem is set in JumpToNewAchievement(int) before the tween starts.
        targetShowAchievementItem.ShowScrollTargetItemTween();
        if (autoClaim)
        {
            ClaimAchievement();
        }
    }

    public int GetNewAchivenemtItemIndex()
    {
        // Returns the first claimable row in list order.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (IsNewAchievement(itemList[i]))
            {
                return i;
            }
        }
        return -1;
    }

    public bool IsNewAchievement(AchievementItem item)
    {
        return IsNewAchievement(item.data);
    }

    bool IsNewAchievement(GDEAchievementData data)
    {
        return MissionTypeMissionArrays<GDEAchievementData>.IsNewRecord(data);
    }
}
