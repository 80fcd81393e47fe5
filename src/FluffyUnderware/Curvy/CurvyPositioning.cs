/*
 * Two enums: how a position is clamped, and whether it counts as relative or in world units.
 */
using FluffyUnderware.DevTools;

namespace FluffyUnderware.Curvy
{
    public enum CurvyClamping
    {
        Clamp,
        Loop,
        PingPong
    }

    public enum CurvyPositionMode
    {
        Relative,
        WorldUnits
    }
}
