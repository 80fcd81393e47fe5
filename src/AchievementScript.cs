/*
 * Two enums for achievements: one says what kind of value a condition measures, the other lists
 * every achievement kind, each with an explicit integer value.
 */
using UnityEngine;
public enum AchievementConditionValueType {
	Index		=	0,	//type only	
	Count		=	1,	//count
	Score		=	2,	//score
	Distance	=	3,	//distance
	Time		=	4,	//time
	TimeLimit	=	5,	//time with Limit
}

/// <summary>
/// Every member has an explicit value, so reordering members does not change their integers;
/// TotalTopSpeedTime continues at 22 after TotalOppositeOvertake at 21.
/// </summary>
public enum AchievementType {
	Undefined						=	0,
	StartEngine						=	1,
	FirstUpgrade					=	2,
	FirstCar						=	3,
	CarUnlock						=	4,
	TotalUnlockCar					=	5,
	ModeUnlock						=	6,
	SceneUnlock						=	7,
	TotalScoresInONEWAY				=	8,	//score
	TotalScoresInTWOWAY				=	9,
	TotalScoresInCHALLENGE			=	10,
	TotalScoresInTIMETRIAL			=	11,
	TotalScoresInTIMEATTACK			=	12,
	RivalDefeated					=	13,
	TotalRivalDefeated				=	14,
	TotalCountdownTimeLeft			=	15,	//timeleft
	TotalDistance					=	16,	//distance
	TotalDrivingDistance			=	17,
	DrivingTime						=	18,	//time
	TotalOvertakes					=	19,	//count
	TotalOppositeTime				=	20,	//time
	TotalOppositeOvertake			=	21,	//count

	TotalTopSpeedTime				=	22,
}
