/*
 * Tile flag bits for flips and a 90-degree rotation, held in the high byte.
 */
using System;
using UnityEngine;

[Flags]
public enum tk2dTileFlags
{
	None = 0x0,
	FlipX = 0x1000000,
	FlipY = 0x2000000,
	Rot90 = 0x4000000
}
