/*
 * Declares one read-write float property named BeamNightIntensity for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBeamNightIntensity
	{
		float 
			BeamNightIntensity
		{ get; set; }
	}
}
