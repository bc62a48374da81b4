/*
 * Maps view contracts to concrete window classes in a Unity container. It also registers one
 * presenter as a single container-wide instance that serves two presenter contracts. Configure
 * takes a container from the caller and only adds registrations: it resolves nothing and keeps no
 * state, so it must run before anything asks the container for these contracts. Each view line is
 * a plain interface-to-class mapping with no lifetime manager, so Unity's default transient
 * lifetime applies and every resolve builds a new view. Registering the same contract again under
 * the default name replaces the earlier mapping, so the last call wins.
 */
using Unity;
using Unity.Lifetime;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy;
using EvvaRex.SalesGear.Presentation.Work.Brand.Max;
using EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;
using EvvaRex.SalesGear.Presentation.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Work.Funds;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Work.Agreements;
using EvvaRex.SalesGear.Presentation.FundsUtility.Interfaces;
using EvvaRex.SalesGear.Presentation.Toolkit;
using EvvaRex.SalesGear.Presentation.Risk;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Windows.FundsUtility;
using EvvaRex.SalesGear.Windows.Intermediary;
using EvvaRex.SalesGear.Windows.Options;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Windows.Risk;
using EvvaRex.SalesGear.Windows.RiskAdvice;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Toolkit;
using EvvaRex.SalesGear.Windows.Work;
using EvvaRex.SalesGear.Windows.Work.Advice;
using EvvaRex.SalesGear.Windows.Work.Agreements;
using EvvaRex.SalesGear.Windows.Work.Brand.Galaxy;
using EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix;
using EvvaRex.SalesGear.Windows.Work.Brand.EldaLix;
using EvvaRex.SalesGear.Windows.Work.Contracts;
using EvvaRex.SalesGear.Windows.Work.Funds;
using EvvaRex.SalesGear.Windows.Work.Products;
using EvvaRex.SalesGear.Windows.Work.Withdrawals;

namespace EvvaRex.SalesGear.Reference.Resolver
{
    /// <summary>
    /// Holds no fields, so every effect of this class lands in the container passed to Configure.
    /// </summary>
    public static class ViewConfiguration
    {
        /// <summary>Configures interfaces to specific implementations of UI Elements.</summary>
        /// <param name="iocContainer">The instance of the DI container, usually Unity</param>
        public static void Configure(IUnityContainer iocContainer)
        {
            #region Presenters

            // MainPresenter has a container-controlled lifetime and both presenter contracts map to
            // it, so the start and every contract share the one instance, which the container
            // disposes with itself.
            iocContainer
                .RegisterType<MainPresenter>(new ContainerControlledLifetimeManager())
                .RegisterType<IMainPresenter, MainPresenter>()
                .RegisterType<ILoginAndLogoutPresenter, MainPresenter>()
                ;

            #endregion

            #region Views

            // Person and institution have separate contracts and classes. Because no lifetime is
            // given, two resolves of IPersonView yield two separate PersonView objects.
            iocContainer.RegisterType<IPersonView, PersonView>();
            iocContainer.RegisterType<IInstitutionView, InstitutionView>();

            iocContainer.RegisterType<IContactDetailsView, ContactDetailsView>();
            iocContainer.RegisterType<IRelationshipsView, RelationshipsView>();

            // The list and select views use the same per-resolve lifetime, so any state one of
            // them holds is not shared with a later resolve of the same contract.
            iocContainer.RegisterType<IPartyListView, PartyListView>();
            iocContainer.RegisterType<IPartySelectView, PartySelectView>();
            iocContainer.RegisterType<IScenarioSelectView, ScenarioSelectView>();
            iocContainer.RegisterType<IAddressWizardView, AddressWizardView>();

            iocContainer.RegisterType<ISubmissionListView, SubmissionListView>();
            iocContainer.RegisterType<IWorkListView, WorkListView>();
            iocContainer.RegisterType<ISubmissionQueuedView, SubmissionQueuedView>();
            iocContainer.RegisterType<IApplicationMenuView, ApplicationMenuView>();

            iocContainer.RegisterType<IIntermediaryListView, IntermediaryListView>();
            iocContainer.RegisterType<IIntermediaryView, IntermediaryView>();
            iocContainer.RegisterType<IIntermediaryPersonView, IntermediaryPersonView>();
            iocContainer.RegisterType<ICategoryWorkView, CategoryWorkView>();
            iocContainer.RegisterType<ICategorySubmissionView, CategorySubmissionView>();
            iocContainer.RegisterType<IChangePasswordView, ChangePasswordView>();
            iocContainer.RegisterType<IOptionsView, OptionsView>();
            iocContainer.RegisterType<ICreateNewWorkView, CreateNewWorkView>();
            iocContainer.RegisterType<IToolkitListView, ToolkitListView>();
            iocContainer.RegisterType<IFundsUtilityView, FundsUtilityView>();
            iocContainer.RegisterType<IToolkitHtmlView, ToolkitHtmlView>();
            // The logon view is transient, while ILoginAndLogoutPresenter resolves to the single
            // MainPresenter. Repeated resolves therefore give new LogonView objects but always the
            // same presenter object.
            iocContainer.RegisterType<ILogonView, LogonView>();
            iocContainer.RegisterType<IEditorView, EditorView>();
            // The IOMINV contracts here and at the calculator, remuneration and portfolio value
            // lines map to TELRIVIO classes. Search by the implementing class name when tracing
            // these screens.
            iocContainer.RegisterType<IOMINVSelectedFundsView, TELRIVIOSelectedFundsView>();
            // This is a separate contract from the IOMINV selected-funds contract on the previous
            // line, and it maps to a different class, so consumers of each get different screens.
            iocContainer.RegisterType<ISelectedFundsView, SelectedFundsView>();
            iocContainer.RegisterType<IFundAssetInfoView, FundAssetInfoView>();
            iocContainer.RegisterType<IInvestmentWithdrawalView, InvestmentWithdrawalView>();
            iocContainer.RegisterType<IGuaranteedWithdrawalView, GuaranteedWithdrawalView>();
            iocContainer.RegisterType<IInvestmentAgreementView, InvestmentAgreementView>();
            iocContainer.RegisterType<IInvestmentProductView, InvestmentProductView>();
            // The class name adds "Product" where the contract does not, so search for
            // GalaxyFCashProductView when tracing this screen.
            iocContainer.RegisterType<IGalaxyFCashView, GalaxyFCashProductView>();
            iocContainer.RegisterType<IMaxSection54View, MaxSection54View>();
            iocContainer.RegisterType<IOMINVCalculatorView, TELRIVIOCalculatorView>();
            iocContainer.RegisterType<IGalaxyRemunerationView, GalaxyRemunerationView>();
            // The two Max remuneration contracts carry the suffixes _NAM and _SA, and each maps to
            // the class with the matching suffix. Keep the suffix pairs matched when adding
            // another variant.
            iocContainer.RegisterType<IMaxRemunerationView_NAM, MaxRemunerationView_NAM>();
            iocContainer.RegisterType<IMaxRemunerationView_SA, MaxRemunerationView_SA>();
            iocContainer.RegisterType<IOMINVRemunerationView, TELRIVIORemunerationView>();
            // Both this contract and IGalaxyRemunerationView map to GalaxyRemunerationView. Since
            // both are transient, resolving each gives separate instances rather than one shared
            // object. Changing this line changes what consumers of the general IRemunerationView
            // receive, without touching the Galaxy-specific contract.
            iocContainer.RegisterType<IRemunerationView, GalaxyRemunerationView>();
            iocContainer.RegisterType<IUnitTrustRemunerationView, UnitTrustRemunerationView>();
            iocContainer.RegisterType<IContractContainerView, ContractContainerView>();
            // Here the contract and class names diverge: ISimpleContractView resolves to
            // ContractView, and on the next line IGreenlightContractView resolves to
            // RiskContractView. Trace these two by their mapping rather than by name.
            iocContainer.RegisterType<ISimpleContractView, ContractView>();
            iocContainer.RegisterType<IGreenlightContractView, RiskContractView>();
            iocContainer.RegisterType<IMaxPortfolioValueView, MaxPortfolioValueView>();
            iocContainer.RegisterType<IOMINVPortfolioValueView, TELRIVIOPortfolioValueView>();
            // This TRF portfolio value contract maps to an TELRIVIO-named class, unlike the other
            // IOMINV mappings.
            iocContainer.RegisterType<IOMINVTRFPortfolioValueView, OMINVTRFPortfolioValueView>();
            iocContainer.RegisterType<IRiskProductView, RiskProductView>();
            // The contract name lacks the "View" suffix, but it resolves to ModalContainerView,
            // and a new instance is built on each resolve.
            iocContainer.RegisterType<IModalContainer, ModalContainerView>();
            // The two preview contracts, this one and IRtfPreview, do not use the View naming of
            // the rest of the region. Each maps to the class of the same base name.
            iocContainer.RegisterType<IHtmlPreview, HtmlPreview>();
            iocContainer.RegisterType<IRtfPreview, RtfPreview>();
            iocContainer.RegisterType<IMessageView, MessageView>();
            iocContainer.RegisterType<IReportListView, ReportListView>();
            iocContainer.RegisterType<ISelectItemsView, SelectItemsView>();
            iocContainer.RegisterType<IAdviceItemView, AdviceItemView>();
            iocContainer.RegisterType<ILandingView, LandingView>();
            iocContainer.RegisterType<INeedView, NeedView>();
            iocContainer.RegisterType<IPreferenceView, PreferenceView>();
            iocContainer.RegisterType<IRationalesView, RationalesView>();
            // The valuation and overhead contracts from here to the loan views each map one-to-one
            // to the class of the same base name, with no shared instances between them.
            iocContainer.RegisterType<IBuySellValuationView, BuySellValuationView>();
            iocContainer.RegisterType<IBusinessOverheadView, BusinessOverheadView>();
            iocContainer.RegisterType<IBusinessValuationView, BusinessValuationView>();
            iocContainer.RegisterType<IOverheadView, OverheadView>();
            iocContainer.RegisterType<IParticipantView, ParticipantView>();
            iocContainer.RegisterType<INeedRiskSolutionView, NeedRiskSolutionView>();
            iocContainer.RegisterType<INeedRiskContractView, NeedRiskContractView>();
            iocContainer.RegisterType<ILoanView, LoanView>();
            iocContainer.RegisterType<ILoanSummaryView, LoanSummaryView>();
            iocContainer.RegisterType<IProductContainerView, ProductContainerView>();
            iocContainer.RegisterType<IAgreementContainerView, AgreementContainerView>();
            // The product, agreement and withdrawal container views end the region. A new view
            // needs its registration added here and its namespace imported among the using
            // directives at the top, or the class will not resolve.
            iocContainer.RegisterType<IWithdrawalContainerView, WithdrawalContainerView>();
            #endregion
        }
    }
}
