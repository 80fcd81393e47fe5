/*
 * Lists six game mode keys; None is first and has value zero.
 */
using UnityEngine;

namespace GameDataEditor
{
	public enum GDEGameModeDataKeys
	{
		None,
		TrackMode,
		NormalMode,
		EndLessMode,
		ChallengeMode,
		CasualMode
		
	}
}
