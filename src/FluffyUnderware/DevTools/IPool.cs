/*
 * Common contract for pools: an identifier, its settings, a count, and clear, reset and update
 * operations.
 */
using FluffyUnderware.DevTools;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.DevTools
{
    public interface IPool
    {
        string Identifier { get; set; }
        PoolSettings Settings { get; }
        void Clear();
        void Reset();
        void Update();
        int Count { get; }
    }
}
