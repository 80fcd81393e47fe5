/*
 * Adapts the generic carousel to game modes. The selector is the object itself, the first page is
 * the user's saved mode, and after each Init every item gets analytics labels built from its
 * index. OnNext stores the chosen mode and opens level or environment selection. UnlockSuccess
 * records mission progress.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;
using GameDataEditor;
using ExtensityMethodLibrary;

public class ModesSelect : ModeOrEnvironmentSelect<ModesSelectItem, GDEGameModeData, ModesSelectItemLaneButton, ModesSelect>
{
    public GDEGameModeDataKeys currentGameMode
    {
        get
        {
            // The house-ad page maps to None, so InLevelModes is false there.
            if (inHouseAdPage) // ad
                return GDEGameModeDataKeys.None;
            return currentPageItem.gameMode;
        }
    }

    public override int initPageIndex
    {
        get
        {
            // The index of the user's saved mode record in datas becomes the first page.
            return datas.GetElementIndex(Main.Sington().GetUserData().nowMode);
        }
    }

    public override ModesSelect selector
    {
        get
        {
            return this;
        }
    }

    public bool InLevelModes
    {
        get
        {
            return currentGameMode == GDEGameModeDataKeys.NormalMode || currentGameMode == GDEGameModeDataKeys.TrackMode;
        }
    }

    public void ShowHighScore()
    {
        if (currentPageItem != null)
            currentPageItem.ShowHighScore();
    }

    public override void Init()
    {
        base.Init();

        for (int i = 0; i < itemList.Count; ++i)
        {
            // Labels follow list position, so the third item gets "Mode Index 2 OneWay" and "Mode
            // Index 2 TwoWay".
            itemList[i].itemAnalyticsKeyWord = "Mode Index " + i + " Item";
            itemList[i].optionOneAnalyticsKeyWord = "Mode Index " + i + " OneWay";
            itemList[i].optionTwoAnalyticsKeyWord = "Mode Index " + i + " TwoWay";
        }
    }

    public void OnNext()
    {
        if (inHouseAdPage) // ad
            return;
        // nowPage indexes datas in the same order that items were created from it.
        GDEGameModeData data = datas[selectTypeRotation.nowPage];
        DataConfigure.Singleton().SetGameMode(data);
        if (DataConfigure.Singleton().InLevelMode)
            DataConfigure.Singleton().PushLevelSelectWidget();
        else
            DataConfigure.Singleton().PushEnvironmentSelectWidget();
    }

    public override void UnlockSuccess(ModesSelectItem item)
    {
        base.UnlockSuccess(item);
        // mission
        MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.ModeUnlock, datas.GetElementIndex(item.data));
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalModeUnlock, 1);
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.LifeAchievement, 1);
        MissionSystem.SaveAndCheckNewAchivenemt();
    }
}
