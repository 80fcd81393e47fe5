/*
 * Declares one read-write int property named initTrafficNpcMaxCount for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyInitTrafficNpcMaxCount
	{
		int 
			initTrafficNpcMaxCount
		{ get; set; }
	}
}
