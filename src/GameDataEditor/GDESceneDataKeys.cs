/*
 * Lists five scene keys; None is first and has value zero.
 */
using UnityEngine;

namespace GameDataEditor
{
	public enum GDESceneDataKeys
	{
		None,
		City,
		Desert,
		Forest,
		Coast
		
	}
}
