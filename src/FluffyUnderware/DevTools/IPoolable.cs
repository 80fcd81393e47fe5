using FluffyUnderware.DevTools;
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Poolable object
    /// </summary>
    public interface IPoolable
    {
        /// <summary>
        /// Called before it is put back to pool
        /// </summary>
        void OnBeforePush();
        /// <summary>
        /// Called after it is taken from pool
        /// </summary>
        void OnAfterPop();
    }
}
