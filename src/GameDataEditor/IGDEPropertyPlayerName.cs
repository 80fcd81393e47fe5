/*
 * Declares one read-write string property named playerName for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyPlayerName
	{
		string
			playerName
		{ get; set; }
	}
}
