/*
 * Declares one read-write bool property named twoWayUnLock for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTwoWayUnLock
	{
		bool
			twoWayUnLock
		{ get; set; }
	}
}
