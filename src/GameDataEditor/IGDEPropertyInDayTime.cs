/*
 * Declares one read-write bool property named inDayTime for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyInDayTime
	{
		bool 
			inDayTime
		{ get; set; }
	}
}
