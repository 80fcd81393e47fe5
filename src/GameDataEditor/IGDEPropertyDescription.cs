/*
 * Declares one read-write string property named description for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyDescription
	{
		string
			description
		{ get; set; }
	}
}
