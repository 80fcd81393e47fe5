/*
 * Enums for exhaust effect mode, game run state, garage view, time of day, scene and road
 * direction, each member with an explicit integer value.
 */
using UnityEngine;

public enum ExhaustType {
	HighSpeedFireAndLowSpeedSmoke = 0,
	AccelerationFireAndHighSpeedSmoke = 1,
	HighSpeedFireAndLowSpeedSmokeWithChangeGear = 2,
	AccelerationFireAndHighSpeedSmokeWithChangeGear = 3,
}

public enum GameState {
	Ready = 0,
	Pause = 1,
	Runing = 2,
	Over = 3,
}

public enum GarageState {
	Overview = 0,
	Detail = 1,
	WheelCustom = 2,
	/// <summary>
	/// After Detail the values are 2, 4 and 8, so these three are powers of two.
	/// </summary>
	BodyColorCustom = 4,
	EngineCustom = 8,
}

public enum TimeType {
	Day = 0,
	Night = 1,
}

public enum SceneType {
	City = 0,
	Desert = 1,
	Forest = 2,
	Coast = 3,
}

public enum RoadType {
	Unidirection = 0,
	Bidirection = 1,
}
