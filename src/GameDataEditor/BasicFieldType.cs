/*
 * Field type flags with one bit per type, from Bool (1) to Color (128); Undefined is 0.
 */
using System;

using UnityEngine;

namespace GameDataEditor
{
    [Flags]
    public enum BasicFieldType
    {
        Undefined = 0,
        Bool = 1 << 0,
        Int = 1 << 1,
        Float = 1 << 2,
        String = 1 << 3,

        Vector2 = 1 << 4,
        Vector3 = 1 << 5,
        Vector4 = 1 << 6,
        Color = 1 << 7
    }
}
