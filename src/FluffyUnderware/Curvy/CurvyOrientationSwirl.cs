namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// How to flip the up vector between control points
    /// </summary>
    public enum CurvyOrientationSwirl
    {
        /// <summary>
        /// No swirling
        /// </summary>
        None,
        /// <summary>
        /// One step per segment
        /// </summary>
        Segment,
        /// <summary>
        /// Two steps per segment
        /// </summary>
        AnchorGroup,
        /// <summary>
        /// Accumulation
        /// </summary>
        AnchorGroupAbs
    }
}
