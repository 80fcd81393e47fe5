/*
 * Groups the mission records of one mission type and tracks that type's progress, either as a
 * running counterValue or, for special-target types, as a list of distinct reached values. Updates
 * are merged, so forward counters keep the highest value and other counters keep the lowest
 * positive one. Saving writes the value into every record's currentValue and re-evaluates
 * isunlock. A type with no records stores it in PlayerPrefs or GDEDataManager under a key built
 * from its name. Static helpers place loaded records into per-type arrays, sort them, and find an
 * array by type key before setting, adjusting or reading its value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ExtensityMethodLibrary;
using GameDataEditor;
using UnityEngine;

public class MissionTypeMissionArrays<T> where T: IGDEData, IGDEPropertyIsunlock ,IGDEPropertyIsreward ,IGDEPropertyValue ,IGDEPropertyMissionType ,IGDEPropertyCurrentValue
{
    /// <summary>
    /// Debug label rebuilt by SetNameInfo after most list or counter changes; nothing in this class
    /// reads it.
    /// </summary>
    public string missionTypeName = string.Empty;
    public GDEMissionTypeDataKeys missionType;
    public GDEMissionTypeData missionTypeData;
    [SerializeField]
    public List<T> missionList = new List<T>();
    [SerializeField]
    private float counterValue;

    /// <summary>
    /// Distinct values reached by a special-target type, stored as one float list under
    /// MissionPrefsKey.
    /// </summary>
    private List<float> specialTargetValueList = new List<float>();

    public MissionTypeMissionArrays(string targetMissionTypeString)
    {
        missionType = GetMissionType(targetMissionTypeString);
        missionTypeData = GetMissionType(missionType);
        // Each constructor resolves both the enum key and the type data; SetNameInfo then reads
        // the stored value, which comes from PlayerPrefs while the list is still empty.
        SetNameInfo();
    }

    public MissionTypeMissionArrays(GDEMissionTypeDataKeys typeDataKey)
    {
        missionType = typeDataKey;
        missionTypeData = GetMissionType(missionType);
        SetNameInfo();
    }

    public MissionTypeMissionArrays(GDEMissionTypeData targetMissionTypeData)
    {
        missionTypeData = targetMissionTypeData;
        missionType = GetMissionType(missionTypeData);
        SetNameInfo();
    }

    public virtual void Init()
    { }

    public virtual void InitListValue()
    {
        if (missionTypeData.isSpecialTargetValue)
        {
            //Set Special Target List
            specialTargetValueList = GDEDataManager.GetFloatList(MissionPrefsKey(), specialTargetValueList);
        }
        else
        {
            // Seeds the counter from the best currentValue among the records, or from PlayerPrefs
            // when there are none, so later merges start from saved progress.
            counterValue = GetMissionDataValue();
        }
    }

    public T this[int index]
    {
        get { return missionList[index]; }
        set { missionList[index] = value; }
    }

    /// <summary>
    /// Returns the first record not yet rewarded, or the last record when all are rewarded; with
    /// rewards [true, true, false] it returns index 2, and with an empty list it returns
    /// default(T).
    /// </summary>
    public T TargetShowMission()
    {
        for (int i = 0; i < missionList.Count; i++)
        {
            if (!missionList[i].isreward || ((i == missionList.Count - 1)))
            {
                return missionList[i];
            }
        }
        return default(T);
    }

    public void Add(T item)
    {
        missionList.Add(item);
        SetNameInfo();
    }

    public void AddRange(List<T> collection)
    {
        missionList.AddRange(collection);
        SetNameInfo();
    }

    public void RemoveAt(int index)
    {
        missionList.RemoveAt(index);
        SetNameInfo();
    }

    public void Remove(T item)
    {
        missionList.Remove(item);
        SetNameInfo();
    }

    public int IndexOf(T item)
    {
        return missionList.IndexOf(item);
    }

    public void Reverse()
    {
        missionList.Reverse();
    }

    public void Insert(int index, T item)
    {
        missionList.Insert(index, item);
        SetNameInfo();
    }

    public void Sort()
    {
        // Values are cut to int before comparing, so 2.5 and 2.9 count as equal.
        missionList.Sort((a, b) => ((int)a.value - (int)b.value));
    }

    public void Clear()
    {
        missionList.Clear();
        SetNameInfo();
    }

    public int MissionCount
    {
        get { return missionList.Count; }
    }

    public float GetCounterValue()
    {
        return counterValue;
    }

    public void SetCounterValue(float targetValue, bool ignorePreValue = false, bool saveFlag = false)
    {
        // Without ignorePreValue a worse value is discarded: a forward counter at 10 given 7 stays
        // 10, while a backward counter at 10 given 7 becomes 7.
        counterValue = ignorePreValue ? targetValue : GetTargetMissionValue(counterValue, targetValue, missionTypeData.isForwardCounter);
        SetNameInfo();

        if (saveFlag)
        {
            SaveCounterValue(ignorePreValue);
        }
    }

    public void AdjustCounterValue(float targetOffset, bool ignorePreValue = false, bool saveFlag = false)
    {
        // Because of the merge, an offset only helps in the counter's direction: a backward
        // counter at 5 adjusted by +2 gets min(5, 7) and stays 5, unless ignorePreValue is set.
        SetCounterValue(counterValue + targetOffset, ignorePreValue, saveFlag);
    }

    private void SaveCounterValue(bool ignorePreValue = false)
    {

        if (missionList.Count == 0)
        {
            // With no records, default(T) sends SetMissionData down its PlayerPrefs path.
            SetMissionData(default(T), counterValue, ignorePreValue);
        }
        else
        {
            for (int i = 0; i < missionList.Count; i++)
            {
                SetMissionData(missionList[i], counterValue, ignorePreValue);
            }
        }
        if (!ignorePreValue)
        {
            // Reloads the counter from the merged stored values, so it reflects the best
            // currentValue across all records rather than only the value just written.
            counterValue = GetMissionDataValue();
        }
    }

    public void SaveValues()
    {
        if (missionTypeData.isSpecialTargetValue)
        {
            SaveSpecialValues();
        }
        else
        {
            SaveCounterValue();
        }
    }

    public List<float> GetMissionValueList()
    {
        List<float> tempValueList = new List<float>();
        for (int i = 0; i < missionList.Count; i++)
        {
            tempValueList.Add(missionList[i].value);
        }
        return tempValueList;
    }

    public void SetSpecialMissionValue(float specialValue)
    {
        if (specialTargetValueList.Count == 0)
        {
            if (missionList.Count == 0)
            {
                // With no records to rebuild from, the list is loaded from storage before the new
                // value is checked.
                specialTargetValueList = GDEDataManager.GetFloatList(MissionPrefsKey(), specialTargetValueList);
            }
            else
            {
                for (int i = 0; i < missionList.Count; i++)
                {
                    if (missionList[i].isunlock)
                    {
                        // Only unlocked records count as already reached when the list is rebuilt
                        // from records.
                        specialTargetValueList.Add(missionList[i].value);
                    }
                }
            }
        }

        // Duplicates are ignored, so repeating a value neither saves nor unlocks anything.
        if (!specialTargetValueList.Contains(specialValue))
        {
            specialTargetValueList.Add(specialValue);
            if (missionList.Count == 0)
            {
                // Without records the list is stored immediately; with records it is stored only
                // later, through SaveValues.
                SaveSpecialValues();
            }
            else
            {
                for (int i = 0; i < missionList.Count; i++)
                {
                    // Exact float equality: only records whose target equals the reported value
                    // are unlocked.
                    if (missionList[i].value != specialValue) continue;
                    missionList[i].isunlock = true;
                }
            }
        }
    }

    private void SaveSpecialValues()
    {
        GDEDataManager.SetFloatList(MissionPrefsKey(), specialTargetValueList);
    }

    public int GetNewRecordCount()
    {
        int count = 0;
        for (int i = 0; i < missionList.Count; i++)
        {
            var mission = missionList[i];
            if (IsNewRecord(mission))
            {
                count++;
            }
        }
        return count;
    }

    public void AddNewRecordToList(ref List<T> list)
    {
        for (int i = 0; i < missionList.Count; i++)
        {
            var mission = missionList[i];
            if (IsNewRecord(mission))
            {
                list.Add(mission);
            }
        }
    }

    public static bool IsNewRecord(T data)
    {
        // A record counts as new once unlocked until its reward is claimed.
        return data.isunlock && !data.isreward;
    }

    public int GetNewRecordCount<T1>(T1 data) where T1 : MissionTypeMissionArrays<T>
    {
        // Works on the passed array only; the instance it is called on plays no part.
        return data.GetNewRecordCount();
    }

    public bool EqualMissionType(GDEMissionTypeDataKeys targetType)
    {
        return missionType == targetType;
    }

    public bool EqualMissionType(GDEMissionTypeData targetType)
    {
        return EqualMissionType(missionTypeData, targetType);
    }

    protected void SetNameInfo()
    {
        missionTypeName = missionType.ToString();
        // FormatString pads with spaces to the given number of bytes under Encoding.Default, so
        // multi-byte characters fill more of the width and longer strings stay as they are.
        missionTypeName = FormatString(missionTypeName, 16);
        missionTypeName += (" ->Count:" + FormatString(missionList.Count.ToString(), 2) + (missionTypeData.isAccumulative ? "->-累计" : "单场->-") +
                            " ->old:" + GetMissionDataValue() + " ->Temp Value " + counterValue);
    }

    /// <summary>
    /// Forward counters keep the larger value; backward counters keep the smaller positive value,
    /// and a non-positive side counts as no value yet. Examples: backward 0 and 12 gives 12,
    /// backward 12 and 7 gives 7, forward 3 and 8 gives 8.
    /// </summary>
    private float GetTargetMissionValue(float a, float b, bool isForwardCounter)
    {
        if (isForwardCounter || a <= 0 || b <= 0)
        {
            return Mathf.Max(a, b);
        }
        if (a > 0 && b > 0)
        {
            return Mathf.Min(a, b);
        }
        return 0;
    }

    private bool CheckMissionUnlockComdition(T mission)
    {
        if (mission.missionType.isForwardCounter)
        {
            // Forward: unlocked once the current value reaches the target, for example 120 against
            // 100.
            mission.isunlock = mission.currentValue >= mission.value;
        }
        else
        {
            // Backward: unlocked when the value is positive and at or under the target, for
            // example 45 against 60; a value of 0 never unlocks.
            mission.isunlock = ((mission.currentValue > 0) && (mission.currentValue <= mission.value));
        }
        // A record that is no longer unlocked also loses its reward flag.
        if (!mission.isunlock && mission.isreward)
        {
            mission.isreward = false;
        }
        return mission.isunlock;
    }

    private bool SetMissionData(T mission, float missionValue, bool ignorePreValue)
    {
        if (mission == null)
        {
            // With no records, the value is merged with the stored PlayerPrefs float unless
            // ignorePreValue forces the write.
            float targetMissionValue = ignorePreValue ? missionValue : GetTargetMissionValue(GetMissionDataValue(), missionValue, missionTypeData.isForwardCounter);
            PlayerPrefs.SetFloat(MissionPrefsKey(), targetMissionValue);
            return false;
        }

        mission.currentValue = ignorePreValue ? missionValue : GetTargetMissionValue(mission.currentValue, missionValue, mission.missionType.isForwardCounter);
        // An unlocked record is only re-checked when ignorePreValue is set, so a normal update
        // never locks it again, while a forced one can lock it and clear isreward.
        if (!mission.isunlock || ignorePreValue)
        {
            CheckMissionUnlockComdition(mission);
        }
        // True means the record is now a new record; SaveCounterValue does not use the result.
        return mission.isunlock && !mission.isreward;
    }

    protected float GetMissionDataValue()
    {
        if (missionList.Count == 0)
        {
            // A type with no records keeps its value in PlayerPrefs, defaulting to 0.
            return PlayerPrefs.GetFloat(MissionPrefsKey(), 0.0f);
        }
        // The seed loses to the first mission's currentValue; a backward counter without a
        // positive value stays 0 (no value yet).
        float targetValue = missionTypeData.isForwardCounter ? float.MinValue : 0;

        for (int i = 0; i < missionList.Count; i++)
        {
            // Backward example with currentValues 0, 12, 7: the seed stays 0, becomes 12, then 7.
            targetValue = GetTargetMissionValue(targetValue, missionList[i].currentValue, missionTypeData.isForwardCounter);
        }
        return targetValue;
    }

    private string MissionPrefsKey()
    {
        // Shared by the PlayerPrefs float and the GDEDataManager float list; a type name "Best
        // Lap" would give "Mission_Best Lap" without the space, "Mission_BestLap".
        return "Mission_" + missionTypeData.missionTypeName.Replace(" ", string.Empty);
    }

    private static string FormatString(string str, int length)
    {
        var byteCount = Encoding.Default.GetByteCount(str);
        if (byteCount < length)
        {
            str += string.Empty.PadLeft(length - byteCount);
        }
        return str;
    }

    public static bool EqualMissionType<T0>(MissionTypeMissionArrays<T0> data, GDEMissionTypeDataKeys targetType) where T0 : IGDEData, IGDEPropertyIsunlock, IGDEPropertyIsreward, IGDEPropertyValue, IGDEPropertyMissionType, IGDEPropertyCurrentValue
    {
        return data != null && data.EqualMissionType(targetType);
    }

    public static bool EqualMissionType<T0>(MissionTypeMissionArrays<T0> data, GDEMissionTypeData targetType) where T0 : IGDEData, IGDEPropertyIsunlock, IGDEPropertyIsreward, IGDEPropertyValue, IGDEPropertyMissionType, IGDEPropertyCurrentValue
    {
        return data != null && data.EqualMissionType(targetType);
    }

    public static bool EqualMissionType(GDEMissionTypeData missionType1, GDEMissionTypeData missionType2)
    {
        // Matches on the same reference, on both being null or empty according to IsNullOrEmpty,
        // or on equal Keys.
        return ((missionType1 == missionType2) || (missionType1.IsNullOrEmpty() && missionType2.IsNullOrEmpty()) || ((missionType1 != null) && (missionType2 != null) && (missionType1.Key == missionType2.Key)));
    }

    public static bool EqualMissionType<T0>(MissionTypeMissionArrays<T0> mission1, MissionTypeMissionArrays<T0> mission2) where T0 : IGDEData, IGDEPropertyIsunlock, IGDEPropertyIsreward, IGDEPropertyValue, IGDEPropertyMissionType, IGDEPropertyCurrentValue
    {
        // Two arrays match when both are null or when both exist and their type data match.
        return ((((mission1 == null) && (mission2 == null)) || ((mission1 != null) && (mission2 != null) && EqualMissionType(mission1.missionTypeData, mission2.missionTypeData))));
    }

    public static GDEMissionTypeDataKeys GetMissionType(GDEMissionTypeData missiontype)
    {
        return GetMissionType(missiontype.Key);
    }

    public static GDEMissionTypeDataKeys GetMissionType(string valueString)
    {
        return ExtensityMethod.ParseEumn<GDEMissionTypeDataKeys>(valueString);
    }

    public static GDEMissionTypeData GetMissionType(GDEMissionTypeDataKeys typeKey)
    {
        return GDEDataExtensions.TryGetCustom<GDEMissionTypeData>(typeKey.ToString());
    }

    /// <summary>
    /// Requires typeArrayList[i] to belong to missionTypes[i], because each record is placed by its
    /// type's index in missionTypes; records with unknown types are only logged.
    /// </summary>
    public static void InitAndSortMissionArray<T1>(ref List<T1> typeArrayList, List<T> missions, List<GDEMissionTypeData> missionTypes) where T1 : MissionTypeMissionArrays<T>
    {
        for (int i = 0; i < missions.Count; i++)
        {
            int index = missionTypes.GetElementIndex(missions[i].missionType);
            if (index != -1)
            {
                typeArrayList[index].Add(missions[i]);
            }
            else
            {
                Debug.LogError("Can not find type array :'" + missions[i].missionType.Key + "'");
            }
        }

        for (int i = 0; i < typeArrayList.Count; i++)
        {
            // Forward types are sorted by ascending target and others by descending target, so
            // targets 10, 30, 50 stay in that order for a forward type and become 50, 30, 10 for a
            // backward one.
            typeArrayList[i].missionList.Sort((a, b) => (a.missionType.isForwardCounter ? 1 : -1) * ((int)a.value - (int)b.value));
            // Runs after the records are added, so the counter is seeded from them.
            typeArrayList[i].InitListValue();
        }
    }

    public static void AdjustArrayCounterValue<T1>(List<T1> list, GDEMissionTypeDataKeys missionType, float valueOffset, bool ignorePreValue = false, bool saveFlag = false) where T1 : MissionTypeMissionArrays<T>
    {
        var missionArray = GetMissionArray(list, missionType);
        // Special-target types only accept SetArrayValue; adjusting them is logged and skipped.
        if (missionArray.missionTypeData.isSpecialTargetValue)
        {
            Debug.LogError("Spceial Target Value Mission Shouln't call adjust Method! Use Set Value Method!");
        }
        else
        {
            missionArray.AdjustCounterValue(valueOffset, ignorePreValue, saveFlag);
        }
    }

    public static float GetArrayCounterValue<T1>(List<T1> list, GDEMissionTypeDataKeys missionType) where T1 : MissionTypeMissionArrays<T>
    {
        return GetMissionArray(list, missionType).GetCounterValue();
    }

    public static void SetArrayValue<T1>(List<T1> list, GDEMissionTypeDataKeys missionType, float value, bool ignorePreValue = false, bool saveFlag = false) where T1 : MissionTypeMissionArrays<T>
    {
        var missionArray = GetMissionArray(list, missionType);
        if (missionArray.missionTypeData.isSpecialTargetValue)
        {
            missionArray.SetSpecialMissionValue(value);
        }
        else
        {
            missionArray.SetCounterValue(value, ignorePreValue, saveFlag);
        }
    }

    public static T1 GetMissionArray<T1>(List<T1> list, GDEMissionTypeDataKeys missionType) where T1 : MissionTypeMissionArrays<T>
    {
        int index = GetMissionIndex(list, missionType);
        if (index == -1)
        {
            Debug.LogError("Error Mission Data Type:" + missionType.ToString());
            return null;
        }
        return list[index];
    }

    public static int GetMissionIndex<T1>(List<T1> list, GDEMissionTypeDataKeys typeKey) where T1 : MissionTypeMissionArrays<T>
    {
        // The enum's number is tried as a direct index first.
        var index = (int)typeKey;
        if (index < 0 || index >= list.Count || !list[index].EqualMissionType(typeKey))
        {
            index = -1;
        }
        // The scan always runs, so the result is the first array whose type equals the key, or -1
        // when none does.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].EqualMissionType(typeKey))
            {
                index = i;
                break;
            }
        }
        return index;
    }
}
