/*
 * Declares one read-write GDEGameModeData property named nowMode for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowMode
	{
		GDEGameModeData 
			nowMode
		{ get; set; }
	}
}
