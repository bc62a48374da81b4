/*
 * A presenter controller tracks the active presenter of type T, activates, deactivates and
 * disposes single presenters, and shares a message presenter.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IPresenterController<T> where T:IPresenter
    {
        IMessagePresenter MessagePresenter { get; set; }
        T ActivePresenter { get; }
        void Dispose(T presenter);
        void Deactivate(T presenter);
        void Activate(T presenter);
        bool CanDispose(bool dispose);
        void DisposeAll(bool allowHide);
    }
}
