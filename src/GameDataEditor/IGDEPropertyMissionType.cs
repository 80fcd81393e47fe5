/*
 * Declares one read-write GDEMissionTypeData property named missionType for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMissionType
	{
		GDEMissionTypeData
			missionType
		{ get; set; }
	}
}
