/*
 * Sets up shared state for a front-office report on a work item and offers condition methods that
 * decide which report sections appear. InitializeReport picks one contract and, from it, the
 * product, the included single and recurring agreements, the contracting party, the investment
 * withdrawal frequency and the bond rate objects. It then sets the thread's currency symbol. The
 * condition methods, the return-in-yield properties and GetBondRIYWeekly read those fields, so
 * they rely on InitializeReport having run first. Each condition method returns a one-item list to
 * include a section and an empty list to leave it out.
 */
namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Xml.Xsl;
    using Unity;
    using Calculators;
    using Common;
    using Domain.Work.Roles.Info;
    using Core;
    using SalesGear.Core.Types;
    using Domain.Intermediary.Info;
    using Reporting.Core;
    using SalesGear.Domain.Party;
    using Reference.Shared;
    using Domain.Work.Agreements;
    using Domain.Work.Contracts;
    using Domain.Work.Funds;
    using Domain.Work.Products;
    using Domain.Work.Roles;
    using Reference.Work;
    using Calculators.Interfaces;
    using Domain.Work.Withdrawals;
    using Domain.Work.Funds.Info;

    public partial class GalaxyCommonReport : FrontOfficeReport<SalesGear.Domain.Work.WorkItems.WorkItem>
    {
        #region FieldDefinitions

        private ResourceManager resMgr;

        /// <summary>
        /// Contract given to the constructor. When it is non-null, InitializeReport uses only this
        /// contract instead of the work item's own contracts.
        /// </summary>
        private Contract _contract;

        public decimal SAFixedInterestTotal;

        public decimal SAPropertyTotal;

        public decimal SAMoneyMarketTotal;

        public decimal SAEquityTotal;

        public decimal ForeignEquityTotal;

        public decimal ForeignAAandFITotal;

        /// <summary>
        /// Cache for HighRIYResult. It stays null until the first read and is not cleared anywhere
        /// in this class.
        /// </summary>
        private ReturnInYieldResult _highRIYResult;

        private ReturnInYieldResult _lowRIYResult;

        /// <summary>
        /// Set from the contracting party's type in InitializeReport. _institutionType is written
        /// only when this is true and otherwise keeps its default.
        /// </summary>
        private bool _isInstitution;

        private InstitutionType _institutionType;

        /// <summary>
        /// Copied from the primary intermediary profile's FixedBondSpecialRate during
        /// InitializeReport.
        /// </summary>
        private bool _fixedBondSpecialRateForIntermediary;

        private decimal _cashManagementAmountFundBalanceFixSinglePremium;

        private decimal _cashManagementPercentageFundBalanceFixSinglePremium;

        /// <summary>
        /// Snapshot of AdminSystem.IsAdminSystem taken at the end of InitializeReport. The
        /// IsAdminSystem condition reads this value.
        /// </summary>
        private bool _isAdminSystem;

        public decimal TotalFundAllocationPercDividerSP;

        public decimal TotalFundAllocationPercDividerRP;

        public decimal CashManagementAmountFundBalanceFixRecurringPremium;

        public decimal CashManagementPercentageFundBalanceFixRecurringPremium;

        public bool cmaDetailsApplicable;

        /// <summary>
        /// Created empty in the constructor. WhenSinglePremiumWithTrailFees includes its section
        /// only once this list has entries, and the RP list plays the same role for recurring
        /// premiums.
        /// </summary>
        public IList<FundDetailsForWeightedAverages> _fundDetailsForWeightedAveragesSP;

        public IList<FundDetailsForWeightedAverages> _fundDetailsForWeightedAveragesRP;

        #endregion FieldDefinitions

        #region Properties
        /// <summary>
        /// Contract chosen by InitializeReport. It stays null when there is no contract to pick.
        /// </summary>
        public Contract GalaxyContract { get; set; }

        /// <summary>
        /// First product of the contract that has at least one agreement. The explicit cast means
        /// that product must be an InvestmentProduct, or InitializeReport throws.
        /// </summary>
        public InvestmentProduct GalaxyProduct { get; set; }

        /// <summary>
        /// First included single agreement of GalaxyProduct. It is null when none is included, and
        /// WhenSinglePremium keys off it.
        /// </summary>
        public SingleAgreement GalaxySinglePaymentAgreement { get; set; }

        public RecurringAgreement GalaxyRecurringPaymentAgreement { get; set; }

        public decimal GalaxyDiscount { get; set; }

        public Role ContractingPartyRole { get; set; }

        public Person NaturalContractingParty { get; set; }

        /// <summary>
        /// Written only when the contracting party is a Person.
        /// </summary>
        public Gender cpGender { get; set; }

        /// <summary>
        /// Frequency of the included investment withdrawal found last in the product's withdrawal
        /// order, because the loop keeps overwriting it.
        /// </summary>
        public Frequency InvestmentWithdrawalFrequency { get; set; }

        protected ReportFunctions CommonFunctions { get; private set; }

        public int NoOfSelectedFundsSP { get; set; }

        public int NoOfSelectedFundsRP { get; set; }

        public int FocusedFundSP { get; set; }

        public int FocusedFundRP { get; set; }

        public decimal CollectivePhaseInAmountSplit { get; set; }

        public decimal NettInvestmentAmountSP { get; set; }

        public decimal NettInvestmentAmountRP { get; set; }

        public decimal CashManagementAccountPercentageSinglePremium { get; set; }

        public decimal CashManagementAccountPercentageRecurringPremium { get; set; }

        public decimal CashManagementAccountAmountSinglePremium { get; set; }

        public decimal CashManagementAccountAmountRecurringPremium { get; set; }

        public decimal CollectiveFundSplitPercentageSinglePremium { get; set; }

        public decimal CollectiveFundSplitPercentageRecurringPremium { get; set; }

        public decimal CollectiveFundSplitAmountSinglePremium { get; set; }

        public decimal CollectiveFundSplitAmountRecurringPremium { get; set; }

        public decimal TotalUTFeeAmtSP { get; set; }

        public decimal TotalUTFeeAmtRP { get; set; }

        public decimal AMFPercentage { get; set; } 

        public decimal TrailRemunerationFeePerc { get; set; }

        public decimal TotalTrailFeePerc { get; set; }

        /// <summary>
        /// Resolved from the IoC container in InitializeReport and passed, with bondCodeExtraRate,
        /// to both return-in-yield calculations and the weekly bond projection.
        /// </summary>
        public Bond bondCode { get; private set; }

        public BondExtra bondCodeExtraRate { get; private set; }


        #endregion

        #region ValueProperties

        /// <summary>
        /// On first read, computes return in yield at the contract's high projection rate. It
        /// passes the primary intermediary, the contract, the product, both bond objects and the
        /// contracting party, then caches the result. It needs ContractingPartyRole to be non-null.
        /// Later reads return the cached value even if the contract fields have changed since.
        /// </summary>
        private ReturnInYieldResult HighRIYResult
        {
            get
            {
                if (_highRIYResult == null)
                {
                    _highRIYResult = SalesGear.Domain.Work.CalcWrapper.CalcReturnInYield(
                        ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary, 
                            GalaxyContract, GalaxyProduct, GalaxyContract.Info.HighProjectionRate, bondCode, bondCodeExtraRate, ContractingPartyRole.Party);
                }

                return _highRIYResult;
            }
        }

        /// <summary>
        /// Same lazy pattern as HighRIYResult, but uses the contract's low projection rate and its
        /// own cache field.
        /// </summary>
        private ReturnInYieldResult LowRIYResult
        {
            get
            {
                if (_lowRIYResult == null)
                {
                    _lowRIYResult = SalesGear.Domain.Work.CalcWrapper.CalcReturnInYield(
                        ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary, 
                            GalaxyContract, GalaxyProduct, GalaxyContract.Info.LowProjectionRate, bondCode, bondCodeExtraRate, ContractingPartyRole.Party);
                }

                return _lowRIYResult;
            }
        }

        #endregion ValueProperties

        #region Constructors

        /// <summary>
        /// Passes the entity, culture and territory to the base report and keeps the optional
        /// contract. Both weighted-average lists start empty, so the trail-fee conditions are false
        /// until entries are added.
        /// </summary>
        public GalaxyCommonReport(SalesGear.Domain.Work.WorkItems.WorkItem rootEntity, Contract contract, string culture, Territory territory)
            : base(rootEntity, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
            _fundDetailsForWeightedAveragesSP = new List<FundDetailsForWeightedAverages>();
            _fundDetailsForWeightedAveragesRP = new List<FundDetailsForWeightedAverages>();
            this._contract = contract;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Fills the report's shared state from one contract. Condition methods and the
        /// return-in-yield properties depend on the fields set here.
        /// </summary>
        protected override void InitializeReport()
        {
            CommonFunctions = new ReportFunctions();
            // An explicit contract takes precedence. Otherwise the work item's contracts are cast
            // to IList<Contract>. With an empty list the loop body never runs, every field keeps
            // its default and the currency symbol is left unchanged.
            IList<Contract> contracts = _contract != null ? new List<Contract> { _contract } : (IList<Contract>)this.EntityRootContext.Entity.Contracts;

            foreach (Contract contract in contracts)
            {
                GalaxyDiscount = ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.Profile.GalaxyDiscount;
                GalaxyContract = contract;
                GalaxyProduct = (InvestmentProduct)GalaxyContract.Products.FirstOrDefault(n => n.Agreements.Count > 0);
                // A contract with no product holding agreements leaves GalaxyProduct null, and
                // then the CMA details are treated as not applicable.
                cmaDetailsApplicable = GalaxyProduct != null && GalaxyProduct.Info.CMADetailsApplicable;
                if (GalaxyProduct != null)
                {
                    // Agreements whose Included flag is false are skipped. A product with only
                    // excluded single agreements therefore gives a null single agreement.
                    GalaxySinglePaymentAgreement = GalaxyProduct.Agreements.FirstOrDefault(n => n is SingleAgreement && n.Included) as SingleAgreement;
                }
                if (GalaxyProduct != null)
                {
                    GalaxyRecurringPaymentAgreement = GalaxyProduct.Agreements.FirstOrDefault(n => n is RecurringAgreement && n.Included) as RecurringAgreement;
                }
                // The first role of type ContractingParty is used. It may be null if the contract
                // has none.
                ContractingPartyRole = GalaxyContract.Roles.FirstOrDefault(rt => rt.Info.Type == RoleType.ContractingParty);

                if (ContractingPartyRole != null)
                {
                    NaturalContractingParty = ContractingPartyRole.Party as Person;
                    if (NaturalContractingParty != null)
                    {
                        cpGender = NaturalContractingParty.Gender;
                    }
                }
                // Scans every withdrawal rather than stopping at the first match. With two
                // included investment withdrawals, the later one's frequency wins.
                if (GalaxyProduct != null)
                foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
                {
                    if ((withdrawal is InvestmentWithdrawal) && (withdrawal != null) && (withdrawal.Included))
                    {
                        InvestmentWithdrawalFrequency = (withdrawal as InvestmentWithdrawal).WithdrawalFrequency;
                    }
                }

                // Unlike the guarded block above, this line reads ContractingPartyRole.Party
                // directly, so the chosen contract must have a contracting-party role at this
                // point.
                _isInstitution = ContractingPartyRole.Party is Institution;
                if (_isInstitution)
                {
                    var cp = ContractingPartyRole.Party as Institution;
                    _institutionType = cp.InstitutionType;
                }

                // Both bond objects are resolved on each InitializeReport call and shared by
                // HighRIYResult, LowRIYResult and GetBondRIYWeekly.
                bondCode = IocContainer.Resolve<Bond>();
                bondCodeExtraRate = IocContainer.Resolve<BondExtra>();
                _fixedBondSpecialRateForIntermediary = ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.Profile.FixedBondSpecialRate;

                // Exits after the first contract, so the loop only serves to take the first
                // element of the list.
                break; //terminate on first contract
            }

            if (GalaxyContract != null)
            {
                // Changes the currency symbol on the current thread's culture. Currency formatting
                // on this thread then shows the contract territory's symbol.
                Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = GalaxyContract.Info.Territory.Symbol;
            }

            _isAdminSystem = AdminSystem.IsAdminSystem;
        }


        #endregion

        #region HelperMethods

        /// <summary>
        /// Projects a fixed bond week by week for the single-payment agreement, using the fund's
        /// core fund. A null Amount or Split is passed as 0, so Amount null with Split 25 sends 0
        /// and 25. It finds the contracting-party role again rather than using
        /// ContractingPartyRole.
        /// </summary>
        protected IList<FixedBondProjectionItemForWeek> GetBondRIYWeekly(Fund bondFund)
        {
            Role role = GalaxyContract.Roles.Where(r => r.Info.Type == RoleType.ContractingParty).FirstOrDefault();
            return SalesGear.Domain.Work.CalcWrapper.ProjectFixedBondForWeek(
                bondCode,
                bondCodeExtraRate,
                ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary as SalesGear.Domain.Intermediary.Intermediary,
                role,
                GalaxyProduct,
                GalaxySinglePaymentAgreement,
                bondFund.Info.ContractGroupFundInfo.CoreFund,
                (bondFund.Amount != null ? bondFund.Amount.GetValueOrDefault() : 0),
                bondFund.Split != null ? bondFund.Split.GetValueOrDefault() : 0);
        }

        #endregion

        #region ConditionMethods

        /// <summary>
        /// Includes the section only for a non-standard bank broker whose sales office is in South
        /// Africa. On a match it also sets ImagePath as a side effect, so calling this condition
        /// changes which image the report uses.
        /// </summary>
        public IList<ReportingContext> WhenBankBroker(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank
                && ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.BankBrokerType != BankBrokerTypes.Standard
                && ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica)
            {
                // The bank broker type's Id becomes the image file name. A null type gives an
                // empty name, which makes the path just "Banks\\".
                var fileName = ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.BankBrokerType != null ? ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.BankBrokerType.Id : string.Empty;

                base.ImagePath = "Banks\\" + fileName;
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> WhenTerritoryRSA(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            // The null check on PrimaryIntermediary short-circuits the territory test, but
            // SalesOffice must be non-null once an intermediary exists.
            if (((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary != null && ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> WhenTerritoryNAM(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary != null && ((SalesGear.Domain.Work.WorkItems.BaseWorkItem)this.EntityRootContext.Entity).PrimaryIntermediary.SalesOffice.Territory == Territories.Namibia)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// NaturalContractingParty is non-null only when the contracting party is a Person, so
        /// institutions fail this condition.
        /// </summary>
        public IList<ReportingContext> WhenNaturalPerson(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (NaturalContractingParty != null)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> WhenNamibianCurrencyProduct(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (IsNamibianCurrencyProduct())
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Returns true only when the product code equals the Namibian annuity code. It reads
        /// GalaxyProduct.Info, so it needs a product to have been found.
        /// </summary>
        public bool IsNamibianCurrencyProduct()
        {
            bool isNamibianCurrenyProduct = false;

            if (GalaxyProduct.Info.ProductCode == ProductCodes.NAM_LISP_ULN01_ANNUITY)
            {
                return true;
            }

            return isNamibianCurrenyProduct;
        }

        /// <summary>
        /// Uses an exact, case-sensitive string comparison. Any Stage value other than
        /// "Production", including "production", adds the section.
        /// </summary>
        public IList<ReportingContext> NotOfficialQuote(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            String stage = Properties.Settings.Default.Stage;

            if (stage != "Production")
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> IsAdminSystem(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (_isAdminSystem == true)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> WithExistingFundValue(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            // Requires the existing-contract flag to be true, a non-empty contract number and a
            // positive fund value. For example, flag true, number "A1" and value 0 gives an empty
            // list. A null value already fails the lifted "> 0" comparison.
            if (GalaxyContract.ExistingContractNumberSelected != null && GalaxyContract.ExistingContractNumberSelected == true && !string.IsNullOrEmpty(GalaxyContract.ExistingContractNumber) && GalaxyContract.ExistingFundValue > 0 && GalaxyContract.ExistingFundValue != null)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> WithContractNo(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            // Same flag and number checks as WithExistingFundValue, but without any fund-value
            // requirement.
            if (GalaxyContract.ExistingContractNumberSelected != null && GalaxyContract.ExistingContractNumberSelected == true && !string.IsNullOrEmpty(GalaxyContract.ExistingContractNumber))
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<ReportingContext> WithProposalNo(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            // The proposal flag must be true, not just non-null, and the proposal number must be
            // non-empty.
            if (GalaxyContract.ProposalNumberSelected != null && GalaxyContract.ProposalNumberSelected == true && !string.IsNullOrEmpty(GalaxyContract.ProposalNumber))
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Wraps the single agreement in a TypedReportingContext, so the included section is bound
        /// to that agreement rather than to the plain context.
        /// </summary>
        public IList<ReportingContext> WhenSinglePremium(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (GalaxySinglePaymentAgreement != null)
            {
                contexts.Add(new TypedReportingContext<Agreement>(GalaxySinglePaymentAgreement, context));
            }

            return contexts;
        }

        /// <summary>
        /// Returns the plain context, not a typed one. The section appears only when there is a
        /// single agreement and its weighted-average list has entries.
        /// </summary>
        public IList<ReportingContext> WhenSinglePremiumWithTrailFees(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (GalaxySinglePaymentAgreement != null && _fundDetailsForWeightedAveragesSP.Count > 0)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Recurring counterpart of WhenSinglePremium, binding the section to the included
        /// recurring agreement.
        /// </summary>
        public IList<ReportingContext> WhenRecurringPremium(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (GalaxyRecurringPaymentAgreement != null)
            {
                contexts.Add(new TypedReportingContext<Agreement>(GalaxyRecurringPaymentAgreement, context));
            }

            return contexts;
        }

        public IList<ReportingContext> WhenRecurringPremiumWithTrailFees(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (GalaxyRecurringPaymentAgreement != null && _fundDetailsForWeightedAveragesRP.Count > 0)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Needs both agreements to be present, yet the context it returns is typed to the single
        /// agreement only.
        /// </summary>
        public IList<ReportingContext> WhenSinglePremiumAndRecurringPremium(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();

            if (GalaxySinglePaymentAgreement != null && GalaxyRecurringPaymentAgreement != null)
            {
                contexts.Add(new TypedReportingContext<Agreement>(GalaxySinglePaymentAgreement, context));
            }

            return contexts;
        }
        #endregion
    }
}
