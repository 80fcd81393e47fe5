/*
 * Defines three enums: an update timing choice, an X, Y or Z axis, and a rotation option.
 */
using UnityEngine;

namespace JointItems
{
    public enum UpdateType
    {
        Normal,
        IgnoreTimeScale,
        Fixed
    }

    public enum JointActionAxis
    {
        X,
        Y,
        Z
    }

    /// <summary>
    /// The explicit values make InverseRotation -1, None 0 and SameRotation 1, so an int cast
    /// yields a sign.
    /// </summary>
    public enum ConnectItemRotaitonOption
    {
        InverseRotation = -1,
        None = 0,
        SameRotation = 1,
    }
}
