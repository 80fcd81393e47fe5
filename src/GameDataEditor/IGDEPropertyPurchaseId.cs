/*
 * Declares one read-write string property named purchaseId for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyPurchaseId
	{
		string
			purchaseId
		{ get; set; }
	}
}
