/*
 * Declares one read-write int property named enterCount for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyEnterCount
	{
		int 
			enterCount
		{ get; set; }
	}
}
