/*
 * Declares one read-write string property named TypeName for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTypeName
	{
		string 
			TypeName
		{ get; set; }
	}
}
