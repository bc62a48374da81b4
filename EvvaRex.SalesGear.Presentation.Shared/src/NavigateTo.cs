/*
 * Page moves a paged preview can make: first, previous, next, last.
 */
namespace EvvaRex.SalesGear.Presentation.Shared
{
    public enum NavigateTo
    {
        First,
        Previous,
        Next,
        Last
    }
}
