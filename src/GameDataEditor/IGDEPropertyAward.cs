/*
 * Declares one read-write int property named award for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyAward
	{
		int 
			award
		{ get; set; }
	}
}
