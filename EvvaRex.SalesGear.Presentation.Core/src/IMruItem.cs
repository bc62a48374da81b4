/*
 * An item with a settable pinned flag and a read-only description.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IMruItem
    {
        bool Pinned { get; set; }
        string Description { get; }
    }
}
