namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Headings of connections
    /// </summary>
    public enum ConnectionHeadingEnum
    {
        /// <summary>
        /// -1
        /// </summary>
        Minus = -1,
        /// <summary>
        /// 0
        /// </summary>
        Sharp = 0,
        /// <summary>
        /// +1
        /// </summary>
        Plus = 1,
        /// <summary>
        /// Sharp if prior/next are not involved in a connection, other wise as is
        /// </summary>
        Auto = 2
    }
}
