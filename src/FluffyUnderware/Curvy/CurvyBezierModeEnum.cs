/*
 * Bezier mode values, where each nonzero member occupies its own bit.
 */
namespace FluffyUnderware.Curvy
{
    public enum CurvyBezierModeEnum
    {
        None = 0
        ,
        Direction = 1
        ,
        Length = 2
        ,
        Connections = 4
    }
}
