using UnityEngine;

/// <summary>
/// Explicit 0x2 and 0x4 keep these values apart from the implicit 0 and 1.
/// </summary>
public enum HighScoreRecordSortOption
{
	ByScore,
	ByModel,
	ByScoreThenModel = 0x2,
	ByModelThenScore = 0x4
}
