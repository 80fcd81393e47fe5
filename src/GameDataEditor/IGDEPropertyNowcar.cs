/*
 * Declares one read-write string property named nowcar for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowcar
	{
		string
			nowcar
		{ get; set; }
	}
}
