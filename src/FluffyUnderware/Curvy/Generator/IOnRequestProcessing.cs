/*
 * Contracts for modules that return data to a requesting input slot; the path variant also reports
 * whether the path is closed and its length.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public interface IOnRequestProcessing
    {
        CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
    }

    public interface IOnRequestPath : IOnRequestProcessing
    {
        bool PathIsClosed { get; }
        float PathLength { get; }
    }

}
