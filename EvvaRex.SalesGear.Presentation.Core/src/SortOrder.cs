/*
 * Sort direction values, with None at zero as the default value.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public enum SortOrder
    {
        None=0,
        Ascending = 1,
        Descending = 2
    }
}
