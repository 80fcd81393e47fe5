/*
 * Declares one read-write int property named ID for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyID
	{
		int 
			ID
		{ get; set; }
	}
}
