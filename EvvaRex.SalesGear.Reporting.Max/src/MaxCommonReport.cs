/*
 * Builds the shared state for a front-office report over a work item, then exposes it through
 * reporting-context filters. InitializeReport takes one contract, finds its first product that has
 * agreements, and picks out that product's included transfer, single and recurring agreements. It
 * then computes charges and net investment through CalcWrapper and sets the image path and the
 * thread's currency symbol. Each When/With/Not method is a filter: it returns a list with the
 * incoming context, or a typed context wrapping the transfer agreement, when its condition holds,
 * and an empty list otherwise. The filters read fields set by InitializeReport, so that method
 * must run before any of them.
 */
#pragma warning disable 1591 // supress missing xml comments warning
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using Unity;

namespace EvvaRex.SalesGear.Reporting.Max {
    public partial class MaxCommonReport : FrontOfficeReport<WorkItem> {
		
		private readonly ResourceManager resMgr;
		/// <summary>
		/// Contract passed to the constructor; when null, InitializeReport falls back to the work
		/// item's own contracts.
		/// </summary>
		private readonly Contract _contract;
		public Contract MaxContract  { get; set; }
		public InvestmentProduct MaxProduct {get; set; }
		public TransferAgreement MaxTransferAgreement { get; set; }
		
		public SingleAgreement MaxSinglePaymentAgreement { get; set; }
		public InvestmentAndFees MaxSingleInvestmentAndFees { get; set; }
		private IDictionary<Agreement, InvestmentAndFees> _AgreementInvestmentInfo;
		/// <summary>
		/// Created empty on first read; InitializeReport adds one entry per included agreement of
		/// MaxProduct, keyed by the agreement.
		/// </summary>
		public IDictionary<Agreement, InvestmentAndFees> AgreementInvestmentInfo { get {if (_AgreementInvestmentInfo == null) {
                _AgreementInvestmentInfo = new Dictionary<Agreement, InvestmentAndFees>(); } return _AgreementInvestmentInfo; } }

		/// <summary>
		/// Product totals computed with an AUM input of 0, while InvestmentInfoWithAUM uses
		/// inputFlexibleAUM; both stay null when no product with agreements is found.
		/// </summary>
		public InvestmentAndFees InvestmentInfo;
        public InvestmentAndFees InvestmentInfoWithAUM;
		public InvestmentAndFees MaxRecurringInvestmentAndFees { get; set; }
		public RecurringAgreement MaxRecurringPaymentAgreement { get; set; }
        public Role ContractingPartyRole { get; set; }
        public RepoRateSA repoRateSA { get; private set; }
        private bool _isInstitution;
        private EvvaRex.SalesGear.Reference.Shared.InstitutionType _institutionType;
        /// <summary>
        /// The three transfer flags are only ever set to true, from the transfer agreement's type
        /// id in InitializeReport, and drive the transfer filters below.
        /// </summary>
        public bool isGCFTransfer = false;
        public bool isMaturityTransfer = false;
        public bool isRATransfer = false;
        /// <summary>
        /// Stays 0 unless the contract has flexible AUM marked applicable with a positive amount.
        /// </summary>
        public decimal inputFlexibleAUM = 0;
        protected ReportFunctions CommonFunctions { get; private set;}
        private bool _isAdminSystem;

        private int c_LifeFunds = 22;
        private int c_InternalUnitTrusts = 23;
        private int c_ExternalUnitTrusts = 24;
        private int c_MultiManagerFunds = 57;
        private int c_MultiManagerWorld = 59;
        private int c_OptimisedFunds = 68;
        private int c_OptimisedWorldFunds = 70;
        private int c_SpecialistFunds = 86;
        private string c_AbsoluteSmoothGrowthPortfolio = "ABS_SM_GROWTH";
        private string c_AbsoluteStableGrowthPortfolio = "ABS_STAB_GROWTH";
        private string c_AbsoluteSmoothGrowthPortfolio_IPF = "ABS_SM_GRO_IPF";
        private string c_AbsoluteStableGrowthPortfolio_IPF = "ABS_STAB_GR_IPF";
        private string c_AbsoluteSmoothGrowthPortfolio_NAM = "OMNAM_ABS_SM_GR";
        private string c_AbsoluteStableGrowthPortfolio_NAM = "ABS_STAB_GR_NAM";
        private string c_CapitalDefender = "OM_CAP_DEF";
        private string c_GrowthPreserver = "ROLLGUAR";
        private string c_GrowthPreserver_NAM = "ROLLGUAR_NAM";
        private string c_OptimisedBalancedFundWithGuarantee = "BALGUAR";
        private string c_OptimisedBalancedFundWithGuarantee_NAM = "BALGUAR_NAM";
        private string c_SecuredMoneyMarket = "SECURED";
        private string c_SecuredMoneyMarket_NAM = "SECURED_NAM";
        private string c_SmoothedPerformance = "SM_PERF";
        private string c_SmoothedPerformance_NAM = "SM_PERF_NAM";
        private string c_StabilisedInvestment = "NEW_SMOOTH";
        private string c_WealthDefenderLong = "OM_WEALTH_DEF";
        private string c_WealthDefenderShort = "OM_DEF";
        private decimal[] EacPerc1 = new decimal[4];

        public MaxCommonReport(WorkItem rootEntity, Contract contract, string culture, EvvaRex.SalesGear.Reference.Shared.Territory territory)
            : base(rootEntity, culture, territory) {
            resMgr = ReportingResources.ResourceManager;
            _contract = contract;
        }

        /// <summary>
		/// Function to initialize Report
        /// </summary>
        protected override void InitializeReport() {
            CommonFunctions = new ReportFunctions();
			
			// A non-null constructor contract is wrapped in a one-item list so the same loop
			// handles both cases.
			IList<Contract> contracts = _contract != null? new List<Contract>{_contract} : EntityRootContext.Entity.Contracts;
			// The loop ends with an unconditional break, so only the first contract is used; with
			// three contracts on the work item, only the first sets the fields below.
			foreach (var contract in contracts) {
				MaxContract = contract;

                //When flexible AUM is selected use ony that value to calculate Asset Management fee 
                //and use InvestmentAndFees object InvestmentInfoWithAUM
                 if (MaxContract.FlexibleAUM != null) {
                    // Example: FlexibleAUM 250000 with FlexibleAUMApplicable true gives
                    // inputFlexibleAUM 250000; a false flag or an amount of 0 leaves it at 0.
                    if (MaxContract.FlexibleAUMApplicable == true) {
                        if (MaxContract.FlexibleAUM > 0) {
                            inputFlexibleAUM = (decimal)MaxContract.FlexibleAUM;
                        }
                    } 
                   
                }

                // Takes the first product with at least one agreement; the explicit cast throws
                // InvalidCastException if that product is not an InvestmentProduct.
                MaxProduct = (InvestmentProduct)MaxContract.Products.FirstOrDefault(n => n.Agreements.Count > 0);
                if (MaxProduct != null) {
                    MaxTransferAgreement = MaxProduct.Agreements.
                        FirstOrDefault(n => n is TransferAgreement && n.Included == true) as TransferAgreement;
                }
                if (MaxTransferAgreement != null) {
                    // Exactly one flag is set for "GCF", "Maturity" or "RA"; any other id leaves
                    // all three false, so the transfer filters that need a flag return empty.
                    switch (MaxTransferAgreement.TransferType.Id)
                    {
                        case "GCF":
                            isGCFTransfer = true;
                            break;
                        case "Maturity":
                            isMaturityTransfer = true;
                            break;
                        case "RA":
                            isRATransfer = true;
                            break;
                        default:
                            break;
                    }
                }

                if (MaxProduct != null) {
                    // The TransferAgreement test keeps a transfer agreement that is also a
                    // SingleAgreement from being taken as the single payment agreement.
                    MaxSinglePaymentAgreement = MaxProduct.Agreements.
                        FirstOrDefault(n => n is SingleAgreement && n.Included == true && !(n is TransferAgreement)) as SingleAgreement;
                }

                if (MaxProduct != null) {
                    MaxRecurringPaymentAgreement = MaxProduct.Agreements.
                        FirstOrDefault(n => n is RecurringAgreement && n.Included == true) as RecurringAgreement;
                }

                // Null when the contract has no contracting party role; WhenNaturalPerson and the
                // institution check both allow for that.
                ContractingPartyRole = contract.Roles.FirstOrDefault(rt => rt.Info.Type == RoleType.CP);
				
                repoRateSA = IocContainer.Resolve<RepoRateSA>();
				
					// ContractingPartyRole comes from FirstOrDefault and may be null; a contract with
					// no contracting party role is then treated as not being an institution.
					_isInstitution = ContractingPartyRole != null && ContractingPartyRole.Party is Institution;
					// The institution type is only read when the party really is an Institution,
					// so _institutionType keeps its default otherwise.
					if (_isInstitution)
					{
						var party = ContractingPartyRole.Party as Institution;
						_institutionType = party.InstitutionType;
					}
				break;
			}
            // Charges are computed once, after the loop, for the product of the chosen contract;
            // with no such product InvestmentInfo, InvestmentInfoWithAUM and the dictionary stay
            // unset or empty.
            if (MaxProduct != null) {
                InvestmentInfo = CalcWrapper.CalcProductChargesAndNettInvestment(MaxProduct, null, 0);
                InvestmentInfoWithAUM = CalcWrapper.CalcProductChargesAndNettInvestment(MaxProduct, null, inputFlexibleAUM);
                foreach (Agreement agreement in MaxProduct.Agreements) {
                    if (agreement.Included == true) {
                        // Only included agreements are costed, each with the same inputFlexibleAUM
                        // used for InvestmentInfoWithAUM.
                        AgreementInvestmentInfo.Add(new KeyValuePair<Agreement, InvestmentAndFees>(agreement, CalcWrapper.CalcAgreementChargesAndNettInvestment(agreement, null, inputFlexibleAUM)));
                    }
                }
            }

            // Change the path of the Image for Banks Other than Standard Bank
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank && 
               EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != BankBrokerTypes.Standard) {
                // A null bank broker type gives an empty id and a path of "Banks\"; an id of "X"
                // gives "Banks\X".
                string selectedBank = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != null ? 
                   EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType.Id : string.Empty;
                this.ImagePath = @"Banks\" + selectedBank;
            }
            
            if (MaxContract != null) {
			  // Overwrites the currency symbol on the current thread's culture, so every later
			  // currency format on this thread uses the territory symbol.
			  Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = MaxContract.Info.Territory.Symbol;
            } 

            _isAdminSystem = EvvaRex.SalesGear.Reference.Shared.AdminSystem.IsAdminSystem;
        }
		
		#region Reporting Contexts

        /// <summary>
        /// Passes the context when the sales office is not a bank, or is a bank of the Standard
        /// type; the opposite of the image-path test in InitializeReport.
        /// </summary>
        public IList<ReportingContext> WhenNotBankBroker(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType != BrokerTypes.Bank ||
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == BankBrokerTypes.Standard) {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Passes only for a bank sales office whose bank broker type is NFP.
        /// </summary>
        public IList<ReportingContext> WhenIxbezoBroker(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == BankBrokerTypes.NFP) {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Passes only for a bank sales office whose bank broker type is the FNB value, the only
        /// one this method tests.
        /// </summary>
        public IList<ReportingContext> WhenABSAorFNBBroker(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == BankBrokerTypes.FNB) {
                results.Add(context);
            }

            return results;
        }
		
		/// <summary>
		/// Depends on isSouthAfrica, which lives elsewhere in the class.
		/// </summary>
		public IList<ReportingContext> WhenTerritoryRSA(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isSouthAfrica()) {
                results.Add(context);
            }

            return results;
        }

        public IList<ReportingContext> WhenTerritoryNAM(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isNamibia()) {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Any stage setting other than exactly "Production", including a different casing, lets
        /// the context through.
        /// </summary>
        public IList<ReportingContext> NotOfficialQuote(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            var BuildType = Properties.Settings.Default.Stage;
            if (BuildType != "Production") {
                results.Add(context);
            }
            return results;
        }

        public IList<ReportingContext> WhenGCFTransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isGCFTransfer) {
                results.Add(context);
            }

            return results;
        }

        public IList<ReportingContext> WhenMaturityTransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isMaturityTransfer) {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Uses the RA flag alone; the RSA and NAM variants below add the territory test.
        /// </summary>
        public IList<ReportingContext> WhenVestedRATransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isRATransfer) {
                results.Add(context);
            }
            return results;
        }

        public IList<ReportingContext> WhenVestedRATransferRSA(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isRATransfer && isSouthAfrica()) {
                results.Add(context);
            }
            return results;
        }

        public IList<ReportingContext> WhenVestedRATransferNAM(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isRATransfer && isNamibia()) {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Passes for either GCF or Maturity transfers, so it never passes for an RA transfer.
        /// </summary>
        public IList<ReportingContext> WhenGCFOrMaturityTransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (isGCFTransfer || isMaturityTransfer)
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Passes only when a contracting party role exists and its party is a Person; institutions
        /// and a missing role both give an empty list.
        /// </summary>
        public IList<ReportingContext> WhenNaturalPerson(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();

            if (ContractingPartyRole != null) {
                var Person = ContractingPartyRole.Party as Person;
                if (Person != null) {
                    results.Add(context);
                }
            }

            return results;
        }

        /// <summary>
        /// Reads MaxContract directly, so InitializeReport must have found a contract; both the
        /// selected flag and a non-empty number are needed.
        /// </summary>
        public IList<ReportingContext> WithContractNo(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (MaxContract.ExistingContractNumberSelected == true &&
                !ReportUtils.IsNullOrEmpty(MaxContract.ExistingContractNumber)) {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Same rule as WithContractNo, applied to the proposal number and its selected flag.
        /// </summary>
        public IList<ReportingContext> WithProposalNo(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (MaxContract.ProposalNumberSelected == true &&
                !ReportUtils.IsNullOrEmpty(MaxContract.ProposalNumber)) {
                results.Add(context);
            }
            return results;
        }

        public IList<ReportingContext> WhenNotRATransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            if (MaxTransferAgreement != null && !isRATransfer) {
                // Wraps the transfer agreement in a typed context, so the report section below
                // binds to that agreement rather than to the work item.
                results.Add(new TypedReportingContext<Agreement>(MaxTransferAgreement, context));
            }
            return results;
        }

        public IList<ReportingContext> WhenTransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            // Unlike WhenNotRATransfer, any transfer type passes, including RA or an unknown id.
            if (MaxTransferAgreement != null) {
                results.Add(new TypedReportingContext<Agreement>(MaxTransferAgreement, context));
            }
            return results;
        }

        public IList<ReportingContext> WhenTransferOnly(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            // Checks only that there is neither a single nor a recurring payment agreement, so it
            // also passes when there is no transfer agreement or no product at all.
            if (MaxRecurringPaymentAgreement == null && MaxSinglePaymentAgreement == null) {
                results.Add(context);
            }
            return results;
        }

        public IList<ReportingContext> WhenNotTransfer(ReportingContext context) {
            IList<ReportingContext> results = new List<ReportingContext>();
            // Passes whenever no included transfer agreement was found, whatever payment
            // agreements exist.
            if (MaxTransferAgreement == null) {
                results.Add(context);
            }
            return results;
        }
		
		#endregion
		
    }
}
#pragma warning restore 1591 // supress missing xml comments warning
