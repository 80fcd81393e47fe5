/*
 * Declares interface IGDEPropertyNowlevel with one read-write int property, nowlevel.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowlevel
	{
		int 
			nowlevel
		{ get; set; }
	}
}
