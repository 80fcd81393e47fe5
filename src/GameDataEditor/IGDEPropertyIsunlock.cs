/*
 * Declares one read-write bool property named isunlock for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsunlock
	{
		bool
			isunlock
		{ get; set; }
	}
}
