using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Traffic spawn point of one lane. NpcFactory moves it ahead along the road and spawns cars on it;
/// its trigger tells whether a car (player, traffic or challenger) overlaps it now.
/// </summary>
public class NpcMaker : PropertyAccessor
{
	public int laneIndex;
	public GameControlCenter gameControlCenter;
	/// <summary>1: with the player's direction, -1: oncoming (the left lanes of a two-way road).</summary>
	public int direction {
		get {
			return laneIndex < 0 && gameControlCenter.currentRoadType == RoadType.Bidirection ? -1 : 1;
		}
	}
	public float width = 2f;

	private List<Collider> overlapping = new List<Collider> ();

	/// <summary>
	/// Colliders that were destroyed, disabled or deactivated without an exit are dropped first.
	/// </summary>
	public bool isBusyNow {
		get {
			overlapping.RemoveAll (c => c == null || !c.enabled || !c.gameObject.activeInHierarchy);
			return overlapping.Count > 0;
		}
	}

	static bool IsCar (Collider other)
	{
		return TrafficRacerLayersAndTags.IsRacerLayerCollider (other)
			|| TrafficRacerLayersAndTags.IsTrafficNpcLayerCollider (other)
			|| TrafficRacerLayersAndTags.IsChallengeNpcLayerCollider (other);
	}

	void OnTriggerEnter (Collider other)
	{
		if (IsCar (other)) {
			overlapping.Add (other);
		}
	}

	void OnTriggerExit (Collider other)
	{
		overlapping.Remove (other);
	}
}
