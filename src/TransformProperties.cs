/*
 * Arithmetic mode and target property for a transform adjustment.
 */
using System;
using UnityEngine;

[Serializable]
public enum TransformAdjustCalculation
{
	Addition,
	multiply,
	Divide,
	SetValue
}

public enum TransformProperties
{
	Position,
	Rotaition,
	Scale
}
