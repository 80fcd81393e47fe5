/*
 * Declares one read-write int property named coin for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyCoin
	{
		int 
			coin
		{ get; set; }
	}
}
