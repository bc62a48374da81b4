/*
 * Builds the application's Unity container in one pass at startup. It runs the view and strategy
 * setup and the presenter mappings, registers a factory for the intermediary profile, runs one
 * long fluent registration chain, and finally resolves and configures the command registry. The
 * chain mixes container-wide singletons, such as the presenters, services, HostInterop, UIContext
 * and SessionManager, with types that are built new on every resolve and with named registrations.
 * In a named registration the name is the key that picks a subclass at resolve time, such as
 * "Simple" for Contract or an enum's ToString() for Agreement, Role and AdviceItem. Several keys
 * share one implementation: SingleAgreement is used for Single, Withdrawal and Payment, and
 * ExportGalaxyToFinalisor for both GLX_SA and GLX_NAM. Order matters because a registration with
 * the same type and name replaces an earlier one, and the registry is resolved only after the
 * whole chain has run.
 */
using System;
using Unity;
using Unity.Lifetime;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Data.Upgrade;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Plugin.Spotlight;
using EvvaRex.SalesGear.Plugin.XPlanAPI;
using EvvaRex.SalesGear.Plugin.Activate;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Reporting.HealthSolutions;
using EvvaRex.SalesGear.Reporting.IAT;
using EvvaRex.SalesGear.Reporting.BERNI;
using EvvaRex.SalesGear.Reporting.Ixbezo;
using EvvaRex.SalesGear.Reporting.Galaxy;

namespace EvvaRex.SalesGear.Reference.Resolver
{
    /// <summary>
    /// Single entry point that wires views, strategies, presenters and every container registration
    /// for the application.
    /// </summary>
    public static class Configuration
	{
		/// <summary>
		/// Run once at startup on the root container. The command registry is resolved last, so
		/// that any services its commands depend on are registered before it configures them.
		/// </summary>
		public static void Configure(IUnityContainer iocContainer)
		{
			// View and strategy registrations come first so that registrations made later in this
			// method can replace any of theirs for the same type and name.
			ViewConfiguration.Configure(iocContainer);
			// Gets the same container as the view setup, so both sets of registrations land in one
			// registry that the fluent chain below then extends. Because it runs second, a
			// registration it makes with a type and name the view setup already used replaces the
			// view's.
			StrategyConfiguration.Configure(iocContainer);
			// Takes no container argument, so whatever mapping it builds is held outside
			// iocContainer. It runs before the presenter types are registered as singletons below.
			// Role names elsewhere in this method join enum text with a suffix: RoleType.LC gives
			// "LC" for ProductRole, and RoleType.LC + "_Risk" gives "LC_Risk" for LifeCoveredRole.
			PresenterMappings.Configure();

			// The profile comes from whichever intermediary the UI context holds at resolve time,
			// so it should only be resolved once an intermediary context is set.
			iocContainer.RegisterFactory<IIntermediaryProfile>(c => c.Resolve<IUIContext>().GetContext<Intermediary>().Profile);

			// ContainerControlledLifetimeManager makes each of these one shared instance for the
			// container's life. Types registered without it, such as the repositories, reports and
			// domain types, get a new instance on every resolve.
			iocContainer.RegisterType<ApplicationMenuPresenter>(new ContainerControlledLifetimeManager())
				.RegisterType<PartyListPresenter>(new ContainerControlledLifetimeManager())
				.RegisterType<CategoryWorkPresenter>(new ContainerControlledLifetimeManager())
                .RegisterType<CategorySubmissionPresenter>(new ContainerControlledLifetimeManager())
                .RegisterType<IntermediaryListPresenter>(new ContainerControlledLifetimeManager())

				.RegisterType(typeof(IPartyService<>), typeof(PartyService<>), new ContainerControlledLifetimeManager())
				.RegisterType<IPartyService, PartyService>(new ContainerControlledLifetimeManager())
				.RegisterType<IWorkService, WorkService>(new ContainerControlledLifetimeManager())
				.RegisterType<ISubmissionService, SubmissionService>(new ContainerControlledLifetimeManager())
				.RegisterType<IIntermediaryService, IntermediaryService>(new ContainerControlledLifetimeManager())

				.RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager())
				.RegisterType<IDateTimeService, DateTimeService>(new ContainerControlledLifetimeManager())
				.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
				// A mapping without a lifetime resolves its type's registration, so each contract here
				// and the classes that take HostInterop or UIContext itself share the one instance.
				.RegisterType<HostInterop>(new ContainerControlledLifetimeManager())
				.RegisterType<IInteropHost, HostInterop>()
				.RegisterType<IInteropDriver, HostInterop>()
				.RegisterType<IPreDisposable, HostInterop>()

                .RegisterType<IWorkProvider, EvvaRex.SalesGear.Interop.Work.WorkProvider>("Interop", new ContainerControlledLifetimeManager())
                .RegisterType<IWorkProvider, EvvaRex.SalesGear.Presentation.Work.WorkProvider>("Native", new ContainerControlledLifetimeManager())

				.RegisterType<SessionManager>(new ContainerControlledLifetimeManager())
				
                .RegisterType<UIContext>(new ContainerControlledLifetimeManager())
                .RegisterType<IUIContext, UIContext>()
				
				// Plugins
				.RegisterType<IPluginService, XPlanAPIPluginService>(new ContainerControlledLifetimeManager())
				.RegisterType<ICanDeleteParty, RelationshipCanDeleteParty>("Relationship")
				.RegisterType<ICanDeleteParty, WorkItemCanDeleteParty>("WorkItem")
				.RegisterType<ICanDeleteParty, IntermediaryCanDeleteParty>("Intermediary")

				// Upgrade Process Commands
				.RegisterType<ICommandLine, Upgrade>("SYSDATA")
				.RegisterType<ICommandLine, UpgradeByDate>("SYSDATA")

				.RegisterType<IContactValidation, ContactValidation>(new ContainerControlledLifetimeManager())

                .RegisterType<IExportToFinalisorCommand, ExportToFinalisorCommand>()

				.RegisterType<ICommandLine, LoadFromDiscCommand>("DISC")

				.RegisterType<ICommandLine, CodeHelper>("OMQC")
                .RegisterType<ICommandLine, EvvaRex.SalesGear.Plugin.Spotlight.CommandLine>("SPOTLIGHT", new ContainerControlledLifetimeManager())
                .RegisterType<ICommandLine, EvvaRex.SalesGear.Plugin.Activate.CommandLine>("SIEBEL", new ContainerControlledLifetimeManager())
                .RegisterType<ICommandLine, Upgrade>("SYSDATA")
				.RegisterType<ICodeHelper, CodeHelper>(new ContainerControlledLifetimeManager())
				.RegisterType<IProxyObject<IPluginService>, EvvaRex.SalesGear.Plugin.Spotlight.ProxyPlugin>("SPOTLIGHT")
                .RegisterType<IProxyObject<IPluginService>, EvvaRex.SalesGear.Plugin.Activate.ProxyPlugin>("ACTIVATE")
                .RegisterType<IProxyObject<IPluginService>, EvvaRex.SalesGear.Plugin.XPlanAPI.ProxyPlugin>("XPLAN")

				.RegisterType(typeof(IRepository<,>), typeof(Repository<,>))
				.RegisterType(typeof(IReadOnlyRepository<>), typeof(ReadOnlyRepository<>))
                .RegisterType<EvvaRex.SalesGear.Reporting.HealthSolutions.Comparison>()
                .RegisterType<EvvaRex.SalesGear.Reporting.HealthSolutions.Indiv>()
                .RegisterType<IncomeAnalysisReport>()
                .RegisterType<InvestmentAnalysisReport>()
                .RegisterType<EvvaRex.SalesGear.Reporting.BERNI.Report>()
                .RegisterType<EvvaRex.SalesGear.Reporting.Ixbezo.Report>()
                .RegisterType<EvvaRex.SalesGear.Reporting.Galaxy.ULAReport>()
                .RegisterType<EvvaRex.SalesGear.Reporting.Galaxy.InvRAPFReport>()
				.RegisterType<EvvaRex.SalesGear.Reporting.RAT.Report>()

                .RegisterType<Contract, SimpleContract>("Simple")
				.RegisterType<Contract, GreenlightContract>("Greenlight")

				.RegisterType<Product, SimpleInvestmentProduct>("InvestmentProduct")
				.RegisterType<Product, RetirementAnnuityProduct>("RetirementAnnuityProduct")
				.RegisterType<Product, AnnuityProduct>("AnnuityProduct")
				.RegisterType<Product, RetirementProduct>("RetirementProduct")
				.RegisterType<Product, RiskProduct>("RiskProduct")

				.RegisterType<Agreement, SingleAgreement>(AgreementType.Single.ToString())
				.RegisterType<Agreement, RecurringAgreement>(AgreementType.Recurring.ToString())
				.RegisterType<Agreement, AnnuityAgreement>(AgreementType.Annuity.ToString())
				.RegisterType<Agreement, TransferAgreement>(AgreementType.Transfer.ToString())
                .RegisterType<Agreement, EvvaRex.SalesGear.Interop.Risk.RiskRecurringAgreement>(AgreementType.RiskRecurring.ToString())
				.RegisterType<Agreement, SingleAgreement>(AgreementType.Withdrawal.ToString())
				.RegisterType<Agreement, SingleAgreement>(AgreementType.Payment.ToString())
				.RegisterType<Withdrawal, InvestmentWithdrawal>("Investment")
				.RegisterType<Withdrawal, AnnuityWithdrawal>("Annuity")
				.RegisterType<Withdrawal, GuaranteedWithdrawal>("Guaranteed")

                .RegisterType<Role, ContractingPartyRole>(RoleType.ContractingParty.ToString())
                .RegisterType<Role, LifeCoveredRole>(RoleType.LC + "_Risk")
				.RegisterType<Role, ProductRole>(RoleType.LC.ToString())
				.RegisterType<Role, AdviceRole>(RoleType.AC.ToString())
				
				.RegisterType<BaseExportToFinalisor, ExportGalaxyToFinalisor>("GLX_SA")
                .RegisterType<BaseExportToFinalisor, ExportGalaxyToFinalisor>("GLX_NAM")
                .RegisterType<BaseExportToFinalisor, ExportMaxToFinalisor>("MAX_SA")
                .RegisterType<BaseExportToFinalisor, ExportMaxToFinalisor>("MAX_NAM")
                .RegisterType<BaseExportToFinalisor, ExportGreenlightToFinalisor>("GLT_SA")

				.RegisterType<BaseExportToFinalisor, ExportUnitTrustToFinalisor>("UT_QUOTE_SA")
                .RegisterType<BaseExportToFinalisor, ExportEldaLixToFinalisor>("TELRIVIO_SA")
                .RegisterType<BaseExportToFinalisor, ExportEldaLixToFinalisor>("TELRIVIO_SA_TRF")
                
                .RegisterType<AdviceItem, AdviceItem>(AdviceItemType.Base.ToString())
                .RegisterType<AdviceItem, RiskAdviceItem>(AdviceItemType.Risk.ToString())

                .RegisterType<Need, BuySellNeed>("BuyAndSell")
                .RegisterType<Need, BusinessContingencyNeed>("BusinessContingency")
                .RegisterType<Need, BusinessOverheadsReplacerNeed>("BusinessOverheads")
                .RegisterType<Need, KeyPersonNeed>("KeyPerson")

				.RegisterType<Recommendation, LumpsumRecommendation>("LumpSum")
                .RegisterType<Recommendation, DisabilityAcceleratorRecommendation>("DisabilityAccelerator")
                .RegisterType<Recommendation, FutureCoverRecommendation>("FutureCover")
                .RegisterType<Recommendation, IncomeRecommendation>("Income")
                .RegisterType<Recommendation, TraumaAcceleratorRecommendation>("TraumaAccelerator");


            // Resolved through the container so the registry's own dependencies are injected;
            // Configure must still be called explicitly to fill in the command map.
            EvvaRex.SalesGear.Presentation.Main.CommandRegistry r = iocContainer.Resolve<EvvaRex.SalesGear.Presentation.Main.CommandRegistry>();
            // This is the last statement, so every named ICommandLine handler registered above
            // (SYSDATA, DISC, OMQC, SPOTLIGHT, SIEBEL) is already in the container when it runs.
            // Only SPOTLIGHT and SIEBEL were given a ContainerControlledLifetimeManager. Resolving
            // any of the other names twice therefore gives two separate handler objects, while
            // those two always return the same shared instance.
            r.Configure();
		}
	}
}
