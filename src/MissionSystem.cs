/*
 * A single MissionSystem instance is created on first use and kept alive across scene loads. It
 * loads every mission type and achievement record from the game data and builds one
 * AchievementMission array per type, ordered by showOrder. Its static methods find the array for a
 * type key and forward set, adjust and read calls to the MissionTypeMissionArrays helpers. When
 * saveFlag is set, it stores every array's values and posts a "FreshAchievementButton"
 * notification so listeners can refresh.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public class MissionSystem : MonoBehaviour
{
    /// <summary>
    /// Assigned either by Awake or by Singleton, whichever runs first; Singleton only builds a new
    /// object while this is null.
    /// </summary>
    private static MissionSystem _missionSystem;
    public List<GDEMissionTypeData> missionTypes = new List<GDEMissionTypeData>();
    public List<GDEAchievementData> allAchievements = new List<GDEAchievementData>();
    public List<AchievementMission> achievementMissionList = new List<AchievementMission>();

    public static MissionSystem Singleton()
    {
        if (_missionSystem == null)
        {
            // AddComponent runs Awake right away, so _missionSystem is already assigned before
            // InitMissionList fills the lists.
            _missionSystem = new GameObject(typeof(MissionSystem).ToString()).AddComponent<MissionSystem>();
            _missionSystem.InitMissionList();
            DontDestroyOnLoad(_missionSystem.gameObject);
        }
        return _missionSystem;
    }

    public static void SetAchievementValue(GDEMissionTypeDataKeys missionType,float value,bool ignorePreValue = false,bool saveFlag = false)
    {
        // For special-target types the value goes to SetSpecialMissionValue, which ignores
        // ignorePreValue and saveFlag; the full save below still runs when saveFlag is true.
        MissionTypeMissionArrays<GDEAchievementData>.SetArrayValue(Singleton().achievementMissionList, missionType, value, ignorePreValue, saveFlag);
        if (saveFlag)
        {
            SaveAndCheckNewAchivenemt();
        }
    }

    public static void AdjustAchievementValue(GDEMissionTypeDataKeys missionType, float valueOffset, bool ignorePreValue = false, bool saveFlag = false)
    {
        MissionTypeMissionArrays<GDEAchievementData>.AdjustArrayCounterValue(Singleton().achievementMissionList, missionType, valueOffset, ignorePreValue, saveFlag);
        if (saveFlag)
        {
            SaveAndCheckNewAchivenemt();
        }
    }

    public static float GetAchievementValue(GDEMissionTypeDataKeys missionType)
    {
        return MissionTypeMissionArrays<GDEAchievementData>.GetArrayCounterValue(Singleton().achievementMissionList, missionType);
    }

    public static AchievementMission GetAchievementMission(GDEMissionTypeDataKeys missionType)
    {
        return MissionTypeMissionArrays<GDEAchievementData>.GetMissionArray(Singleton().achievementMissionList, missionType);
    }

    public static void SaveAndCheckNewAchivenemt()
    {
        // Every array is written, not only the one that changed, and the notification follows so
        // listeners read stored values.
        Singleton().SaveMissionListData();
        NotificationCenter.DefaultCenter.PostNotification(Singleton(), "FreshAchievementButton");
    }

    public static int GetNewRecordCount()
    {
        int recordCount = 0;
        for (int i = 0; i < Singleton().achievementMissionList.Count; i++)
        {
            // A new record is a mission that is unlocked but not yet rewarded; the counts of all
            // arrays are summed.
            recordCount += Singleton().achievementMissionList[i].GetNewRecordCount();
        }
        return recordCount;
    }

    public static List<GDEAchievementData> GetNewRecords()
    {
        List<GDEAchievementData> newRecord = new List<GDEAchievementData>();
        for (int i = 0; i < Singleton().achievementMissionList.Count; i++)
        {
            // The shared list is appended to in place, array by array, in showOrder order.
            Singleton().achievementMissionList[i].AddNewRecordToList(ref newRecord);
        }
        return newRecord;
    }

    [ContextMenu("SaveMissionListData")]
    public void SaveMissionListData()
    {
        for (int i = 0; i < achievementMissionList.Count; i++)
        {
            // Values are stored first, then Init is called on the array.
            achievementMissionList[i].SaveValues();
            achievementMissionList[i].Init();
        }
    }

    public void InitMissionList()
    {
        missionTypes = GDEDataExtensions.GetDataList<GDEMissionTypeData>();
        allAchievements = GDEDataExtensions.GetDataList<GDEAchievementData>();
        // Ascending by showOrder; with values 3 and 1 the comparer returns 2, so the type with
        // order 1 comes first.
        missionTypes.Sort((GDEMissionTypeData a, GDEMissionTypeData b) => a.showOrder - b.showOrder);
        for (int i = 0; i < missionTypes.Count; i++)
        {
            // Index i of achievementMissionList must match index i of missionTypes, because
            // InitAndSortMissionArray places each record by its type's index in missionTypes.
            achievementMissionList.Add(new AchievementMission(missionTypes[i]));
        }
        MissionTypeMissionArrays<GDEAchievementData>.InitAndSortMissionArray(ref achievementMissionList, allAchievements, missionTypes);
    }

    private void Awake()
    {
        _missionSystem = this;
    }

    private void Start()
    {
    }
}
