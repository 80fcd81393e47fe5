/*
 * Declares one read-write bool property named isForwardCounter for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsForwardCounter
	{
		bool
			isForwardCounter
		{ get; set; }
	}
}
