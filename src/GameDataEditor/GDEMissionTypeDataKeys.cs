/*
 * Lists 44 mission type keys, starting with None at zero, naming totals, highest scores, unlocks,
 * distances and per-mode counters.
 */
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Values are implicit and sequential from zero, so inserting a member in the middle renumbers
	/// every member after it, and removing one shifts them back.
	/// </summary>
	public enum GDEMissionTypeDataKeys
	{
		None,
		TotalStartEngine,
		TotalCustomCount,
		TotalDistance,
		TotalOvertakes,
		TotalOppositeTime,
		TotalOppositeOvertake,
		TotalTopSpeedTime,
		TotalScores,
		TotalScoresInONEWAY,
		TotalScoresInTWOWAY,
		TotalScoresInNormalMode,
		TotalScoresInTrackMode,
		TotalScoresInEndLessMode,
		TotalScoresInCHALLENGEMode,
		HighestScores,
		HighestScoresInONEWAY,
		HighestScoresInTWOWAY,
		HighestScoresInNormalMode,
		HighestScoresInTrackMode,
		HighestScoresInEndLessMode,
		HighestScoresInCHALLENGEMode,
		ModeUnlock,
		TotalModeUnlock,
		TotalDrivingDistance,
		LessDrivingTimeInChallengeOneWay,
		LessDrivingTimeInChallengeTwoWay,
		TotalCountdownTimeLeft,
		RivalDefeated,
		TotalRivalDefeated,
		CarUnlock,
		TotalCarUnlock,
		SceneUnlock,
		TotalSceneUnlock,
		NormalModeFinishLevelCount,
		TrackModeFinishLevelCount,
		TotalFinishLevelCount,
		TotalDistanceInEndLessOneWay,
		TotalDistanceInEndLessTwoWay,
		FarDistanceInEndLessOneWay,
		FarDistanceInEndLessTwoWay,
		MaxOvertakeInChallengeOneWay,
		MaxOvertakeInChallengeTwoWay,
		LifeAchievement,

		
	}
}
