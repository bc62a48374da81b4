using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Windows.Core;
using Unity;
using Unity.Lifetime;

namespace WorkTests
{
    /// <summary>
    /// The client and intermediary domain (Domain.Tests' Domain, a new database on the SQL Server stand-in) with the
    /// work domain wired as the program wires it (026 Configuration and StrategyConfiguration). CalcDatabase keeps one
    /// connection for the process, to UserData.mdf in the DataDirectory through its CalcDB setting: that is one
    /// database of its own, built from the same scripts. Mono's settings provider reads no application settings from
    /// a test assembly's config (there is no entry assembly), so the settings the program's config would hold are set
    /// here: CalcDB and the build version work items are exported and imported with.
    /// </summary>
    public sealed class Work : IDisposable
    {
        private static readonly global::Data.Tests.Database Limits = new global::Data.Tests.Database();
        private readonly global::Domain.Tests.Domain _domain = new global::Domain.Tests.Domain();

        static Work()
        {
            string database = new SqlConnectionStringBuilder(Limits.ConnectionString).AttachDBFilename;
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.GetDirectoryName(database));
            Settings(typeof(CalcDatabase))["CalcDB"] = Limits.ConnectionString.Replace(database, "{0}");
            Settings(typeof(WorkService))["BuildVersion"] = "3.1.0.0";
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Limits.Dispose();
        }

        private static ApplicationSettingsBase Settings(Type type)
        {
            var settings = type.Assembly.GetType(type.Assembly.GetName().Name + ".Properties.Settings");
            return (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null, null);
        }

        public Work()
        {
            // 026 Configuration.
            Container.RegisterType<IWorkService, WorkService>(new ContainerControlledLifetimeManager())
                .RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager())
                .RegisterType<ICodeHelper, CodeHelper>(new ContainerControlledLifetimeManager())
                .RegisterType<Contract, SimpleContract>("Simple")
                .RegisterType<Product, SimpleInvestmentProduct>("InvestmentProduct")
                .RegisterType<Agreement, SingleAgreement>(AgreementType.Single.ToString())
                .RegisterType<Agreement, RecurringAgreement>(AgreementType.Recurring.ToString())
                .RegisterType<Role, ContractingPartyRole>(RoleType.ContractingParty.ToString());
            // 026 StrategyConfiguration, the generic products.
            Container.RegisterInstance<AdminFeeDiscountsStrategy>("Default", new AdminFeeDiscountsStrategy(DefaultProduct.GetAdminFeeDiscounts))
                .RegisterInstance<DefaultStartDateStrategy>("Default", new DefaultStartDateStrategy(DefaultAgreement.GetDefaultStartDate))
                .RegisterInstance<MinStartDateStrategy>("Default", new MinStartDateStrategy(DefaultAgreement.GetMinStartDate))
                .RegisterInstance<MaxStartDateStrategy>("Default", new MaxStartDateStrategy(DefaultAgreement.GetMaxStartDate))
                .RegisterInstance<MinPaymentStrategy>("DefaultSingle", new MinPaymentStrategy(DefaultAgreement.GetMinSinglePayment))
                .RegisterInstance<MaxPaymentStrategy>("Default", new MaxPaymentStrategy(DefaultAgreement.GetMaxPayment))
                .RegisterInstance<MinPaymentStrategy>("DefaultRecurring", new MinPaymentStrategy(DefaultAgreement.GetMinRecurringPayment))
                .RegisterInstance<AllowedPremiumIncreaseStrategy>("Default", new AllowedPremiumIncreaseStrategy(DefaultAgreement.GetAllowedPremiumIncreases))
                .RegisterInstance<RemunerationStrategy>("Default", new RemunerationStrategy(DefaultRemuneration.GetRemunerationsAllowed));
        }

        public IUnityContainer Container
        {
            get { return _domain.Container; }
        }

        public global::Domain.Tests.Domain Domain
        {
            get { return _domain; }
        }

        public IWorkService Works
        {
            get { return Container.Resolve<IWorkService>(); }
        }

        public void Dispose()
        {
            _domain.Dispose();
        }
    }
}
