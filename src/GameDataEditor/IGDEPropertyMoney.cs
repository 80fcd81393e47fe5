/*
 * Declares one read-write int property named money for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMoney
	{
		int 
			money
		{ get; set; }
	}
}
