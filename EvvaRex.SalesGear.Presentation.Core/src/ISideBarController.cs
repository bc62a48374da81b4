/*
 * Registers presenters and finds one by its type.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface ISideBarController
    {
        T FindPresenter<T>() where T:IPresenter;
        void RegisterPresenter(IPresenter presenter);
    }
}
