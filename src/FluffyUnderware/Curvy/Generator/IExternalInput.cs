namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Implemented by objects supporting other inputs than the generator modules.
    /// </summary>
    public interface IExternalInput
    {
        /// <summary>
        /// Returns true if inspector live preview is supported
        /// </summary>
        bool SupportsIPE { get; }
    }
}
