namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Interpolation mode
    /// </summary>
    public enum CurvyInterpolation
    {
        /// <summary>
        /// Linear Interpolation
        /// </summary>
        Linear,
        /// <summary>
        /// CatmullRom Spline
        /// </summary>
        CatmullRom,
        /// <summary>
        /// TCB Spline
        /// </summary>
        TCB,
        /// <summary>
        /// Bezier Spline
        /// </summary>
        Bezier
    }
}
