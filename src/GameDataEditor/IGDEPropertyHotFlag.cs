/*
 * Declares one read-write bool property named hotFlag for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyHotFlag
	{
		bool 
			hotFlag
		{ get; set; }
	}
}
