/*
 * Declares one read-write string property named missionTypeName for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMissionTypeName
	{
		string
			missionTypeName
		{ get; set; }
	}
}
