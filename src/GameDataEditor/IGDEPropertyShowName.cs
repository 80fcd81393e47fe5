/*
 * Declares one read-write string property named showName for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyShowName
	{
		string
			showName
		{ get; set; }
	}
}
