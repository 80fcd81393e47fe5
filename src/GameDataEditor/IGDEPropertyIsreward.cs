/*
 * Declares one read-write bool property named isreward for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsreward
	{
		bool
			isreward
		{ get; set; }
	}
}
