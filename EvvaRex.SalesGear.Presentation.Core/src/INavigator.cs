/*
 * Steps to the first, next, previous or last item, each reporting success, and exposes its status
 * and a child navigator.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface INavigator
    {
        INavigator GetChild();
        NavigationState Status { get; }
        bool First();
        bool Next();
        bool Previous();
        bool Last();
    }
}
