/*
 * Declares one read-write bool property named oneWayFlag for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyOneWayFlag
	{
		bool 
			oneWayFlag
		{ get; set; }
	}
}
