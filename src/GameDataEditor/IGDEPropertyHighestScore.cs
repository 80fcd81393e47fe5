/*
 * Declares one read-write int property named highestScore for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyHighestScore
	{
		int 
			highestScore
		{ get; set; }
	}
}
