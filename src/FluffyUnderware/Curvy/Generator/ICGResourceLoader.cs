using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Provides methods for creating and destroying a resource
    /// </summary>
    public interface ICGResourceLoader
    {
        /// <summary>
        /// Creates a resource
        /// </summary>
        /// <param name="module">The module used to create the resource</param>
        /// <param name="context">An optional context</param>
        /// <returns>The created resource</returns>
        Component Create(CGModule module, string context);
        /// <summary>
        /// Destroys the currently used resource 
        /// </summary>
        /// <param name="module">The module destroying the resource</param>
        /// <param name="obj">The resource to destroy</param>
        /// <param name="context">An optional context</param>
		/// <param name="kill">Whether to use DestroyImmediate</param>
        void Destroy(CGModule module, Component obj, string context, bool kill);
    }
}
