namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Update methods
    /// </summary>
    public enum CurvyUpdateMethod
    {
        /// <summary>
        /// Update()
        /// </summary>
        Update,
        /// <summary>
        /// LateUpdate()
        /// </summary>
        LateUpdate,
        /// <summary>
        /// FixedUpdate()
        /// </summary>
        FixedUpdate
    }
}
