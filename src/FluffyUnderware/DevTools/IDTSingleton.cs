namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Singleton support interface
    /// </summary>
    public interface IDTSingleton
    {
        /// <summary>
        /// Called when a second instance loads, so its state merges into this one.
        /// </summary>
        void MergeDoubleLoaded(IDTSingleton newInstance);
    }
}
