/*
 * Declares one read-write int property named nowLevel for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowLevel
	{
		int 
			nowLevel
		{ get; set; }
	}
}
