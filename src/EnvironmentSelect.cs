/*
 * Picks the racing scene from a paged list of environment items. The first page is the user's
 * current scene, and Next stores the current page's scene and loads the race. A successful unlock
 * updates the scene achievements.
 */
using UnityEngine;
using GameDataEditor;

public class EnvironmentSelect : ModeOrEnvironmentSelect<
                                            EnvironmentItem,
                                            GDESceneData,
                                            EnvironmentItemTimeButtons,
                                            EnvironmentSelect>
{
    public override int initPageIndex
    {
        get
        {
            // Index of the user's current scene within datas.
            return datas.GetElementIndex(Main.Sington().GetUserData().nowScene);
        }
    }

    public override EnvironmentSelect selector
    {
        get { return this; }
    }

    public override void Init()
    {
        base.Init();

        for(int i=0; i<itemList.Count; ++i)
        {
            // Keywords use the list position, e.g. item 2 gets "Map Index 2 DayTime" and "Map
            // Index 2 NightTime".
            itemList[i].itemAnalyticsKeyWord = "Map Index " + i + " Item";
            itemList[i].optionOneAnalyticsKeyWord = "Map Index " + i + " DayTime";
            itemList[i].optionTwoAnalyticsKeyWord = "Map Index " + i + " NightTime";
        }
    }

    public void OnNext()
    {
        if(inHouseAdPage)
        {
            return;
        }
        // The current page number is used directly as an index into datas.
        GDESceneData scene = datas[selectTypeRotation.nowPage];
        Main.Sington().GetUserData().nowScene = scene;
        DataConfigure.Singleton().LoadRacingScene();
    }

    public override void UnlockSuccess(EnvironmentItem item)
    {
        base.UnlockSuccess(item);
        // Records the unlocked scene's index in datas and raises both totals by one, then saves
        // and checks once after all three updates.
        MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.SceneUnlock, datas.GetElementIndex(item.data), false, false);
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalSceneUnlock, 1, false, false);
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.LifeAchievement, 1, false, false);
        MissionSystem.SaveAndCheckNewAchivenemt();
    }
}
