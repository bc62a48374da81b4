/*
 * Registers the services the contract needs in a test domain's container and gives the UI context
 * an intermediary, a user mode and rights. It then registers the resolved interop host before
 * resolving the contract. The test checks three stages: the contract refuses to calculate with no
 * product, still refuses once a product is active on a person but has no cover amount, and
 * calculates once a cover amount is set. The finally block shuts the host down and disposes the
 * tab control, so the test domain can be torn down.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace RiskTests
{
    /// <summary>
    /// The Greenlight contract quotes through the native engine's risk contract, which HostInterop creates in the engine
    /// stand-in (stubs/FrontOfficeLibrary) as the program hosts it.
    /// </summary>
    public class GreenlightContractTests
    {
        [Fact]
        public void AGreenlightContractCalculatesThroughTheEngineOnceAProductCoversAPerson()
        {
            // Leaving the using block disposes the domain and the container built for this test.
            using (var domain = new Domain.Tests.Domain())
            {
                var container = domain.Container;
                // The services with a ContainerControlledLifetimeManager are singletons in this
                // container, so the host, the controller and the contract all share one work
                // service, controller and messaging service. The waiting service gets DevExpress
                // bar items that nothing displays.
                container.RegisterType<ICodeHelper, CodeHelper>()
                    .RegisterType<IWorkService, WorkService>(new ContainerControlledLifetimeManager())
                    .RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                    .RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager())
                    .RegisterInstance<IWaitingService>(new WaitingService(new RepositoryItemProgressBar(), new BarStaticItem(), new BarEditItem(), new RibbonControl()));
                var uiContext = (UIContext)container.Resolve<IUIContext>();
                uiContext.SetContext(domain.Intermediaries.NewIntermediary());
                uiContext.SetContext(UserModes._1);
                uiContext.SetContext(UserRights.None);
                // The host is registered as IInteropHost only after it is resolved, so the
                // contract resolved later gets this same instance, the one the finally block shuts
                // down.
                var host = container.Resolve<HostInterop>();
                container.RegisterInstance<IInteropHost>(host);
                // The main window's tabs, which 042 MainView gives the controller.
                var tabs = new DevExpress.XtraTab.XtraTabControl();
                ((TabController)container.Resolve<IApplicationController>().TabController).TabControl = tabs;
                try
                {
                    var person = domain.Parties.New<Person>();
                    person.FirstNames = "Thabo";
                    person.Surname = "Nkosi";
                    domain.Parties.SaveChanges(person);

                    var contract = container.Resolve<GreenlightContract>();
                    // With no product yet, Calculate returns false.
                    Assert.False(contract.Calculate());
                    // GetProduct returns the product for this code on the person. BackEndCode
                    // holds the second code the ProductCode carries.
                    var product = contract.GetProduct(null, new ProductCode("GL_LIFE") { BackEndCode = "LIFE" }, person);
                    Assert.True(product.IsActive());
                    // An active product with no cover amount still does not calculate.
                    Assert.False(contract.Calculate());
                    product.CoverAmount = 1000000;
                    // A cover amount of 1 000 000 is enough for the engine to calculate.
                    Assert.True(contract.Calculate());
                }
                finally
                {
                    // Stops the engine: Mono can't unload the test domain with its objects still held.
                    host.PreDispose();
                    // Unhooks the controller from Application.Idle.
                    tabs.Dispose();
                }
            }
        }
    }
}
