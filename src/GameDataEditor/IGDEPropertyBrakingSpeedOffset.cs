/*
 * Declares one read-write float property named brakingSpeedOffset for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBrakingSpeedOffset
	{
		float 
			brakingSpeedOffset
		{ get; set; }
	}
}
