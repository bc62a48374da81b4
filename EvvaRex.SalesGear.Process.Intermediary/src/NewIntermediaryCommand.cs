/*
 * Starts creating a new intermediary. The currently active tabbed presenter, if any, is first
 * asked whether it may be deactivated, and a refusal aborts with Error. Otherwise the service
 * builds a new intermediary, which is passed to NewItem on an intermediary list presenter resolved
 * from the Unity container.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;

namespace EvvaRex.SalesGear.Process.Intermediary
{
    /// <summary>
    /// This <see cref="ICommand"></see> deals with the creation of new intermediaries.
    /// </summary>
    public class NewIntermediaryCommand : ICommand
    {
        #region Fields

        private readonly IIntermediaryService _service;
        private readonly IApplicationController _appController;
        private IUnityContainer _iocContainer;

        #endregion Fields

        #region Constructor

        public NewIntermediaryCommand(
            IIntermediaryService service,
            IApplicationController appController,
            IUnityContainer iocContainer)
        {
            _service = service;
            _appController = appController;
            _iocContainer = iocContainer;
        }

        #endregion Constructor

        #region ICommand Members

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Response.Success is all went well; otherwise Response.Error</returns>
        public Response Execute()
        {
            // With no active tab there is nothing to deactivate, so creation goes ahead directly.
            IPresenter presenterForNewIntermediary = _appController.ActiveTabbedPresenter;
            if (presenterForNewIntermediary != null)
            {
                if (presenterForNewIntermediary.CanDeactivate() == false)
                    return Response.Error;
            }

            Domain.Intermediary.Intermediary intermediary = _service.NewIntermediary();
            // This is resolved on every execution, so whether the list presenter is a shared or a
            // fresh instance depends on how the container registers it.
            IntermediaryListPresenter presenter = _iocContainer.Resolve<IntermediaryListPresenter>();
            presenter.NewItem(intermediary);

            return Response.Success;
        }

        #endregion ICommand Members
    }
}
