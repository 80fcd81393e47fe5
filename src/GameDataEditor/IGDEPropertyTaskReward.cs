/*
 * Declares one read-write int property named taskReward for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTaskReward
	{
		int 
			taskReward
		{ get; set; }
	}
}
