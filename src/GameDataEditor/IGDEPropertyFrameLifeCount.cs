/*
 * Declares one read-write int property named frameLifeCount for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyFrameLifeCount
	{
		int
			frameLifeCount
		{ get; set; }
	}
}
