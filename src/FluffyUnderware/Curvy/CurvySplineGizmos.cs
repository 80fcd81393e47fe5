using System;
using FluffyUnderware.DevTools;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Gizmo Options
    /// </summary>
    [Flags]
    public enum CurvySplineGizmos
    {
        /// <summary>
        /// No gizmos
        /// </summary>
        None = 0
        ,
        /// <summary>
        /// A less detailed version of the flattened curve representing the state of your spline the last time an operation involving direct changes to the control points and connections took place.
		/// Use the Baking operators to write this data into the spline data.
        /// </summary>
        Curve = 2
        ,
        /// <summary>
        /// Spline approximation
        /// </summary>
        Approximation = 4
        ,
        /// <summary>
        /// Bezier control tangents
        /// </summary>
        Tangents = 8
        ,
        /// <summary>
        /// up node and swirl
        /// </summary>
        Orientation = 16
        ,
        /// <summary>
        /// index and segment length
        /// </summary>
        Labels = 32
        ,
        /// <summary>
        /// metadata infos
        /// </summary>
        [Obsolete("Use Metadata instead")]
        UserValues = 64
        ,
        /// <summary>
        /// metadata infos
        /// </summary>
        Metadata = 64
        ,
        /// <summary>
        /// movement bounds
        /// </summary>
        Bounds = 128
        ,
        /// <summary>
        /// All
        /// </summary>
        All = 65535
    }
}
