/*
 * Declares one read-write float property named engineAccelerationSpeedOffset for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyEngineAccelerationSpeedOffset
	{
		float 
			engineAccelerationSpeedOffset
		{ get; set; }
	}
}
