/*
 * Declares one read-write int property named score for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyScore
	{
		int 
			score
		{ get; set; }
	}
}
