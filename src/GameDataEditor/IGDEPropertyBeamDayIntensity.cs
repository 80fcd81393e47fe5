/*
 * Declares one read-write float property named BeamDayIntensity for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBeamDayIntensity
	{
		float 
			BeamDayIntensity
		{ get; set; }
	}
}
