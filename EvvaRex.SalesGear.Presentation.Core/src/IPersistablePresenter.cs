/*
 * Accept and Cancel each return a bool; AllowCancel is a read-only flag beside them.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IPersistablePresenter
    {
        bool Accept();
        bool Cancel();
        bool AllowCancel { get; }
    }
}
