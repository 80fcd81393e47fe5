/*
 * Declares one read-write float property named npcEngineAccelerationSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNpcEngineAccelerationSpeed
	{
		float 
			npcEngineAccelerationSpeed
		{ get; set; }
	}
}
