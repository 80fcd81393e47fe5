/*
 * Small option enums shared by generator modules: aspect keeping on U or V, a yes/no/auto switch,
 * collider shape, UV axis and reference mode.
 */
using FluffyUnderware.DevTools;
using UnityEngine;
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGKeepAspectMode
    {
        Off,
        ScaleU,
        ScaleV
    }

    public enum CGYesNoAuto
    {
        Yes,
        No,
        Auto
    }

    public enum CGColliderEnum
    {
        None,
        Mesh,
        Box,
        Sphere
    }

    public enum CGUVEnum
    {
        U,
        V
    }

    public enum CGReferenceMode
    {
        Source,
        Self
    }
}
