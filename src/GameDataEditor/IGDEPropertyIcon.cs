/*
 * Declares one read-write string property named icon for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIcon
	{
		string 
			icon
		{ get; set; }
	}
}
