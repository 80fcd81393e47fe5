/*
 * Declares one read-write int property named nowTrackModelevel for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowTrackModelevel
	{
		int
			nowTrackModelevel
		{ get; set; }
	}
}
