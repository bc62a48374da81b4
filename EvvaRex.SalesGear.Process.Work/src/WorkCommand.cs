/*
 * Base for commands that act on work items. Dependencies are injected through the container before
 * Execute runs, and subclasses pick a work provider by category and state.
 */
using System;
using Unity;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Process.Work
{
    public abstract class WorkCommand : ICommand
    {
        public abstract Response Execute();

        /// <summary>
        /// The factory runs first, then a two-step wait indicator covers the injection of the
        /// command's dependencies. Execute runs only after the indicator is disposed.
        /// </summary>
        public static Response ExecuteHelper<T>(Func<T> command, IUnityContainer iocContainer) where T: WorkCommand
        {
            var waitingService = iocContainer.Resolve<IWaitingService>();
            var workCommand = command();
            using (var busyWaiting = waitingService.Start(2))
            {
                busyWaiting.Step();
                iocContainer.BuildUp(workCommand);
                busyWaiting.Step();
            }
            return workCommand.Execute();
        }

        /// <summary>
        /// Setters are public so the container can inject values, while getters are protected so
        /// only subclasses read the dependencies.
        /// </summary>
        [Dependency]
        public IUnityContainer IocContainer
        {
            protected get;
            set;
        }


        [Dependency]
        public IWorkService WorkService { protected get; set; }

        protected IWorkProvider GetProvider(CategoryInfo category, ItemState state)
        {
            var waitingService = IocContainer.Resolve<IWaitingService>();
            using (waitingService.Start(1))
            {
                // Example: a category that is not interop, in the quotation state, gets the Native
                // provider; the same category in any other state, or any interop category, gets
                // the Interop provider.
                return (category.Interop || state != ItemStates.Quotation) ?
                        IocContainer.Resolve<IWorkProvider>("Interop") : 
                        IocContainer.Resolve<IWorkProvider>("Native");
            }
        }
    }
}
