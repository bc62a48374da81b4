/*
 * Exports a work item's contracts to a Finalisor quote server, one quote per eligible contract.
 * Execute uses a server bound through Server if there is one; otherwise it opens and logs on to
 * its own server and saves each populated quote. Results and messages are collected in a single
 * response. For each contract it resolves a brand-specific BaseExportToFinalisor from the
 * container, starts a new quote and lets that exporter populate it. WorkItem must be bound before
 * Execute, and a bound Contract narrows the export to that contract alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Process.Work;
using F4QuoteServer;
using EvvaRex.SalesGear.Domain.Work.Contracts;

namespace EvvaRex.SalesGear.Interop.External
{
    /// <summary>
    /// Export the work item contract to the calculator
    /// </summary>
    public class ExportToFinalisorCommand : IExportToFinalisorCommand, ICommand<Guid>
    {
        #region FIELDS

        private bool _ownSession;
        private IQuoteServer _server;
        private WorkItem _workItem;
        private BaseExportToFinalisor _exportToFinalisorCommand;
        private Contract _contract;

        #endregion

        /// <summary>
        /// Filled by Unity property injection; the getters are private.
        /// </summary>
        [Dependency]
        public IMessagingService MessagingService { private get; set; }

        [Dependency("Interop")]
        public IWorkProvider WorkProvider { private get; set; }

        [Dependency]
        public IUnityContainer IocContainer { private get; set; }


        public Response<Guid> Execute()
        {

            // Disposed in the finally block whether the export succeeds or throws.
            ActivationContext context = new ActivationContext("EvvaRex.Finalisor.manifest");
            try
            {
                // Only a session this command opened itself is saved. With a caller-supplied
                // server, quotes are populated but not saved, and the response keeps its default
                // state, messages and Result.
                _ownSession = _server == null;
                if (_ownSession)
                {
                    _server = new QuoteServerClass();
                    _server.Logon(string.Empty, string.Empty);
                }

                var response = new Response<Guid>();
  
                // Even a single bound contract is skipped unless both AllowExportToFinalisor and
                // Included are true.
                var contracts = _contract == null ? _workItem.Contracts : (IList<Contract>)new[] { _contract };
                foreach (var contract in contracts.Where(contract => contract.Info.AllowExportToFinalisor && contract.Included))
                {
                    try
                    {
                        // Any failure to resolve an exporter for the brand type name skips the
                        // contract without touching the server or the response.
                        _exportToFinalisorCommand = IocContainer.Resolve<BaseExportToFinalisor>(contract.Info.Brand.Type);
                    }
                    catch
                    {
                        //the brand for this contract does not have interop specific implemenation
                        continue;
                    }

                    // Each eligible contract gets a fresh quote before population.
                    _server.New();

                    _exportToFinalisorCommand.Populate(_workItem, contract, _server);

                    if (_ownSession)
                    {
                        try
                        {
                            // Each successful save overwrites Result, and success messages are
                            // written only while Messages is still empty. With contracts A and B,
                            // if B's save throws, Result keeps A's id and State becomes Failure. A
                            // success after a failure leaves State as Failure.
                            response.Result = new Guid(_server.Save());
                            if (response.Messages.Length == 0)
                            {
                                response.State = Status.Success;
                                response.Messages.Append(Properties.Resources.ExportSuccessful);
                                response.LongMessages.AppendFormat(Properties.Resources.ExportSuccessful_Long, _workItem.FullName);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The first failure replaces any success messages with
                            // a failure message; each exception text is appended to the long
                            // messages.
                            if (response.State == Status.Success || response.Messages.Length == 0)
                            {
                                response.State = Status.Failure;
                                response.Messages.Length = 0;
                                response.LongMessages.Length = 0;
                                response.Messages.Append(Properties.Resources.ExportFailed);
                            }

                            response.LongMessages.AppendLine(ex.Message);
                        }
                    }
                }

                return response;

            }
            finally
            {
                if (context != null) context.Dispose();
            }
        }

        #region BINDING PROPERTIES

        public object Server
        {
            // Throws InvalidCastException unless the value implements IQuoteServer.
            set { _server = (IQuoteServer)value; }
        }

        /// <summary>
        /// Required before Execute: it supplies the contracts when Contract is not bound, and it is
        /// passed to every exporter.
        /// </summary>
        public WorkItem WorkItem
        {
            set { _workItem = value; }
        }

        public Contract Contract
        {
            set { _contract = value; }
        }
        #endregion
    }
}
