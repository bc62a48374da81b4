/*
 * Builds a front-office quotation report for one work item. InitializeReport chooses the contract,
 * its first product that has agreements, that product's included single-premium agreement and the
 * contracting-party role, and every later method reads these members. The "When…"/"With…" methods
 * return an empty list to leave a section out, or a list holding the context (sometimes wrapped
 * around the agreement) to include it. Value methods return formatted text, and the fund methods
 * build one typed context per fund. Single-premium fund rows share running totals, so
 * CalcNoOfFunds, then FundAllocPercSP and FundAllocAmtSP for each fund, and then the CMA and total
 * fee values must be evaluated in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using Unity;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.AllaNor
{
    /// <summary>
    /// Common functions including the declarations of custom makeup of an offer
    /// by supplying a logic for determining when an OfferPart is displayed during 
    /// its building process
    /// </summary>
    public class AllaNorCommonReport : FrontOfficeReport<WorkItem>
    {
        private ResourceManager resMgr;
        /// <summary>
        /// Contract given to the constructor. When it is null, InitializeReport falls back to the
        /// work item's contracts and keeps only the first one.
        /// </summary>
        private Contract _contract;
        public decimal SAFixedInterestTotal;
        public decimal SAPropertyTotal;
        public decimal SAMoneyMarketTotal;
        public decimal SAEquityTotal;

        public decimal ForeignEquityTotal;
        public decimal ForeignAAandFITotal;

        /// <summary>
        /// AllaNorContract, AllaNorProduct, AllaNorSinglePaymentAgreement and ContractingPartyRole
        /// are filled by InitializeReport. The value and section methods read them directly, so
        /// they need initialization to have run and found a contract.
        /// </summary>
        public Contract AllaNorContract { get; set; }

        public InvestmentProduct AllaNorProduct { get; set; }

        public SingleAgreement AllaNorSinglePaymentAgreement { get; set; }

        public Role ContractingPartyRole { get; set; }

        /// <summary>
        /// Backing cache for HighRIYResult. It stays null until the first high-yield value is
        /// requested.
        /// </summary>
        private ReturnInYieldResult _highRIYResult;
        protected ReportFunctions CommonFunctions { get; private set; }

        private bool _isInstitution;

        private InstitutionType _institutionType;

        /// <summary>
        /// Running state for single-premium fund rows. NoOfSelectedFundsSP holds the fund count and
        /// FocusedFundSP counts the rows already passed through FundAllocPercSP. When the two are
        /// equal, the current row is the last one and balance fixing runs.
        /// </summary>
        public int NoOfSelectedFundsSP { get; set; }
        public int FocusedFundSP { get; set; }

        /// <summary>
        /// Net investment captured by CalcNoOfFunds. FundAllocAmtSP uses it, minus the CMA amount,
        /// as the expected total when it balances the last fund amount.
        /// </summary>
        public decimal NettInvestmentAmountSP { get; set; }

        /// <summary>
        /// CMA share held as a fraction. FundAllocPercSP expects the fund percentages to add up to
        /// 1 minus this value.
        /// </summary>
        public decimal CashManagementAccountPercentageSinglePremium { get; set; }

        public decimal CashManagementAccountAmountSinglePremium { get; set; }

        /// <summary>
        /// Running sums of the fund percentages (as fractions) and fund amounts emitted so far.
        /// CalcNoOfFunds resets both to zero.
        /// </summary>
        public decimal CollectiveFundSplitPercentageSinglePremium { get; set; }

        public decimal CollectiveFundSplitAmountSinglePremium { get; set; }

        /// <summary>
        /// Sum of the per-fund upfront unit trust fee amounts added by UpfrontUTFeeAmtSP and
        /// printed by TotalUTFeeSP.
        /// </summary>
        public decimal TotalUTFeeAmtSP { get; set; }

        private bool _fixedBondSpecialRateForIntermediary;

        /// <summary>
        /// Balancing results that CashManAmtSP and CashManPercSP add to the CMA figures. They are
        /// set only on the last fund row, and only when the matching CMA total is positive.
        /// </summary>
        private decimal CashManagementAmountFundBalanceFixSinglePremium;

        private decimal CashManagementPercentageFundBalanceFixSinglePremium;

        /// <summary>
        /// Bond and BondExtra are resolved from the IoC container in InitializeReport. They are
        /// passed into the return-in-yield calculation and the weekly bond projection.
        /// </summary>
        public Bond bondCode { get; private set; }

        public BondExtra bondCodeExtraRate { get; private set; }

        /// <summary>
        /// Copied from the selected product's info in InitializeReport, and false when no product
        /// has agreements. It is forwarded to every CMA percentage calculation in this class.
        /// </summary>
        public bool cmaDetailsApplicable = false;

        /// <summary>
        /// Captured from AdminSystem.IsAdminSystem during initialization. QuoteVersionNo appends an
        /// admin marker when it is set.
        /// </summary>
        private bool _isAdminSystem;

        /// <summary>
        /// High Return In Yield
        /// </summary>
        private ReturnInYieldResult HighRIYResult
        {
            get
            {
                // Computed on first access and reused for the rest of the report, so the high
                // projection rate, bond objects and contracting party are read only once. The
                // first access needs AllaNorContract and ContractingPartyRole from
                // InitializeReport.
                if (_highRIYResult == null)
                {
                    _highRIYResult = CalcWrapper.CalcReturnInYield(EntityRootContext.Entity.PrimaryIntermediary,
                                                                   AllaNorContract,
                                                                   AllaNorProduct,
                                                                   AllaNorContract.Info.HighProjectionRate,
                                                                   bondCode, bondCodeExtraRate,
                                                                   ContractingPartyRole.Party);
                }
                return _highRIYResult;
            }
        }

        /// <summary>
        /// The fund-listing sets available in Preservation Reports
        /// </summary>
        public enum FundSet
        {
            /// <summary>
            /// Standard funds only
            /// </summary>
            Standard
        }

        /// <summary>
        /// Perform different types of checks on funds
        /// </summary>
        public enum FundTypeCheck
        {
            /// <summary>
            /// DetermineFundListContent acts on AllFunds, AnnualFees and PerformanceFees.
            /// CheckOnFundType acts on PerformanceFees, FeederOrFundOfFunds and StandardFunds. Any
            /// other value passed to either method matches nothing.
            /// </summary>
            AllFunds,
            AnnualFees,
            PerformanceFees,
            FeederOrFundOfFunds,
            StandardFunds
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="rootEntity"></param>
        /// <param name="contract"></param>
        /// <param name="culture"></param>
        /// <param name="territory"></param>
        public AllaNorCommonReport(WorkItem rootEntity, Contract contract, string culture, Territory territory)
            : base(rootEntity, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
            _contract = contract;
        }

        /// <summary>
        /// Initializes the report, and establish the initial values of the class members.
        /// </summary>
        protected override void InitializeReport()
        {
            // ReportFunctions supplies the formatting helpers used by the value methods, so
            // CommonFunctions is available only after this line has run.
            CommonFunctions = new ReportFunctions();
            // A contract passed to the constructor takes precedence; otherwise every contract of
            // the work item is a candidate. The loop breaks after its first pass, so only one
            // contract is used. With no contracts the body never runs, and every contract-derived
            // member keeps its default.
            IEnumerable<Contract> contractSource = _contract == null
                                                  ? (IEnumerable<Contract>) EntityRootContext.Entity.Contracts
                                                  : new List<Contract>{_contract};
            foreach (Contract comp in contractSource)
            {
                AllaNorContract = comp;
                // The first product that has any agreements is taken. If there is no such product,
                // CMA details are treated as not applicable.
                AllaNorProduct = (InvestmentProduct)AllaNorContract.Products.FirstOrDefault(n=>n.Agreements.Count>0);
                cmaDetailsApplicable = AllaNorProduct != null && AllaNorProduct.Info.CMADetailsApplicable;

                if (AllaNorProduct != null)
                {
                    // Takes the first included SingleAgreement. When there is none, the property
                    // stays null and WhenSinglePremium hides the single-premium sections.
                    AllaNorSinglePaymentAgreement = AllaNorProduct.Agreements.FirstOrDefault(n=>n is SingleAgreement &&  n.Included) as SingleAgreement;
                }

                // The contracting party is the first role whose type is CP. Its party decides
                // whether member details are read as a person or as an institution.
                ContractingPartyRole = comp.Roles.FirstOrDefault(rt => rt.Info.Type == RoleType.CP);

                _isInstitution = (ContractingPartyRole.Party as Institution) != null;
                if (_isInstitution)
                {
                    Institution instParty = ContractingPartyRole.Party as Institution;
                    // The institution type is recorded only for institutional parties; for a
                    // person, _institutionType keeps its default.
                    _institutionType = instParty.InstitutionType;
                }
                // Both objects are resolved from the container on each initialization. They feed
                // HighRIYResult and GetBondRIYWeekly.
                bondCode = this.IocContainer.Resolve<Bond>();

                bondCodeExtraRate = this.IocContainer.Resolve<BondExtra>();
                _fixedBondSpecialRateForIntermediary = EntityRootContext.Entity.PrimaryIntermediary.Profile.FixedBondSpecialRate ;
                break; //Only need 1st item (interested only in ContractingParty) ...
            }
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != BankBrokerTypes.Standard)
            {//Bank Broker LO
                // A bank sales office whose bank broker type is not Standard gets a bank-specific
                // image folder. For example, a type Id of ABC gives ImagePath Banks\ABC, and a
                // null type gives just the folder prefix.
                string strBanks = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != null
                                      ? EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType.Id
                                      : string.Empty;
                ImagePath = "Banks\\" + strBanks;
            }
            if (AllaNorContract != null)
            {                
                // Overwrites the currency symbol on the current thread's culture with the contract
                // territory's symbol. Every later currency format on this thread that uses this
                // culture shows that symbol.
                Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = AllaNorContract.Info.Territory.Symbol;
            }

            _isAdminSystem = AdminSystem.IsAdminSystem;
        }

        #region Methods to determine whether some section should form part of the display

        protected IList<FixedBondProjectionItemForWeek> GetBondRIYWeekly(Fund bondFund)
        {
            // Projects the fixed bond for one week from the primary intermediary, the contract's
            // first CP role, the product, the single-premium agreement and the fund's core fund. A
            // null fund amount or split is passed as 0.
            var contractingParty = EntityRootContext.Entity.PrimaryIntermediary;
            var roleToUse = AllaNorContract.Roles.Where(r => r.Info.Type == RoleType.CP).FirstOrDefault();
            return CalcWrapper.ProjectFixedBondForWeek(bondCode,
                                                       bondCodeExtraRate,
                                                       contractingParty,
                                                       roleToUse, AllaNorProduct, AllaNorSinglePaymentAgreement, bondFund.Info.ContractGroupFundInfo.CoreFund, bondFund.Amount ?? 0,
                                                       bondFund.Split ?? 0);
        }

        /// <summary>
        /// Only for Bank Brokers
        /// </summary>
        /// <param name="context"></param>
        /// <returns>A list of ReportingContexts</returns>
        public IList<ReportingContext> WhenBankBroker(ReportingContext context)
        {
            // Sets ImagePath in the same way InitializeReport does. The section is included only
            // for bank sales offices with a non-Standard bank broker type.
            var result = new List<ReportingContext>();
            //Calculate which image to show for bank LO
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != BankBrokerTypes.Standard)
            {//Bank Broker LO
                string strBanks = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != null
                                ? EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType.Id
                                : string.Empty;
                ImagePath = "Banks\\" + strBanks;
                result.Add(context);
            }
            return result;
        }

        public IList<ReportingContext> NotOfficialQuote(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // The section shows whenever the configured Stage setting differs from the exact,
            // case-sensitive text Production, including when the setting is empty.
            string stage = Properties.Settings.Default.Stage;
            if (stage != "Production")
            {
                result.Add(context);
            }
            return result;
        }

        /// <summary>
        /// Only when there is an Existing Contract Number
        /// </summary>
        /// <param name="context"></param>
        /// <returns>A list of ReportingContexts</returns>
        public IList<ReportingContext> WithContractNo(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // The contract number section needs the selection flag to be true and a non-empty
            // number; a null flag hides it just as false does.
            bool? isExistingContractNumberSelected = AllaNorContract.ExistingContractNumberSelected;
            if (isExistingContractNumberSelected != null)
            {
                bool? hasExistingContractNumberSelected = isExistingContractNumberSelected;
                if ((hasExistingContractNumberSelected!= null && hasExistingContractNumberSelected.Value) && !ReportUtils.IsNullOrEmpty(AllaNorContract.ExistingContractNumber))
                {
                    result.Add(context);
                }
            }

            return result;
        }

        /// <summary>
        /// Only when there is an Existing Proposal Number
        /// </summary>
        /// <param name="context"></param>
        /// <returns>A list of ReportingContexts</returns>
        public IList<ReportingContext> WithProposalNo(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // Same rule as WithContractNo, applied to the proposal flag and the proposal number.
            bool? isProposalNumberSelected = AllaNorContract.ProposalNumberSelected;
            if (isProposalNumberSelected != null)
            {
                bool? hasProposalNumberSelected = isProposalNumberSelected;
                if ((hasProposalNumberSelected != null && hasProposalNumberSelected.Value) && !ReportUtils.IsNullOrEmpty(AllaNorContract.ProposalNumber))
                {
                    result.Add(context);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Only when there is a Single Premium agreement
        /// </summary>
        /// <param name="context"></param>
        /// <returns>A list of ReportingContexts</returns>
        public IList<ReportingContext> WhenSinglePremium(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            if (AllaNorSinglePaymentAgreement != null)
            {
                // Wraps the agreement in a typed context so child values such as GrossInvestAmt
                // can read it through context.Entity. The incoming context becomes the parent.
                result.Add(new TypedReportingContext<Agreement>(AllaNorSinglePaymentAgreement, context));
            }
            return result;
        }

        /// <summary>
        /// Method to initalise Calc No. Of Funds -> only called when there is Single Premium Det.
        /// </summary>
        /// <returns></returns>
        public List<ReportingContext> InitialiseCalcNoOfAnySinglePremiumFunds()
        {
            // Resets the per-fund counters before the fund rows are produced. It reads
            // AllaNorSinglePaymentAgreement.Funds, so it needs a single-premium agreement, which
            // CalcNoOfFunds checks first. The returned list is empty.
            var result = new List<ReportingContext>();
            NoOfSelectedFundsSP = AllaNorSinglePaymentAgreement.Funds.Count;
            FocusedFundSP = 0;
            TotalUTFeeAmtSP = 0;
            return result;
        }

        
        /// <summary>
        /// Method to calc No. Of Funds -> only called when there is Single Premium Det.
        /// </summary>
        /// <returns></returns>
        public IList<ReportingContext> CalcNoOfFunds(ReportingContext context)
        {
            // Acts as a reset hook rather than a content filter. It returns null when there is no
            // single-premium agreement and an empty list otherwise. Its effect is restarting the
            // running totals and capturing the net investment used for balancing. It must run
            // before the fund rows, or the counters keep the values from an earlier pass.
            IList<ReportingContext> result = null;

            if (AllaNorSinglePaymentAgreement != null)
            {
                result = InitialiseCalcNoOfAnySinglePremiumFunds();

                NettInvestmentAmountSP = GetNettInvestmentAmount(AllaNorSinglePaymentAgreement);
                CollectiveFundSplitPercentageSinglePremium = 0;
                CollectiveFundSplitAmountSinglePremium = 0;
            }
            return result;
        }

        /// <summary>
        /// Gets all the funds of the single premium agreement
        /// </summary>
        /// <param name="context"></param>
        /// <returns>A list of ReportingContexts</returns>
        public IList<ReportingContext> WithStandardFunds_AllSP(TypedReportingContext<Agreement> context)
        {
            var result = new List<ReportingContext>();
            // The incoming context is not used. The list holds every fund of the single-premium
            // agreement, and a null agreement or one without funds hides the section.
            var standardFundsList = GetFundsByType(AllaNorSinglePaymentAgreement, FundSet.Standard, FundTypeCheck.AllFunds);
            if (standardFundsList.Entity.Count > 0)
            {
                result.Add(standardFundsList);
            }
            return result;
        }

        public IList<ReportingContext> WithStandardFunds_AnnualFees(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // The annual fee list keeps one fund per core fund id. The section shows when at least
            // one fund remains.
            var fundList = GetFundsByType_AnnualFees(FundSet.Standard, FundTypeCheck.AnnualFees);
            if (fundList.Entity.Count > 0)
            {
                result.Add(fundList);
            }
            return result;
        }

        public IList<ReportingContext> WithStandardFunds_PerformanceFees(TypedReportingContext<Agreement> context)
        {
            var result = new List<ReportingContext>();
            // Lists only funds whose core fund has performance data, with one entry per core fund
            // id.
            var fundList = GetFundsByType_PerformanceFees(FundSet.Standard, FundTypeCheck.PerformanceFees);
            if (fundList.Entity.Count > 0)
            {
                result.Add(fundList);
            }
            return result;
        }

        public IList<ReportingContext> WithPerformanceFees(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // CheckOnFundType returns the single-premium agreement when any of its funds has
            // performance data. That agreement becomes the entity of the new context.
            Agreement passAgreement = CheckOnFundType(FundTypeCheck.PerformanceFees);
            if (passAgreement != null)
            {
                result.Add(new TypedReportingContext<Agreement>(passAgreement, context));
            }
            return result;
        }

        public IList<ReportingContext> WithFeederOrFundOfFunds(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // The section shows when any single-premium fund has a positive underlying FOF fee.
            Agreement passAgreement = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
            if (passAgreement != null)
            {
                result.Add(new TypedReportingContext<Agreement>(passAgreement, context));
            }
            return result;
        }

        public IList<ReportingContext> WithoutFeederOrFundOfFunds(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // The section shows when no single-premium fund has a positive underlying FOF fee. In
            // that case the wrapped entity is null.
            Agreement passAgreement = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
            if (passAgreement == null)
            {
                result.Add(new TypedReportingContext<Agreement>(passAgreement, context));
            }
            return result;
        }

        public IList<ReportingContext> WithCashManagementAccount(ReportingContext context, Agreement agreement)
        {
            var result = new List<ReportingContext>();
            // Uses the agreement-level CMA percentage (no fund, zero allocation, not for one
            // fund). The section shows only when that percentage is above zero.
            var cashManPerc = GetCashManagementAccountPercentage(agreement, null, 0, false);
            if (cashManPerc > 0)
            {
                result.Add(context);
                return result;
            }
            return result;
        }

        public IList<ReportingContext> WithCashManagementAccountSingle(ReportingContext context)
        {
            // Returns null, rather than an empty list, when there is no single-premium agreement.
            if (AllaNorSinglePaymentAgreement != null)
            {
                return WithCashManagementAccount(context, AllaNorSinglePaymentAgreement);
            }
            return null;
        }

        public decimal GetCashManagementAccountPercentage(Agreement agreement, Fund fund,
                                                          decimal adjustedFundAllocBeforeCMA, bool forOneFund)
        {
            // The agreement's included standard trail remuneration percentage is an input to the
            // CMA percentage. Agreement-level callers pass a null fund, 0 and false.
            // GetAdjustedFundAllocPercentage passes the fund, its allocation before CMA and true
            // to get the share for that one fund.
            var trailRemunerationPerc = GetTrailRemunerationPercentage(agreement);
            var cmaPerc = CalcWrapper.GetCashManagementAccountPerc(EntityRootContext.Entity.PrimaryIntermediary, AllaNorContract, AllaNorProduct, agreement, 0, trailRemunerationPerc,
                                                                   fund, adjustedFundAllocBeforeCMA, forOneFund, true, cmaDetailsApplicable);
            return cmaPerc;
        }

        public IList<ReportingContext> WhenChannelPFA(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // The intermediary is checked for null before its sales office channel is read. The
            // section shows for the PFA channel.
            if (EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == EvvaRex.SalesGear.Reference.Shared.Channels.PFA )
            {
                result.Add(context);
            }
            return result;
        }

        public IList<ReportingContext> WhenChannelNotGDSOrEmerald(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            return result;
        }

        public IList<ReportingContext> WhenChannelGDS(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            return result;
        }
        /// <summary>
        /// Only when the sales office is an Emerald sales office
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<ReportingContext> WhenEmerald(ReportingContext context)
        {
            var result = new List<ReportingContext>();
            // IsEmerald on the intermediary's sales office decides the section; without a primary
            // intermediary the section is hidden.
            if (this.EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
            {
                result.Add(context);
            }
            return result;
        }

        #endregion 

        #region MethodsThatProduceValues

        /// <summary>
        /// WhenChannelObvious - Brand
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string BrandName(ReportingContext context, string formatStr)
        {            
            // Takes the brand name from the contract info and passes it through the shared special
            // formatting with formatStr.
            string value = (string)AllaNorContract.Info.Brand.Name;
            return CommonFunctions.ApplySpecialFormatting(formatStr, value);
        }

        public string QuotationType(ReportingContext context, string formatStr)
        {
            // Compares the enum's name text. Groups other than the three listed give an empty
            // string before formatting.
            string contractgroup = AllaNorProduct.Info.ProductGroup.ToString();
            string result = string.Empty;

            if (contractgroup == "Investment")
            {
                result = ReportingResources.qtInvestment;
            }
            else if (contractgroup == "PreRetirement")
            {
                result = ReportingResources.qtPreRetirement;
            }
            else if (contractgroup == "PostRetirement")
            {
                result = ReportingResources.qtPostRetirement;
            }
            else
            {
                result = string.Empty;
            }
            return CommonFunctions.ApplySpecialFormatting(formatStr, result);
        }
        
        /// <summary>
        /// MemberDetails - MemberName
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string MemberName(ReportingContext context, string formatStr)
        {
            // A person gives the full name ordered by first name. Any other party is read as an
            // institution and its FullName is used. Without a contracting party the result is
            // empty.
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null)
                {
                    return person.FullNameByFirstName;
                }

                Institution institution = ContractingPartyRole.Party as Institution;
                return institution.FullName;
            }
            return string.Empty;
        }

        /// <summary>
        /// MemberDetails - MemberDOB
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string MemberDOB(ReportingContext context, string formatStr)
        {
            // formatStr is used here as a DateTime format string. A person without a date of
            // birth, or an institutional party, gives an empty string.
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null && person.DateOfBirth != null)
                {
                    return person.DateOfBirth.Value.ToString(formatStr);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// MemberDetails - MemberGender
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string MemberGender(ReportingContext context, string formatStr)
        {
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null)
                {
                    return person.Gender.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// MemberDetails - TaxStatus
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string TaxStatus(ReportingContext context, string formatStr)
        {
            // A person shows the Individual resource text, while an institution shows its
            // institution type name.
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null)
                {
                    return ReportingResources.Individual;
                }
                Institution institution = ContractingPartyRole.Party as Institution;

                return institution.InstitutionType.Name;
            }
            return string.Empty;
        }

        public string PreparerName(ReportingContext context, string formatStr)
        {
            // The preparer fields come from the primary intermediary and its person record.
            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                return EntityRootContext.Entity.PrimaryIntermediary.Person.FullNameByFirstName;
            }
            return string.Empty;
        }

        public string PreparerContactNumber(ReportingContext context, string formatStr)
        {
            // Only the first contact number is shown; an empty list gives an empty string.
            if (EntityRootContext.Entity.PrimaryIntermediary != null && 
                EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers.Count > 0)
            {
                return EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers[0].Number;
            }
            return string.Empty;
        }

        public string PreparerEmail(ReportingContext context, string formatStr)
        {
            // Only the first email address is shown; an empty list gives an empty string.
            if (EntityRootContext.Entity.PrimaryIntermediary != null && 
                EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses.Count > 0)
            {
                return EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses[0].Address;
            }
            return string.Empty;
        }

        public string PreparerCode(ReportingContext context, string formatStr)
        {
            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                return EntityRootContext.Entity.PrimaryIntermediary.Code;
            }
            return string.Empty;
        }

        /// <summary>
        /// ChannelName
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string ChannelName(ReportingContext context, string formatStr)
        {
            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                // Appends (Emerald) for Emerald sales offices, so a channel named Direct is shown
                // as Direct (Emerald).
                string channelText = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Name;
                if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
                {
                    channelText += " (Emerald)";
                }
                return channelText;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// QuotationDetails - quoteVersionNo
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string QuoteVersionNo(ReportingContext contect, string formatStr)
        {
            string admin = string.Empty;

            // The admin marker follows the flag captured in InitializeReport, not a fresh lookup.
            if (_isAdminSystem)
            {
                admin = " (Admin)";
            }

            return CommonFunctions.FrontOfficeVersionNo(formatStr) + admin;
        }

        /// <summary>
        /// QuotationDetails - quoteReferenceNo
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string QuoteRefNo(ReportingContext context, string formatStr)
        {
            // A work number of 0 is read as not yet saved, and the UnsavedQuote resource text is
            // shown instead.
            if (EntityRootContext.Entity.WorkNumber != 0)
            {
                return EntityRootContext.Entity.WorkNumber.ToString();
            }
            return ReportingResources.UnsavedQuote;
        }

        public string ContractNumValue(ReportingContext context, string formatStr)
        {
            return AllaNorContract.ExistingContractNumber.ToString();
        }
        public string ProposalNumValue(ReportingContext context, string formatStr)
        {
            return AllaNorContract.ProposalNumber.ToString();
        }
        
        /// <summary>
        /// QuotationDetails - quoteDate
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public string QuoteDate(ReportingContext context, string formatStr)
        {
            // Uses the local date at the time the report is rendered.
            return DateTime.Today.ToString(formatStr);
        }

        /// <summary>
        /// QuotationDetails - ProductName
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string ProductName(ReportingContext context, string formatStr)
        {
            string rValue;

            // Only these two product codes map to a product name. Any other code leaves rValue
            // empty before special formatting.
            switch (AllaNorProduct.Info.ProductCode.Id)
            {
                case "SA_LISP_UT_PRESPEN":
                    rValue = ReportingResources.ProductPreservationPensionPlan;
                    break;
                case "SA_LISP_UT_PRESPROV":
                    rValue = ReportingResources.ProductPreservationProvidentPlan;
                    break;
                default:
                    rValue = string.Empty;
                    break;
            }

            return CommonFunctions.ApplySpecialFormatting(formatStr, rValue);
        }

        public string TransactionDateSP(ReportingContext context, string formatStr)
        {
            // The date of entry is formatted with formatStr; a null date gives an empty string.
            if (AllaNorSinglePaymentAgreement.DateOfEntry != null)
            {
                return AllaNorSinglePaymentAgreement.DateOfEntry.Value.ToString(formatStr);
            }
            return string.Empty;
        }

        public string PayMethodSP(ReportingContext context, string formatStr)
        {
            return AllaNorSinglePaymentAgreement.PaymentMethod.Name.ToString();
        }

        /// <summary>
        /// Investment Amount
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GrossInvestAmt(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Reads the gross payment from the agreement in the typed context supplied by
            // WhenSinglePremium. A null payment prints as 0.
            decimal value = context.Entity.Payment ?? 0;
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Upfront Admin Fee Amount
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UpfrontAdminFeeAmtSP(ReportingContext context, string formatStr)
        {
            // The admin fee amount is calculated from the intermediary, contract and product; the
            // agreement is not an input.
            decimal value = CalcWrapper.CalcUpfrontAdminFeeAmountSingle(EntityRootContext.Entity.PrimaryIntermediary, AllaNorContract, AllaNorProduct);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Upfront Admin Fee %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UpfrontAdminFeePercSP(ReportingContext context, string formatStr)
        {
            var value = CalcWrapper.CalcUpfrontAdminFeeAmountSingle(EntityRootContext.Entity.PrimaryIntermediary, AllaNorContract, AllaNorProduct);
            // The percentage comes from the same admin fee amount, related to the single-premium
            // agreement by CalcUpfrontAdminFeePerc.
            return CalcWrapper.CalcUpfrontAdminFeePerc(value, AllaNorSinglePaymentAgreement).ToString(formatStr);
        }

        /// <summary>
        /// Upfront Remuneration %
        /// </summary>
        /// <returns></returns>
        public decimal GetUpfrontRemunerationPercentageSinglePremium()
        {
            decimal value;
            // Takes the first included remuneration with the upfront code. Its percentage (null
            // read as 0) goes to Expenses.CalcUpfrontRemunerationPercentage with a leading 0 and
            // the product code. With no match the result is 0.
            foreach (Remuneration rem in AllaNorSinglePaymentAgreement.Remunerations)
            {
                if (rem.Included && rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.UpfrontRemunerationFee)
                {
                    value = Expenses.CalcUpfrontRemunerationPercentage(0, rem.Percentage ?? 0, AllaNorProduct.Info.ProductCode);
                    return value;
                }
            }
            return 0;
        }

        public decimal GetTrailRemunerationPercentage(Agreement agreement)
        {
            decimal value;
            // Takes the first included standard trail remuneration. A null percentage and a
            // missing fee both give 0.
            foreach (Remuneration rem in agreement.Remunerations)
            {
                if (rem.Included && rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_STANDARD)
                {
                    value = rem.Percentage ?? 0;
                    return value;
                }
            }
            return 0;
        }

        public decimal GetMaxTrailRemunerationPercentage(Agreement agreement)
        {
            decimal value;
            // Same search as GetTrailRemunerationPercentage, but it returns the remuneration's
            // MaximumPercent. AnnualFeesFundList passes the result as minTrailFee.
            foreach (Remuneration rem in agreement.Remunerations)
            {
                if (rem.Included && rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_STANDARD)
                {
                    value = rem.MaximumPercent;
                    return value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Upfront Remuneration Amount
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UpfrontRemunerationAmtSP(ReportingContext context, string formatStr)
        {
            // The amount comes from CalcWrapper directly, while the matching percentage below is
            // derived through GetUpfrontRemunerationPercentageSinglePremium.
            var value = CalcWrapper.UpfrontRemunerationFeeAmount(AllaNorSinglePaymentAgreement, AllaNorProduct);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Upfront Remuneration Percentage
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UpfrontRemunerationPercSP(ReportingContext context, string formatStr)
        {
            return CommonFunctions.ConvertToCorrectPercentageFormat(GetUpfrontRemunerationPercentageSinglePremium()).ToString(formatStr);
        }

        /// <summary>
        /// Upfront 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string NettInvestmentAmtSP(ReportingContext context, string formatStr)
        {
            return GetNettInvestmentAmount(AllaNorSinglePaymentAgreement).ToString(formatStr);
        }
        
        public decimal GetNettInvestmentAmount(Agreement agreement)
        {
            decimal adminFeeAmt = 0;

            // The net investment combines the agreement payment (null read as 0), the upfront
            // admin fee amount and the upfront remuneration amount through
            // General.CalcNettInvestmentAmount. Many values below call this method again, and each
            // call recomputes both fee amounts.
            adminFeeAmt = CalcWrapper.CalcUpfrontAdminFeeAmountSingle(EntityRootContext.Entity.PrimaryIntermediary, AllaNorContract, AllaNorProduct);
            
            decimal remunAmt = CalcWrapper.UpfrontRemunerationFeeAmount(agreement, AllaNorProduct);
            
            return EvvaRex.SalesGear.Calculators.General.CalcNettInvestmentAmount(agreement.Payment ?? 0, adminFeeAmt, remunAmt);
        }

        /// <summary>
        /// Fund Names
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundNames(TypedReportingContext<Fund> context, string formatStr)
        {
            // Shows the name of the core fund behind the contract group fund.
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.Name.ToString();
        }

        /// <summary>
        /// Class
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundClass(TypedReportingContext<Fund> context, string formatStr)
        {
            string fundClass = context.Entity.Info.ContractGroupFundInfo.CoreFund.Class;
            // A class of 0 is shown as blank.
            if (fundClass == "0")
            {
                fundClass = string.Empty;
            }
            return fundClass;
        }

        /// <summary>
        /// Fund Alloc% (No Discretionary)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundAllocPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            // Shows the raw split stored on the fund, unlike FundAllocPercSP, which recomputes the
            // allocation after fees and CMA.
            decimal value = context.Entity.Split ?? 0;
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Fund AllocAmt (No Discretionary)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundAllocAmt(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = context.Entity.Amount ?? 0;
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Fund Alloc% (Single Premium)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundAllocPercSP(TypedReportingContext<Fund> context, string formatStr)
        {
            // The adjusted allocation is a percentage. It is rounded to two decimals and kept as a
            // fraction, so the running sum can be compared with 1 minus the CMA share. Example:
            // three funds at 33.333 become 0.3333 each. On the third call the counters match, the
            // sum is 0.9999 against an expected 1, and FixBalances receives those values. The
            // returned text multiplies by 100 again, so 0.3333 prints as 33.33.
            decimal value = GetAdjustedFundAllocPercentage(context, AllaNorSinglePaymentAgreement);
            value = CalcRounding.RoundToNearerTwoDecimals(value) / 100;
            // The counter is advanced only here. FundAllocAmtSP relies on this increment for the
            // same fund, so each row's percentage must be rendered before its amount.
            FocusedFundSP++;

            CollectiveFundSplitPercentageSinglePremium += value;

            if (NoOfSelectedFundsSP == FocusedFundSP)
            {
                // With a positive CMA share, the FixBalances result goes to the CMA percentage fix
                // field, which CashManPercSP adds later. Otherwise the FixBalances result replaces
                // this last fund's own value.
                if (CashManagementAccountPercentageSinglePremium > 0)
                {
                    CashManagementPercentageFundBalanceFixSinglePremium = EvvaRex.SalesGear.Calculators.General.FixBalances((1 - CashManagementAccountPercentageSinglePremium), CashManagementPercentageFundBalanceFixSinglePremium, CollectiveFundSplitPercentageSinglePremium);
                }
                else
                {
                    value = EvvaRex.SalesGear.Calculators.General.FixBalances((1 - CashManagementAccountPercentageSinglePremium), value, CollectiveFundSplitPercentageSinglePremium);
                }
            }
            return (value*100).ToString(formatStr);
        }

        protected internal decimal GetAdjustedFundAllocPercentage(TypedReportingContext<Fund> context, Agreement agreement)
        {      
            // The net amount is rounded to two decimals before the allocation before CMA is
            // calculated. The per-fund CMA percentage is then subtracted; for example, 40 before
            // CMA with a CMA share of 2 gives 38.
            decimal nettInvestmentAmount = CalcRounding.RoundToNearerTwoDecimals(GetNettInvestmentAmount(agreement));
            decimal fundAllocBeforeCMA = CalcWrapper.CalcAdjustedFundAllocBeforeCMA(context.Entity,agreement, nettInvestmentAmount);
            decimal cmaPerc = GetCashManagementAccountPercentage(agreement, context.Entity, fundAllocBeforeCMA, true);
            decimal result = fundAllocBeforeCMA - cmaPerc; //to deduct CMA from the adjusted fund alloc before CMA.
            return result;
        }

        /// <summary>
        /// Fund AllocAmt (Single Premium)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundAllocAmtSP(TypedReportingContext<Fund> context, string formatStr)
        {
            // Uses FocusedFundSP as FundAllocPercSP left it for the same fund. On the last fund,
            // the amounts are balanced against NettInvestmentAmountSP minus the CMA amount, in the
            // same way as the percentages.
            decimal value = GetFundAllocationAmount(context, AllaNorSinglePaymentAgreement);

            CollectiveFundSplitAmountSinglePremium += value;

            if (NoOfSelectedFundsSP == FocusedFundSP)
            {
                // With a positive CMA amount, the FixBalances result goes to the amount fix field,
                // which CashManAmtSP adds. Otherwise it replaces the last fund's amount.
                if (CashManagementAccountAmountSinglePremium > 0)
                {
                    CashManagementAmountFundBalanceFixSinglePremium = EvvaRex.SalesGear.Calculators.General.FixBalances((NettInvestmentAmountSP - CashManagementAccountAmountSinglePremium), CashManagementAmountFundBalanceFixSinglePremium, CollectiveFundSplitAmountSinglePremium);
                }
                else
                {
                    value = EvvaRex.SalesGear.Calculators.General.FixBalances((NettInvestmentAmountSP - CashManagementAccountAmountSinglePremium), value, CollectiveFundSplitAmountSinglePremium);
                }
            }
            return value.ToString(formatStr);
        }

        public decimal GetFundAllocationAmount(TypedReportingContext<Fund> context, Agreement agreement)
        {
            // The amount is the net investment applied to the adjusted allocation percentage
            // through General.CalcNettFundAllocationAmount, then rounded to two decimals. Each
            // call recomputes the net amount and the CMA share.
            decimal nettInvestmentAmount = GetNettInvestmentAmount(agreement);
            decimal adjustedFundAllocPercentage = GetAdjustedFundAllocPercentage(context, agreement);
            decimal fundAllocationAmount = General.CalcNettFundAllocationAmount(nettInvestmentAmount, adjustedFundAllocPercentage);
            fundAllocationAmount = CalcRounding.RoundToNearerTwoDecimals(fundAllocationAmount);
            return fundAllocationAmount;
        }

        private decimal GetNettInvestmentAvailableToFundsAmount(Agreement agreement)
        {
            // Both the net investment and the CMA amount are rounded before General derives what
            // remains for the funds. AnnualFeesFundList uses this figure.
            decimal nettInvestmentAmount = CalcRounding.RoundToNearerTwoDecimals(GetNettInvestmentAmount(agreement));

            decimal cmaAmount = CalcRounding.RoundToNearerTwoDecimals(GetCashManagementAccountAmount(agreement));
            decimal nettInvestmentAvailableToFundsAmt = General.CalcNettInvestmentAvailableToFundsAmount(nettInvestmentAmount, cmaAmount);
            return nettInvestmentAvailableToFundsAmt;
        }

        /// <summary>
        /// Upfront UT BrokerFee %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UpfrontUTFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            // The trust rate goes through the territory-specific fee percentage calculation, is
            // rounded to two decimals, is converted by ConvertToCorrectPercentageFormat, and is
            // multiplied by 100 for display.
            decimal value = context.Entity.Info.ContractGroupFundInfo.TrustRate;
            value = CalcWrapper.CalcUpfrontUnitTrustFeePerc(context.Entity.Info.ContractGroupFundInfo.CoreFund.Territory, value);
            value = CalcRounding.RoundToNearerTwoDecimals(value);
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            string result = (value * 100).ToString(formatStr);
            return result;
        }

        /// <summary>
        /// Upfront UT BrokerFee Amount
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UpfrontUTFeeAmtSP(TypedReportingContext<Fund> context, string formatStr)
        {
            // Adds each fund's fee to TotalUTFeeAmtSP. TotalUTFeeSP is therefore complete only
            // after every fund row has produced this value, and the total restarts in
            // CalcNoOfFunds.
            decimal value = UpfrontUTFeeAmt(context, AllaNorSinglePaymentAgreement);
            TotalUTFeeAmtSP += value;
            return value.ToString(formatStr);
        }

        public decimal UpfrontUTFeeAmt(TypedReportingContext<Fund> context, Agreement agreement)
        {
            // The fee depends on the fund's trust rate, its core fund territory and the fund
            // allocation amount, so it carries the same fee and CMA adjustments as
            // GetFundAllocationAmount.
            decimal trustRate = context.Entity.Info.ContractGroupFundInfo.TrustRate;
            Territory territory = context.Entity.Info.ContractGroupFundInfo.CoreFund.Territory;
            decimal fundAllocationAmount = GetFundAllocationAmount(context, agreement);
            decimal result = CalcWrapper.CalcUpfrontUnitTrustFeeAmount(territory, trustRate, fundAllocationAmount);
            return result;
        }

        public string TotalUTFeeSP(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Reads the running total, so it prints 0 if it is evaluated right after CalcNoOfFunds
            // and before any fund row.
            return TotalUTFeeAmtSP.ToString(formatStr);
        }

        public string TotalUTFee(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Computes the total without the running sum, from the agreement-level CMA percentage
            // and the net investment amount.
            var cmaPerc = GetCashManagementAccountPercentage(context.Entity, null, 0, false);
            var nettInvestmentAvailableToFundsAmt = GetNettInvestmentAmount(context.Entity);
            return CalcWrapper.CalcTotalUpfrontUnitTrustFeeAmount(AllaNorProduct, context.Entity, cmaPerc, nettInvestmentAvailableToFundsAmt)
                              .ToString(formatStr);
        }


        /// <summary>
        /// Cash Management Account %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string CashManPercSP(ReportingContext context, string formatStr)
        {
            // Adds the percentage balancing fix to the agreement-level CMA percentage. The fix is
            // stored as a fraction, so it is multiplied by 100 first; for example, 5.00 plus a fix
            // of 0.0001 gives 5.01.
            decimal value = GetCashManagementAccountPercentage(AllaNorSinglePaymentAgreement, null, 0, false);
            value += CashManagementPercentageFundBalanceFixSinglePremium * 100;
            value = CalcRounding.RoundToNearerTwoDecimals(value);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Cash Management Account Amount
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string CashManAmtSP(ReportingContext context, string formatStr)
        {
            // Adds the amount balancing fix that FundAllocAmtSP sets on the last fund row when the
            // CMA amount total is positive.
            decimal value = GetCashManagementAccountAmount(AllaNorSinglePaymentAgreement);
            value += CashManagementAmountFundBalanceFixSinglePremium;
            return  value.ToString(formatStr);
        }

        /// <summary>
        /// GetCashManagementAccountAmount
        /// </summary>
        /// <param name="agreement"></param>
        /// <returns></returns>
        public decimal GetCashManagementAccountAmount(Agreement agreement)
        {
            decimal nettInvestmentAmount = GetNettInvestmentAmount(agreement);
            // The percentage is rounded to two decimals before
            // General.CalcCashManagementAccountAmount applies it to the unrounded net investment.
            decimal cashManaPerc = GetCashManagementAccountPercentage(agreement, null, 0, false);
            cashManaPerc = CalcRounding.RoundToNearerTwoDecimals(cashManaPerc);
            decimal result = General.CalcCashManagementAccountAmount(nettInvestmentAmount, cashManaPerc);
            return result;
        }

        /// <summary>
        /// Total Expense Ratio %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string TERPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            // A ratio of zero or below gives an empty cell.
            decimal value = context.Entity.Info.ContractGroupFundInfo.CoreFund.TotalExpenseRatio;
            if (value > 0)
            {
                return CommonFunctions.ConvertToCorrectPercentageFormat(value).ToString(formatStr);
            }
            return string.Empty;
        }

        /// <summary>
        /// Asset Management Fee %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string AMFPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
            string performanceFlag = string.Empty;
            string fofFlag = string.Empty;
            // Markers follow the formatted percentage: " *" when performance data exists, " **"
            // when the underlying FOF fee is positive, and both, as " * **", when both hold.
            if (context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
            {
                performanceFlag = " *";
            }
            if (context.Entity.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee > 0)
            {
                fofFlag = " **";
            }
            return CommonFunctions.ConvertToCorrectPercentageFormat(value).ToString(formatStr) + performanceFlag + fofFlag;
        }

        /// <summary>
        /// Asterisk - one asterisk after Asset Management Fee % where Feeder fund or Fund of Fund            
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FOFAsterisk(ReportingContext context, string formatStr)
        {
            string value = string.Empty;
            // Gives a single asterisk when any single-premium fund has a positive underlying FOF
            // fee, and an empty string otherwise.
            Agreement agreement = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
            if (agreement != null)
            {
                value = "*";
            }
            return value;
        }

        /// <summary>
        /// GetParameterValue
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        private string GetFeeParameterValue(string paramName, TypedReportingContext<Fund> context, string formatStr)
        {
            object obj;
            decimal result = 0;
            // A missing parameter gives 0. A stored value must be a boxed decimal, because the
            // unboxing cast throws for any other type.
            if (context.Parameters.TryGetValue(paramName, out obj))
            {
                result = (decimal)obj;
            }
            return CommonFunctions.ConvertToCorrectPercentageFormat(result).ToString(formatStr);
        }

        /// <summary>
        /// Trail Admin Fee %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string TrailAdminFee(TypedReportingContext<Fund> context, string formatStr)
        {
            // Reads the parameter that AnnualFeesFundList stores on each fund context.
            return GetFeeParameterValue("TrailAdminFeePercentage", context, formatStr);
        }

        /// <summary>
        /// Trail Remuneration Fee %
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string TrailRemunerationFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return GetFeeParameterValue("TrailRemunerationFeePercentage", context, formatStr);
        }

        /// <summary>
        /// Total Trail Fee % 
        ///AMF% + Trail Rem%
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string Standard_TotalTrailFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
            // The indexer throws when the parameter is absent, so this value works only on
            // contexts created by AnnualFeesFundList. The AMF and the trail remuneration
            // percentage go into Expenses.CalcStdFundTotalAnnualFeePercentage, with 0 as the
            // middle argument.
            decimal trailRemunerationFeePerc = (decimal)context.Parameters["TrailRemunerationFeePercentage"];
            decimal feePerc = Expenses.CalcStdFundTotalAnnualFeePercentage(value, 0, trailRemunerationFeePerc);
            return CommonFunctions.ConvertToCorrectPercentageFormat(feePerc).ToString(formatStr);
        }

        /// <summary>
        /// Benchmark
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string Benchmark(TypedReportingContext<Fund> context, string formatStr)
        {
            // Reads the performance data directly. The performance fee fund list holds only funds
            // whose core fund has performance data.
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.Benchmark;
        }
        /// <summary>
        /// Perf Fee At Benchmark
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>

        public string PerfFeeAtBenchmk(TypedReportingContext<Fund> context, string formatStr)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.PerformanceAtBenchmark;
        }

        /// <summary>
        /// Min Performance Fee
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string MinPerfFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.MinPerformanceFee;
        }
        /// <summary>
        /// Max Performance Fee
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string MaxPerfFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.MaxPerformanceFee;
        }

        /// <summary>
        ///  this is short like Bob
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string IntermediaryTypeShort(ReportingContext context, string formatStr)
        {
            // Maps the sales office channel Id to a short noun from the resources. Ids 1, 9 and 2
            // share the Adviser text, and unlisted ids give an empty string.
            switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                case 5:
                    return ReportingResources.Agent;
                case 0:
                    return ReportingResources.Broker;
                case 1:
                case 9:
                    return ReportingResources.Adviser;
                case 2:
                    return ReportingResources.Adviser;
                default:
                    return string.Empty;
            }
        }

        public string PercSplit(TypedReportingContext<Fund> context, string formatStr)
        {
            // Passes the raw split through ConvertToCorrectPercentageFormat, unlike FundAllocPerc,
            // which formats the stored split directly.
            decimal result = context.Entity.Split ?? 0;
            return CommonFunctions.ConvertToCorrectPercentageFormat(result).ToString(formatStr);
        }

        public string IntermediaryPrefix(ReportingContext context, string formatStr)
        {
            // Gives the article for the noun from IntermediaryTypeShort, using the same ids. Id 0
            // takes the a form, ids 5, 1, 9 and 2 take the an form, and unlisted ids give an empty
            // string.
            switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                case 5:
                    return ReportingResources.IndefinateArticle_an;
                case 0:
                    return ReportingResources.IndefinateArticle_a;
                case 1:
                case 9:
                    return ReportingResources.IndefinateArticle_an;
                case 2:
                    return ReportingResources.IndefinateArticle_an;
                default:
                    return string.Empty;
            }
        }


        public string HighProjRate(ReportingContext context, string formatStr)
        {
            // Divides by 100 in every case, so a rate of 10 is formatted from 0.1.
            return (AllaNorContract.Info.HighProjectionRate / 100).ToString(formatStr);
        }

        public string HighRIY(ReportingContext context, string formatStr)
        {
            // Only positive values are divided by 100, so 7.5 becomes 0.075. Zero, a missing value
            // read as 0, and negative values pass through unchanged.
            decimal value = HighRIYResult.TotalReturnInYieldExcludingSafetyFee ?? 0;
            if (value > 0)
            {
                value /= 100;
            }
            return value.ToString(formatStr);
        }

        public string HighRIRAdviserFee(ReportingContext context, string formatStr)
        {
            decimal value = 0;
            // TryGetValue leaves value at 0 when the expense type is absent, so the cell shows 0.
            HighRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.RemunerationFee, out value);
            if (value > 0)
            {
                value /= 100;
            }
            return value.ToString(formatStr);
        }

        public string HighRIRAssetManFee(ReportingContext context, string formatStr)
        {
            decimal value = 0;
            // Same handling as HighRIRAdviserFee, applied to the asset management fee entry.
            HighRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AssetManagementFee, out value);
            if (value > 0)
            {
                value /= 100;
            }
            return value.ToString(formatStr);
        }

        public string HighReturnAfterExpenses(ReportingContext context, string formatStr)
        {
            // A missing return after expenses is read as 0; only positive values are divided by
            // 100.
            decimal value = HighRIYResult.ReturnAfterExpenses ?? 0;
            if (value > 0)
            {
                value /= 100;
            }
            return value.ToString(formatStr);
        }

        #endregion

        #region Fund Retrieval methods

        /// <summary>
        /// Gets all the fund list of ReportingContext whose fund types is all.
        /// </summary>
        /// <param name="agreement"></param>
        /// <param name="fundSet"></param>
        /// <param name="check"></param>
        /// <returns>A reporting context holding the selected funds.</returns>
        public TypedReportingContext<IList<Fund>> GetFundsByType(Agreement agreement, FundSet fundSet, FundTypeCheck check)
        {
            var funds = new List<Fund>();
            var typedReportingCtx = new TypedReportingContext<IList<Fund>>(funds, null);
            // A null agreement returns an empty list with no FundSet parameter.
            if (agreement == null)
            {
                return typedReportingCtx;
            }

            // The FundSet value is stored in the context parameters alongside the fund list.
            typedReportingCtx.Parameters["FundSet"] = fundSet;

            // Shared across all funds, so DetermineFundListContent can drop repeated core fund
            // ids.
            var singleInstanceList = new List<int>();
            foreach (Fund fund in agreement.Funds)
            {
                DetermineFundListContent(check, funds, agreement, fund, singleInstanceList);
            }

            return typedReportingCtx;
        }

        /// <summary>
        /// Gets all the annual fee fund list of ReportingContext whose fund types is all.
        /// </summary>
        /// <param name="fundSet"></param>
        /// <param name="check"></param>
        /// <returns>A reporting context holding the selected funds.</returns>
        public TypedReportingContext<IList<Fund>> GetFundsByType_AnnualFees(FundSet fundSet, FundTypeCheck check)
        {
            var funds = new List<Fund>();
            var typedReportingCtx = new TypedReportingContext<IList<Fund>>(funds, null);

            typedReportingCtx.Parameters["FundSet"] = fundSet;

            var singleInstanceList = new List<int>();
            // Unlike GetFundsByType, there is no null check here, so the single-premium agreement
            // must exist.
            foreach (Fund fund in AllaNorSinglePaymentAgreement.Funds)
            {
                DetermineFundListContent(check, funds, AllaNorSinglePaymentAgreement, fund, singleInstanceList);
            }

            return typedReportingCtx;
        }

        /// <summary>
        /// Gets all the performance fee fund list of ReportingContext whose fund types is all.
        /// </summary>
        /// <param name="fundSet"></param>
        /// <param name="check"></param>
        /// <returns>A reporting context holding the selected funds.</returns>
        public TypedReportingContext<IList<Fund>> GetFundsByType_PerformanceFees(FundSet fundSet, FundTypeCheck check)
        {
            var funds = new List<Fund>();
            var typedReportingCtx = new TypedReportingContext<IList<Fund>>(funds, null);

            typedReportingCtx.Parameters["FundSet"] = fundSet;

            var singleInstanceList = new List<int>();
            // Same loop as GetFundsByType_AnnualFees. Only the check value differs, and it decides
            // which funds DetermineFundListContent keeps.
            foreach (Fund fund in AllaNorSinglePaymentAgreement.Funds)
            {
                DetermineFundListContent(check, funds, AllaNorSinglePaymentAgreement, fund, singleInstanceList);
            }

            return typedReportingCtx;
        }

        private static void DetermineFundListContent(FundTypeCheck check, List<Fund> fundList, Agreement agreement, Fund fund, List<int> singleInstanceList)
        {
            // The core fund id identifies duplicates. Two funds pointing at core fund 42 give one
            // entry for AnnualFees and PerformanceFees but two entries for AllFunds; other check
            // values add nothing.
            int fundUsageId = fund.Info.ContractGroupFundInfo.CoreFund.Id;
            switch (check)
            {
                case FundTypeCheck.AllFunds:
                    {
                        fundList.Add(fund);
                        break;
                    }
                case FundTypeCheck.AnnualFees:
                    {
                        if (!singleInstanceList.Contains(fundUsageId))
                        {
                            singleInstanceList.Add(fund.Info.ContractGroupFundInfo.CoreFund.Id);
                            fundList.Add(fund);
                        }
                        break;
                    }
                case FundTypeCheck.PerformanceFees:
                    {
                        if (!singleInstanceList.Contains(fundUsageId) && fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                        {
                            singleInstanceList.Add(fund.Info.ContractGroupFundInfo.CoreFund.Id);
                            fundList.Add(fund);
                        }
                        break;
                    }
            }
        }

        public Agreement CheckOnFundType(FundTypeCheck check)
        {
            Agreement agmnt = null;
            // Returns the single-premium agreement on the first fund that matches. PerformanceFees
            // needs performance data, FeederOrFundOfFunds needs a positive underlying FOF fee, and
            // StandardFunds matches any fund. Other check values never match, and an agreement
            // without funds yields null.
            foreach (Fund fund in AllaNorSinglePaymentAgreement.Funds)
            {
                switch (check)
                {
                    case FundTypeCheck.PerformanceFees:
                        {
                            if (fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                            {
                                return AllaNorSinglePaymentAgreement;
                            }
                            break;
                        }
                    case FundTypeCheck.FeederOrFundOfFunds:
                        {
                            if (fund.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee > 0)
                            {
                                return AllaNorSinglePaymentAgreement;
                            }
                            break;
                        }
                    case FundTypeCheck.StandardFunds:
                        {
                            return AllaNorSinglePaymentAgreement;
                        }
                }
            }
            return agmnt;
        }

        #endregion

        #region ContextProviderMethodsForFundSubreports

        /// <summary>
        /// Single Premium - List of funds creation
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<TypedReportingContext<Fund>> FundListSingle(TypedReportingContext<IList<Fund>> context)
        {
            return FundListOfBasicDetails(context);
        }

        public IList<TypedReportingContext<Fund>> FundListOfBasicDetails(TypedReportingContext<IList<Fund>> context)
        {
            // Creates one typed context per fund, each with the list context as its parent.
            var list = new List<TypedReportingContext<Fund>>();
            foreach (Fund item in context.Entity)
            {
                var ctx = new TypedReportingContext<Fund>(item, context);
                list.Add(ctx);
            }
            return list;
        }

        public IList<ReportingContext> AnnualFeesFundList(TypedReportingContext<IList<Fund>> context)
        {
            var list = new List<ReportingContext>();

            // The fee percentages are computed once for the agreement and shared by every fund
            // row.
            decimal nettInvestmentAvailableToFundsAmt = GetNettInvestmentAvailableToFundsAmount(AllaNorSinglePaymentAgreement);

            decimal remTrailParam = GetTrailRemunerationPercentage(AllaNorSinglePaymentAgreement);
            // The maximum trail percentage is passed to the total trail calculation as
            // minTrailFee.
            decimal minTrailFee = GetMaxTrailRemunerationPercentage(AllaNorSinglePaymentAgreement);

            var totalTrailRemunerationFeePerc = CalcWrapper.CalcTotalTrailRemunerationFeePerc(EntityRootContext.Entity.PrimaryIntermediary, AllaNorContract, AllaNorProduct, AllaNorSinglePaymentAgreement,
                                                 remTrailParam, minTrailFee);

            var trailAdminFeeAmount = CalcWrapper.CalcTrailAdminFeeAmount(AllaNorContract, AllaNorProduct, AllaNorSinglePaymentAgreement);
            
            // The trail admin percentage is derived from the trail admin fee amount for this
            // agreement and contract.
            var trailAdminFeePerc = CalcWrapper.CalcTrailAdminFeePerc(AllaNorSinglePaymentAgreement, trailAdminFeeAmount, AllaNorContract);
            
            foreach (Fund item in context.Entity)
            {
                var ctx = new TypedReportingContext<Fund>(item, context);
                // These keys are read by TrailAdminFee, TrailRemunerationFee and
                // Standard_TotalTrailFeePerc, so every fund row shows the same two values.
                ctx.Parameters["TrailAdminFeePercentage"] = trailAdminFeePerc;
                ctx.Parameters["TrailRemunerationFeePercentage"] = totalTrailRemunerationFeePerc;
                list.Add(ctx);
            }
            return list;
        }
        
        public IList<ReportingContext> PerformanceFeesFundList(TypedReportingContext<IList<Fund>> context)
        {
            var list = new List<ReportingContext>();
            foreach (Fund item in context.Entity)
            {
                // No parameters are added here; the performance rows read their values straight
                // from each fund's performance data.
                var ctx = new TypedReportingContext<Fund>(item, context);
                list.Add(ctx);
            }
            return list;
        }
        #endregion
    }
}
