/*
 * Movement axis flags, where Both combines Horizontal and Vertical into 3.
 */
namespace CnControls
{
    using UnityEngine;
    using System;

    [Serializable]
    [Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }
}
