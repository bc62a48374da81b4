/*
 * Pairs each domain type with the presenter types that display it, using one PresenterMapper.Map
 * call per pair inside the static Configure method, so the pairings exist only once Configure has
 * run. A call without a string gives a type its unnamed presenter. A call with a string adds
 * another presenter for the same type under that key, so one domain object can have several views.
 * Risk needs are paired with open generic presenter definitions rather than closed types.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Presentation.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy;
using EvvaRex.SalesGear.Presentation.Work.Brand.Max;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;
using EvvaRex.SalesGear.Presentation.Work.Funds;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix;

namespace EvvaRex.SalesGear.Reference.Resolver
{
    public static class PresenterMappings
    {
        /// <summary>
        /// Does no checks and returns nothing, and each line is an independent registration. Adding
        /// a view means adding one Map call with a domain type, a presenter type and, for a further
        /// view, a key string.
        /// </summary>
        public static void Configure()
        {
            PresenterMapper.Map<Domain.Intermediary.Intermediary, Presentation.Intermediary.IntermediaryPresenter>();

            // Person and Institution get unnamed presenters, while PartyCore is registered only
            // under the four keys that follow, so this method gives PartyCore no unnamed
            // presenter.
            PresenterMapper.Map<Person, Presentation.Party.PersonPresenter>();
            PresenterMapper.Map<PartyCore, Presentation.Party.ContactDetailsPresenter>("ContactDetails");
            PresenterMapper.Map<PartyCore, Presentation.Party.RelationshipsPresenter>("Relationships");
            // The key "BusinessOverheads" is used again for BusinessOverheadsReplacerNeed with a
            // different presenter, so renaming one of these strings does not rename the other.
            PresenterMapper.Map<PartyCore, Presentation.Party.OverheadPresenter>("BusinessOverheads");
            PresenterMapper.Map<PartyCore, Presentation.Party.BusinessValuationPresenter>("BusinessValuation");
            PresenterMapper.Map<Institution, Presentation.Party.InstitutionPresenter>();
            PresenterMapper.Map<ToolkitItem, Presentation.Toolkit.ToolkitHtmlPresenter>();
            PresenterMapper.Map<RiskProduct, Presentation.Risk.RiskProductPresenter>();

            PresenterMapper.Map<GreenlightContract, Presentation.Risk.GreenlightContractPresenter>();

            // Each need type gets an unnamed NeedPresenter closed over that same type.
            // BuySellNeed, BusinessOverheadsReplacerNeed and BusinessContingencyNeed also get one
            // named view below, while KeyPersonNeed gets none.
            PresenterMapper.Map<BuySellNeed, NeedPresenter<BuySellNeed>>();
            PresenterMapper.Map<BusinessContingencyNeed, NeedPresenter<BusinessContingencyNeed>>();
            PresenterMapper.Map<BusinessOverheadsReplacerNeed, NeedPresenter<BusinessOverheadsReplacerNeed>>();
            PresenterMapper.Map<KeyPersonNeed, NeedPresenter<KeyPersonNeed>>();
            PresenterMapper.Map<BuySellNeed, Presentation.RiskAdvice.BuySellValuationPresenter>("BuySellValuation");
            PresenterMapper.Map<BusinessOverheadsReplacerNeed, Presentation.RiskAdvice.BusinessOverheadPresenter>("BusinessOverheads");
            PresenterMapper.Map<BusinessContingencyNeed, Presentation.RiskAdvice.LoanSummaryPresenter>("LoanSummary");

            // This overload takes the presenter as a Type holding an open generic definition such
            // as ParticipantPresenter<>, so its type argument is not bound here. The five keys are
            // registered once against RiskNeed instead of once per need type.
            PresenterMapper.Map<RiskNeed>(typeof(Presentation.RiskAdvice.ParticipantPresenter<>), "Participant");
            PresenterMapper.Map<RiskNeed>(typeof(Presentation.RiskAdvice.PreferencePresenter<>), "Preferences");
            PresenterMapper.Map<RiskNeed>(typeof(Presentation.Work.Advice.RationalesPresenter<>), "Rationales");
            PresenterMapper.Map<RiskNeed>(typeof(Presentation.RiskAdvice.NeedRiskSolutionPresenter<>), "ProposedSolution");
            PresenterMapper.Map<RiskNeed>(typeof(Presentation.RiskAdvice.NeedRiskWhatIfPresenter<>), "AcceptedSolution");

            // Agreement has one unnamed container presenter and eight named views. The two Max
            // keys differ only by the _NAM and _SA suffix, and each has its own presenter class.
            PresenterMapper.Map<Agreement, AgreementContainerPresenter>();
            PresenterMapper.Map<Agreement, InvestmentAgreementPresenter>("InvestmentAgreement");
            PresenterMapper.Map<Agreement, GalaxyRemunerationPresenter>("GalaxyRemuneration");
            PresenterMapper.Map<Agreement, MaxRemunerationPresenter_NAM>("MaxRemuneration_NAM");
            PresenterMapper.Map<Agreement, MaxRemunerationPresenter_SA>("MaxRemuneration_SA");
            PresenterMapper.Map<Agreement, TELRIVIORemunerationPresenter>("TELRIVIORemuneration");
            PresenterMapper.Map<Agreement, TELRIVIOSelectedFundsPresenter>("TELRIVIOSelectedFunds");
            PresenterMapper.Map<Agreement, SelectedFundsPresenter>("SelectedFunds");
            PresenterMapper.Map<Agreement, UnitTrustRemunerationPresenter>("UnitTrustRemuneration");

            PresenterMapper.Map<Product, ProductContainerPresenter>();
            // These named views are registered on InvestmentProduct, while the unnamed container
            // presenter above is registered on Product.
            PresenterMapper.Map<InvestmentProduct, InvestmentProductPresenter>("InvestmentProduct");
            PresenterMapper.Map<InvestmentProduct, GalaxyFCashPresenter>("GalaxyFCashProduct");
            PresenterMapper.Map<InvestmentProduct, MaxSection54Presenter>("Section54");
            PresenterMapper.Map<InvestmentProduct, TELRIVIOCalculatorPresenter>("TELRIVIOCalculator");

            PresenterMapper.Map<Contract, ContractContainerPresenter>();
            PresenterMapper.Map<SimpleContract, SimpleContractPresenter>("SimpleContract");
            // The key "PortfolioValue" carries no brand prefix although its presenter is the Max
            // one, unlike the TELRIVIO and OMINVTRF keys that follow.
            PresenterMapper.Map<Contract, MaxPortfolioValuePresenter>("PortfolioValue");
            PresenterMapper.Map<Contract, TELRIVIOPortfolioValuePresenter>("TELRIVIOPortfolioValue");
            PresenterMapper.Map<Contract, OMINVTRFPortfolioValuePresenter>("OMINVTRFPortfolioValue");

            PresenterMapper.Map<Withdrawal, WithdrawalContainerPresenter>();
            PresenterMapper.Map<InvestmentWithdrawal, InvestmentWithdrawalPresenter>("InvestmentWithdrawal");
            PresenterMapper.Map<GuaranteedWithdrawal, GuaranteedWithdrawalPresenter>("GuaranteedWithdrawal");
        }
    }
}
