using UnityEngine;
using System;

namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Group parsing attribute interface
    /// </summary>
    public interface IDTGroupParsingAttribute
    {
        /// <summary>
        /// Attribute Path
        /// </summary>
        /// <example>"MyPath/SubPath/MyAttribute"</example>
        string Path { get; }
    }
}
