namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// How to define the up vector
    /// </summary>
    public enum CurvyOrientation
    {
        /// <summary>
        /// No Rotation
        /// </summary>
        None,
        /// <summary>
        /// Align rotation with direction
        /// </summary>
        Dynamic,
        /// <summary>
        /// Use control point's rotation value
        /// </summary>
        Static
    }
}
