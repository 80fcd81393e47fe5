/*
 * Declares one read-write bool property named inOneWayFlag for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyInOneWayFlag
	{
		bool 
			inOneWayFlag
		{ get; set; }
	}
}
