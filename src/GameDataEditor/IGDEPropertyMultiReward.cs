/*
 * Declares one read-write int property named multiReward for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMultiReward
	{
		int 
			multiReward
		{ get; set; }
	}
}
