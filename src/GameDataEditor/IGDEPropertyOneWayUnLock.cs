/*
 * Declares one read-write bool property named oneWayUnLock for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyOneWayUnLock
	{
		bool 
			oneWayUnLock
		{ get; set; }
	}
}
