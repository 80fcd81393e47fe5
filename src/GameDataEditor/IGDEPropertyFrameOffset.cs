/*
 * Declares one read-write float property named frameOffset for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyFrameOffset
	{
		float
			frameOffset
		{ get; set; }
	}
}
