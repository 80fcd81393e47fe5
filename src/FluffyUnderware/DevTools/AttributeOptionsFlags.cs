namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Options used in the attributes constructor 
    /// </summary>
    public enum AttributeOptionsFlags
    {
        None = 0,
        /// <summary>
        /// Values are bit flags; gaps leave 2 to 64 unused so options combine.
        /// </summary>
        Compact = 1, // draw horizontal in a single line (where applicable)
        Clipboard = 128, // Copy/Paste option
        Zero = 256, // Zero option
        One = 512, // One option
        Negate = 1024, // Negate option
        /// <summary>
        /// Every option except Compact; FullCompact adds it.
        /// </summary>
        Full = Clipboard | Zero | One | Negate, // All options enabled
        FullCompact = Full | Compact
    }

}
