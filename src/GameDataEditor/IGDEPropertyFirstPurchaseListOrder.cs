/*
 * Declares one read-write int property named firstPurchaseListOrder for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyFirstPurchaseListOrder
	{
		int 
			firstPurchaseListOrder
		{ get; set; }
	}
}
