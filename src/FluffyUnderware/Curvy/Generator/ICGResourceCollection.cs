/*
 * Read-only view of a resource collection: its components as an array, plus a count.
 */
using FluffyUnderware.DevTools;
using UnityEngine;
namespace FluffyUnderware.Curvy.Generator
{
    public interface ICGResourceCollection
    {
        Component[] ItemsArray { get; }
        int Count{ get; }
    }
}
