/*
 * Exports unit trust work items through the export command and reads the results back from the
 * quote server. The tests check the client, product, benefit, fund and commission details, the
 * quote language under an Afrikaans culture, that a contract not allowed for export is left out,
 * and that the Greenlight exporter fills in a quote's category. NewWorkItem adds a brand, then
 * rewrites every contract and fund-group row with raw SQL so that the export flag and codes are
 * known. Export registers the command, its messaging service, a null work provider and the
 * exporter under the brand's name, then runs the command. The static constructor sets two
 * application settings once for every test in the class.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Threading;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using F4QuoteServer;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// A unit trust quote exported to the Finalisor (the F4QuoteServer stand-in) as "Save &amp; Finalise" does it:
    /// the program's export command with the brand's exporter (026 Configuration).
    /// </summary>
    public class FinalisorTests
    {
        /// <summary>
        /// Runs once, before any test of the class. The settings object is looked up by name on the
        /// command's assembly, and its Default instance is changed in memory for this process only,
        /// because nothing calls Save.
        /// </summary>
        static FinalisorTests()
        {
            // The program's config holds these (Mono's test host reads no application settings).
            var settings = (ApplicationSettingsBase)typeof(ExportToFinalisorCommand).Assembly
                .GetType("EvvaRex.SalesGear.Interop.External.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["Version"] = "3.1.0.0";
            settings["Stage"] = "Production";
        }

        private static Response<Guid> Export(WorkReports.Tests.WorkItemFixture fixture, WorkItem workItem)
        {
            // The exporter is registered under the same brand code that AddBrand uses, and the
            // named IWorkProvider factory returns null. These are the registrations the command is
            // resolved with.
            fixture.Container.RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager())
                .RegisterFactory<IWorkProvider>("Interop", c => null)
                .RegisterType<IExportToFinalisorCommand, ExportToFinalisorCommand>()
                .RegisterType<BaseExportToFinalisor, ExportUnitTrustToFinalisor>("UT_QUOTE_SA");
            var export = fixture.Container.Resolve<IExportToFinalisorCommand>();
            export.WorkItem = workItem;
            // The response's Result is the Guid of the saved quote, which QuoteServerClass.Saved
            // looks up below; Guid.Empty means nothing was exported.
            return export.Execute();
        }

        private static WorkItem NewWorkItem(WorkReports.Tests.WorkItemFixture fixture, bool allowExport)
        {
            // The premium of 250000 given here is the value the benefit assertion expects.
            fixture.AddBrand("UT_QUOTE_SA", "InvestmentProductInfo", "RetirementProduct", "SA_LISP_UT_PRESPEN", 250000m, 1.5m, 1.2m);
            var session = fixture.Container.Resolve<SessionManager>().Session;
            // Updates every ContractInfo row, so whichever contract the brand uses gets the export
            // flag and the product code 'UT_PRES' that the product assertion checks.
            session.CreateSQLQuery("UPDATE ContractInfo SET AllowExportToFinalisor = :allow, FinalisorCode = 'UT_PRES'").SetParameter("allow", allowExport).ExecuteUpdate();
            session.CreateSQLQuery("UPDATE ContractGroupFundInfo SET ContractGroup = :group").SetParameter("group", ContractGroupTypes.id_UTSA).ExecuteUpdate();
            // The title, names and gender given here come back on the quote's client; only the
            // surname and gender are asserted.
            return fixture.NewWorkItem(Titles.Ms, "Lerato", "Dube", Genders.Female);
        }

        [Fact]
        public void AWorkItemsClientAndProductArriveAtTheFinalisor()
        {
            using (var fixture = new WorkReports.Tests.WorkItemFixture())
            {
                var workItem = NewWorkItem(fixture, true);

                var response = Export(fixture, workItem);

                Assert.Equal(Status.Success, response.State);
                var quote = QuoteServerClass.Saved(response.Result);
                // Single throws unless the quote has exactly one client.
                var client = (IQuoteClient)quote.Clients.Cast<ICustomClient>().Single();
                Assert.Equal("Dube", client.Surname);
                Assert.Equal(TxGenderGroup.TxGenderFemale, client.Gender);
                Assert.NotNull(client.Roles.FindByCode("FM"));
                var product = (IQuoteProduct2)quote.Product;
                Assert.Equal("UT_PRES", product.ProductCode);
                var benefit = (QuoteUTSingleInvClass)product.Benefits.Cast<IBaseBenefit>().Single();
                Assert.Equal(250000m, benefit.Premium);
                Assert.Equal(TxPayMethod.tm_EFT, benefit.PayMethod);
                Assert.Equal("Balanced Fund", benefit.Portfolios.Cast<QuotePortfolio>().Single().FundDescr);
                Assert.Equal("INIT_ADV_FEE", ((ICommissionItem)benefit.CommissionLst.Cast<object>().Single()).CommissionCode);
            }
        }

        [Fact]
        public void AQuoteExportedUnderAnAfrikaansCultureIsAnAfrikaansQuote()
        {
            // The thread's culture is saved before it is changed and restored in the finally
            // block, so later tests on this thread do not run under af-ZA.
            var culture = Thread.CurrentThread.CurrentCulture;
            using (var fixture = new WorkReports.Tests.WorkItemFixture())
            {
                var workItem = NewWorkItem(fixture, true);
                // The log-on (003 MainPresenter.Login) sets a copy of the user's culture.
                Thread.CurrentThread.CurrentCulture = (CultureInfo)new CultureInfo("af-ZA").Clone();
                try
                {
                    Assert.Equal("AF", QuoteServerClass.Saved(Export(fixture, workItem).Result).LangID);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void AContractTheFinalisorDoesNotTakeIsLeftOut()
        {
            using (var fixture = new WorkReports.Tests.WorkItemFixture())
            {
                var response = Export(fixture, NewWorkItem(fixture, false));

                // With the export flag off, the command still returns a response, but with an
                // empty Guid and no messages, so the skipped contract is not reported as an error.
                Assert.Equal(Guid.Empty, response.Result);
                Assert.Equal(0, response.Messages.Length);
            }
        }

        [Fact]
        public void AGreenlightContractExportsThroughItsEngineContractIntoTheQuoteServer()
        {
            using (var fixture = new WorkReports.Tests.WorkItemFixture())
            {
                var workItem = NewWorkItem(fixture, true);
                var container = fixture.Container;
                // This is the same preparation HostInterop needs in the engine test: controller,
                // messaging and waiting services, then the context, all before the host is
                // resolved.
                container.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                    .RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager())
                    .RegisterInstance<IWaitingService>(new WaitingService(new RepositoryItemProgressBar(), new BarStaticItem(), new BarEditItem(), new RibbonControl()));
                var uiContext = (UIContext)container.Resolve<IUIContext>();
                uiContext.SetContext(workItem.PrimaryIntermediary);
                uiContext.SetContext(UserModes._1);
                uiContext.SetContext(UserRights.None);
                var host = container.Resolve<HostInterop>();
                container.RegisterInstance<IInteropHost>(host);
                // The main window's tabs, which 042 MainView gives the controller.
                var tabs = new DevExpress.XtraTab.XtraTabControl();
                ((TabController)container.Resolve<IApplicationController>().TabController).TabControl = tabs;
                try
                {
                    workItem.AdviceCollection.Add(container.Resolve<AdviceItem>());
                    var contract = container.Resolve<GreenlightContract>();
                    ((EvvaRex.SalesGear.Domain.Work.Contracts.Contract)contract).Info = workItem.Contracts.Single().Info;
                    Assert.NotNull(contract.Wrapper);
                    var server = new QuoteServerClass();
                    // The server gets an empty log-on and a new quote before Populate fills it in.
                    server.Logon(string.Empty, string.Empty);
                    server.New();

                    container.Resolve<ExportGreenlightToFinalisor>().Populate(workItem, contract, server);

                    Assert.Equal("GLT_SA", server.QuoteData.WorkItemCategory);
                }
                finally
                {
                    // PreDispose and disposing the tabs sit in the finally block, so the host and
                    // the tab controller are released even when an assertion fails.
                    host.PreDispose();
                    // Unhooks the controller from Application.Idle.
                    tabs.Dispose();
                }
            }
        }
    }
}
