/*
 * Declares one read-write string property named firstPurchaseIcon for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyFirstPurchaseIcon
	{
		string 
			firstPurchaseIcon
		{ get; set; }
	}
}
