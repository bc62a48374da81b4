/*
 * Runs the intermediary logon. It loads intermediaries for the configured territories and, when
 * there are none, requires one to be created in a modal dialog. It then shows the logon dialog,
 * seeded with the intermediary held in the UI context. A confirmed logon refreshes the chosen
 * intermediary and stores it and the user mode in the context, while a cancelled one clears the
 * intermediary. Set Territories and AllowUserMode before Execute.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Process.Intermediary
{
    public class LogonIntermediaryCommand : ICommand
    {
        private readonly IIntermediaryService _service;
        private readonly IApplicationController _appController;
        private readonly IUIContext _context;
        public LogonIntermediaryCommand(
            IIntermediaryService service
            , IApplicationController appController
            , IUIContext context
            )
        {
            _service = service;
            _appController = appController;
            _context = context;
        }

        public Territory[] Territories { get; set; }
        public bool AllowUserMode { get; set; }

        /// <summary>
        /// Executes the logon.
        /// </summary>
        public Response Execute()
        {
            IEntityCollection<Domain.Intermediary.Intermediary> intermediaries = _service.GetAll(true, Territories);

            // if there are no Intermediaries, create one
            if (intermediaries.Count == 0)
            {
                Domain.Intermediary.Intermediary intermediary = _service.NewIntermediary();
                // Cancelling the creation dialog ends the logon with Error before the logon dialog
                // is shown.
                if (!_appController.RunModal<IntermediaryPresenter, Domain.Intermediary.Intermediary>(intermediary))
                {
                    return Response.Error;
                }
            }

            // Get the Intermediary from the context
            Domain.Intermediary.Intermediary intm = _context.GetContext<Domain.Intermediary.Intermediary>();

            LogonParameters parameters = new LogonParameters { Intermediary = intm, Territories = Territories, AllowUserMode = AllowUserMode };
            // Passed by ref, so the dialog can replace parameters, and the chosen intermediary and
            // user mode are read back from it.
            if (_appController.RunModal<LogonPresenter, LogonParameters>(ref parameters, false))
            {
                _service.Refresh(parameters.Intermediary);

                _context.SetContext(parameters.Intermediary);
                _context.SetContext(parameters.UserMode);

                return Response.Success;
            }

            // The cast gives null a type, so SetContext knows which context entry to clear.
            _context.SetContext((Domain.Intermediary.Intermediary)null);

            return Response.Error;
        }
    }
}
