using UnityEngine;

/// <summary>
/// Order in which high score records are sorted.
/// </summary>
public enum HighScoreRecordSortDirection
{
	Increase,
	Decrease
}
