/*
 * Declares one read-write bool property named isFinish for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsFinish
	{
		bool
			isFinish
		{ get; set; }
	}
}
