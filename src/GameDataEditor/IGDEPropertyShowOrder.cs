/*
 * Declares one read-write int property named showOrder for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyShowOrder
	{
		int 
			showOrder
		{ get; set; }
	}	
}
