/*
 * Declares one read-write Unity Color property named paintcolor for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyPaintcolor
	{
		Color 
			paintcolor
		{ get; set; }
	}
}
