/*
 * Declares one read-write float property named trackModeAddTime for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTrackModeAddTime
	{
		float 
			trackModeAddTime
		{ get; set; }
	}
}
