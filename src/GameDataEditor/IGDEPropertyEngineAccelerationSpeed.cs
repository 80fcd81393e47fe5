/*
 * Declares one read-write float property named engineAccelerationSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyEngineAccelerationSpeed
	{
		float 
			engineAccelerationSpeed
		{ get; set; }
	}
}
