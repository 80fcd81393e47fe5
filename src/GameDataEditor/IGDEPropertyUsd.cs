/*
 * Declares one read-write string property named usd for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyUsd
	{
		string 
			usd
		{ get; set; }
	}
}
