using System;
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// A message's severity
    /// </summary>
    public enum DTMessageType
    {
        /// <summary>
        /// No message
        /// </summary>
        None,
        /// <summary>
        /// Information
        /// </summary>
        Info,
        /// <summary>
        /// Warning
        /// </summary>
        Warning,
        /// <summary>
        /// Error
        /// </summary>
        Error
    }

    /// <summary>
    /// Which bounds a value is clamped to; Range applies both.
    /// </summary>
    public enum DTValueClamping
    {
        None,
        Min,
        Max,
        Range
    }
}
