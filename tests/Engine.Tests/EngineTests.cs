/*
 * Hosts the engine through HostInterop on top of a WorkItemFixture database. It checks that the
 * host can start, log an intermediary in, and create and load a work item from a category. Before
 * HostInterop is resolved, the container needs the application controller, messaging and waiting
 * services, and a UI context holding an intermediary, a user mode and rights. The host is then
 * registered as IInteropHost, and the tab controller is given a tab control. The test ends with
 * PreDispose and disposing the tabs.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The native engine stand-in (stubs/FrontOfficeLibrary) hosted by HostInterop as the program hosts it.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void HostInteropStartsTheEngineLogsInAndCreatesAnInteropWorkItem()
        {
            using (var fixture = new WorkReports.Tests.WorkItemFixture())
            {
                var container = fixture.Container;
                container.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                    .RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager())
                    .RegisterInstance<IWaitingService>(new WaitingService(new RepositoryItemProgressBar(), new BarStaticItem(), new BarEditItem(), new RibbonControl()));
                // The resolved UIContext is also registered as its concrete type, so anything that
                // resolves UIContext directly gets the same context that is filled below.
                var uiContext = (UIContext)container.Resolve<IUIContext>();
                container.RegisterInstance(uiContext);
                var intermediary = container.Resolve<IIntermediaryService>().NewIntermediary();
                intermediary.Code = "4711";
                // The context is filled before HostInterop is resolved, so the host starts with an
                // intermediary, mode and rights already in place.
                uiContext.SetContext(intermediary);
                uiContext.SetContext(UserModes._1);
                uiContext.SetContext(UserRights.None);

                var host = container.Resolve<HostInterop>();
                // Registered after resolving, so components resolved later reach this same host
                // through IInteropHost.
                container.RegisterInstance<IInteropHost>(host);
                // The main window's tabs, which 042 MainView gives the controller.
                var tabs = new DevExpress.XtraTab.XtraTabControl();
                ((TabController)container.Resolve<IApplicationController>().TabController).TabControl = tabs;
                Assert.NotNull(host.RootPlugin);
                // Log-in must succeed with the same intermediary and mode that the context holds.
                Assert.True(host.Login(intermediary, UserModes._1, false));

                // The category is picked from the read-only repository by its id; First throws if
                // the reference data lacks that category.
                var category = container.Resolve<IReadOnlyRepository<CategoryInfo>>().GetAll().First(c => c.Id == "UT_QUOTE_NAM");
                var builder = container.Resolve<WorkProvider>().Create(category, intermediary, false);
                // The builder must produce a WorkItem whose primary intermediary is the one that
                // logged in, and the host must then load it.
                var workItem = builder.Create(null);

                Assert.IsType<WorkItem>(workItem);
                Assert.Same(intermediary, workItem.PrimaryIntermediary);
                Assert.True(host.LoadWork(workItem));
                Assert.True(host.UseDriver("SIEBEL", "<Application/>", workItem));
                host.PreDispose();
                // Unhooks the controller from Application.Idle.
                tabs.Dispose();
            }
        }
    }
}
