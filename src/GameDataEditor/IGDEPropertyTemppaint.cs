/*
 * Declares one read-write GDEItemData property named temppaint for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTemppaint
	{
		GDEItemData 
			temppaint
		{ get; set; }
	}
}
