/*
 * Declares one read-write int property named maxLevel for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMaxLevel
	{
		int 
			maxLevel
		{ get; set; }
	}
}
