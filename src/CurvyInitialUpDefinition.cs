using FluffyUnderware.DevTools;
using System;
using UnityEngine;

/// <summary>
/// Defines how a module handles CurvySplineSegment's up vectors
/// </summary>
[Obsolete]
public enum CurvyInitialUpDefinition
{
	/// <summary>
	/// Up vectors are taken from ControlPoints
	/// </summary>
    ControlPoint,
	/// <summary>
	/// ControlPoints Orientation value is interpreted as RotationAxis in degrees
	/// </summary>
    MinAxis
}
