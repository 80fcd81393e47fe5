/*
 * Declares one read-write int property named goodCount for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyGoodCount
	{
		int 
			goodCount
		{ get; set; }
	}
}
