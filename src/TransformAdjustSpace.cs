/*
 * Space in which a transform adjustment applies: world, self or local.
 */
using UnityEngine;

public enum TransformAdjustSpace
{
	World,
	Self,
	Local
}
