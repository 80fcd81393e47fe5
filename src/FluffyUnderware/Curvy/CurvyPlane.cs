namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Plane
    /// </summary>
    public enum CurvyPlane
    {
        /// <summary>
        /// XY Plane
        /// </summary>
        XY
        ,
        /// <summary>
        /// XZ Plane
        /// </summary>
        XZ,
        /// <summary>
        /// YZ Plane
        /// </summary>
        YZ
    }
}
