/*
 * Declares one read-write bool property named isunlockable for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsunlockable
	{
		bool
			isunlockable
		{ get; set; }
	}
}
