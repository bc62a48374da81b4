/*
 * Opens a stored work item in the UI, given either the item itself or its Id. The open items are
 * kept as a shared list in the UI context, so the same item is not loaded twice. Each item removes
 * itself from the list when it closes.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Process.Work;
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class LoadWorkCommand : WorkCommand
    {
        protected BaseWorkItem _workItem;
        private readonly Guid _id;

        /// <summary>
        /// The parameterless constructor is the one the container uses. It sets neither an Id nor
        /// an item.
        /// </summary>
        [InjectionConstructor]
        public LoadWorkCommand()
        {
        }

        public LoadWorkCommand(Guid id)
        {
            _id = id;
        }

        public LoadWorkCommand(BaseWorkItem workItem)
        {
            _workItem = workItem;
        }

        public override Response Execute()
        {
            using (IBusyWaiting waiting = IocContainer.Resolve<IWaitingService>().Start(2))
            {
                // An Id given to the constructor takes precedence, and the item is fetched again
                // on each Execute.
                if (_id != Guid.Empty)
                {
                    _workItem = WorkService.GetById(_id);
                }

                // Refuses items that are missing, not loadable (by category or by item), or
                // read-only.
                if (_workItem == null || !_workItem.Category.CanLoad || !_workItem.CanLoad || _workItem.State == ItemStates.ReadOnly)
                {
                    return Response.Error;
                }

                
                var uiContext = IocContainer.Resolve<IUIContext>();
                // Creates the shared open-items list the first time, so later commands see the
                // same list.
                var openItems = uiContext.GetContext<List<BaseWorkItem>>();
                if(openItems == null)
                {
                    openItems = new List<BaseWorkItem>();
                    uiContext.SetContext<List<BaseWorkItem>>(openItems);
                }
                // An item already open is reported to the user and not loaded again.
                if(openItems.IndexOf(_workItem) > -1)
                {
                    var messagingService = IocContainer.Resolve<IMessagingService>();
                    messagingService.Show(string.Format(Properties.Resources.ReloadWorkItem, _workItem));
                    return Response.Error;
                }

                // Registers removal on close before adding, so a closed item can be loaded again
                // later.
                _workItem.Closing += (sender, e) => openItems.Remove(_workItem);
                openItems.Add(_workItem);

                waiting.Step();

                GetProvider(_workItem.Category, _workItem.State).Load(_workItem);
                _workItem.Validate();

                waiting.Step();

                var menu = IocContainer.Resolve<ApplicationMenuPresenter>();
                menu.WorkItemLoaded(_workItem);
                return Response.Success;
            }
        }

    }
}
