/*
 * Specializes the generic mission-array base for GDEAchievementData. Each constructor only
 * forwards its mission type, given as a string, key or data object, to the base.
 */
using System;

using GameDataEditor;

[System.Serializable]
public class AchievementMission : MissionTypeMissionArrays<GDEAchievementData>
{
    #region Funcion

    public AchievementMission(string targetMissionTypeString) : base(targetMissionTypeString)
    {
    }

    public AchievementMission(GDEMissionTypeDataKeys typeDataKey) : base(typeDataKey)
    {
    }

    public AchievementMission(GDEMissionTypeData targetMissionTypeData) : base(targetMissionTypeData)
    {
    }
    
    #endregion
}
