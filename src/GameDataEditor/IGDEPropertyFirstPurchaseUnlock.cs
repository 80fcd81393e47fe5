/*
 * Declares one read-write string property named firstPurchaseUnlock for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyFirstPurchaseUnlock
	{
		string 
			firstPurchaseUnlock
		{ get; set; }
	}
}
