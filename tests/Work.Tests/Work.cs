using System;
using System.Configuration;
using System.Data.Common;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Resolver;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Main;
using Unity;
using Unity.Lifetime;
using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;

namespace Work.Tests
{
    /// <summary>
    /// A new database (Domain.Tests' Domain) with the work services wired as the program (026 Configuration) wires
    /// them, a logged-on intermediary, and the reference rows of one brand: one contract offering the products
    /// "Flexible Plan" (may be followed by "Tax Free Plan") and "Tax Free Plan" (may be followed by the flexible
    /// plan, and by itself again). The category INV opens that brand and needs a start date.
    /// </summary>
    public sealed class Work : IDisposable
    {
        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();
        public readonly Messages Messages = new Messages();

        public Work()
        {
            Container.RegisterInstance<IMessagingService>(Messages)
                .RegisterInstance<IWaitingService>(new Waiting())
                .RegisterInstance<string>("ApplicationName", "Front Office")
                .RegisterType<IWorkService, WorkService>(new ContainerControlledLifetimeManager())
                .RegisterType<IWorkProvider, WorkProvider>("Native", new ContainerControlledLifetimeManager())
                .RegisterType<IPartyListView, PartyListView>()
                .RegisterType<IIntermediaryListView, IntermediaryListView>()
                .RegisterType<IWorkListView, WorkListView>()
                .RegisterType<ICategoryWorkView, CategoryWorkView>()
                .RegisterType<CategoryWorkPresenter>(new ContainerControlledLifetimeManager())
                // The windows' controller (019) needs a main window; nothing these tests run calls it.
                .RegisterFactory<IApplicationController>(c => null)
                .RegisterType<ICreateNewWorkView, NewWorkView>();

            Sql("INSERT INTO CategoryInfo (Id, Description, SubType, CanLoad, Interop, InfoId, RequireStartDate) VALUES (@p0, @p1, 0, 1, 0, 1, @p2)", "INV", "Investments", true);
            Sql("INSERT INTO BrandInfo (Id, Type, NameEnglish) VALUES (1, @p0, @p0)", "Max");
            Sql("INSERT INTO ContractInfo (Id, ClassName, BrandId, AllowMultipleProducts, AllowPerson, AllowInstitution) VALUES (1, @p0, 1, 1, 1, 1)", "ContractInfo");
            Product(1, "SA_LISP_INV02_STANDALONE", "Flexible Plan");
            Product(2, "SA_LISP_RAP02_RA", "Tax Free Plan");
            Sql("INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (1, 1, 2, 0), (2, 2, 1, 0), (3, 2, 2, 1)");

            Intermediary = _domain.Intermediaries.NewIntermediary();
            Intermediary.Code = "4711";
            Intermediary.Person = _domain.Parties.New<Person>();
            Intermediary.Person.Surname = "Mokoena";
            Intermediary.SalesOffice = _domain.Intermediaries.NewSalesOffice();
            Intermediary.SalesOffice.Territory = Territories.SouthAfrica;
            _domain.Intermediaries.SaveChanges(Intermediary);
            Container.Resolve<IUIContext>().SetContext(Intermediary);

            // The test host has no entry assembly, so Mono's settings provider reads no configuration file: the
            // build version is set as the program's configuration sets it.
            var settings = typeof(WorkService).Assembly.GetType("EvvaRex.SalesGear.Domain.Work.Properties.Settings");
            ((ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null))["BuildVersion"] = "5.2.1.0";
        }

        public IUnityContainer Container
        {
            get { return _domain.Container; }
        }

        public Intermediary Intermediary { get; private set; }

        public IWorkService Service
        {
            get { return Container.Resolve<IWorkService>(); }
        }

        public CategoryInfo Category(string id)
        {
            return Container.Resolve<IRepository<CategoryInfo, string>>().GetById(id);
        }

        /// <summary>
        /// A new quotation of the category INV for the intermediary, stamped with the program's version as the
        /// new-work wizard stamps it.
        /// </summary>
        public WorkItem NewItem(string description)
        {
            var item = (WorkItem)Container.Resolve<IWorkProvider>("Native").Create(Category("INV"), Intermediary, false).Create(DateTime.Today);
            item.Description = description;
            item.VersionNumber = "5.2.1.0";
            return item;
        }

        /// <summary>
        /// The program's shell as 026 (ViewConfiguration, Configuration) and 042 (BootStrapInternal) register it: the
        /// main window, in whose tabs the editor opens.
        /// </summary>
        public IApplicationController Shell()
        {
            ViewConfiguration.Configure(Container);
            Container.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                .RegisterInstance<IMainView>(Container.Resolve<MainView>())
                .RegisterType<IMessagePresenter, MessagePresenter>(new ContainerControlledLifetimeManager());
            // The main presenter hands the main window's tabs and ribbon to the controller.
            Container.Resolve<IMainPresenter>();
            var shell = Container.Resolve<IApplicationController>();
            shell.TabController.MessagePresenter = Container.Resolve<IMessagePresenter>();
            return shell;
        }

        private void Product(int id, string code, string name)
        {
            Sql("INSERT INTO ProductInfo (Id, ClassName, ProductCode, NameEnglish, Description, SubCategory, DisplayOrder, Active) VALUES (@p0, @p1, @p2, @p3, @p3, @p4, @p0, 1)", id, "ProductInfo", code, name, "DiscLISP");
            Sql("INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (1, @p0)", id);
        }

        private void Sql(string sql, params object[] values)
        {
            DbCommand command = Container.Resolve<SessionManager>().Connection.CreateCommand();
            command.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            _domain.Dispose();
        }
    }
}
