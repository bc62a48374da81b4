/*
 * Builds the data lists for a front-office report on a work item from one contract. The
 * constructor keeps an optional contract. InitializeReport then picks that contract, or else the
 * work item's contracts, and stores the chosen contract, its contracting party, its tax-free and
 * LISP products, and several flags in fields. Each public list method reads those fields and wraps
 * the matching domain objects in TypedReportingContext items for the report. Because of this,
 * InitializeReport has to run before any list method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using System.Resources;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Intermediary;
using System.Threading;
using Unity;

namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        private ResourceManager resMgr;
        /// <summary>
        /// Stays 0 unless the chosen contract has FlexibleAUM applicable and above zero;
        /// InitializeReport copies the amount here.
        /// </summary>
        public Decimal inputFlexibleAUM = 0;
        private Boolean _isAdminSystem = false;
        private Contract _contract;
        public Boolean _hasTaxFreeProduct = false;
        public Boolean _hasFlexibleProduct = false;
        /// <summary>
        /// Set after the product loop in InitializeReport from a local tally, so it reads 0 until
        /// InitializeReport finishes.
        /// </summary>
        public Int32 _LispProductCount = 0;
        public Boolean _ApplyFPFToPrem = false;
        public Decimal LispAdminCharge = 0.0M;
        public String LispInstanceNumber = " ";

        private Boolean _isInstitution = false;
        private InstitutionType _institutionType = null;
        /// <summary>
        /// True only when RegularAUMApplicable is true and RegularAUM is above zero; otherwise
        /// false.
        /// </summary>
        public Boolean _ExistingRecurring = false;
        public Boolean _hasTaxFreeTransfer = false;

        public Contract TELRIVIOContract { get; set; }
        public InvestmentProduct TELRIVIOProduct { get; set; }
        public InvestmentProduct TELRIVIOLifeTaxFreeProduct { get; set; }
        public SingleAgreement TELRIVIOSinglePaymentAgreement_Life { get; set; }
        public RecurringAgreement TELRIVIORecurringPaymentAgreement_Life { get; set; }
        public Role ContractingPartyRole { get; set; }
        public RepoRateSA repoRateSA { get; private set; }
        protected ReportFunctions CommonFunctions { get; private set;}

        Int32 c_LifeFunds = 22;
        Int32 c_InternalUnitTrusts = 23;
        Int32 c_ExternalUnitTrusts = 24;
        Int32 c_MultiManagerFunds = 57;
        Int32 c_MultiManagerWorld = 59;
        Int32 c_OptimisedFunds = 68;
        Int32 c_OptimisedWorldFunds = 70;
        Int32 c_SpecialistFunds = 86;

        string c_AbsoluteSmoothGrowthPortfolio = "ABS_SM_GROWTH";
        string c_AbsoluteStableGrowthPortfolio = "ABS_STAB_GROWTH";
        string c_CapitalDefender = "OM_CAP_DEF";
        string c_GrowthPreserver = "ROLLGUAR";
        string c_OptimisedBalancedFundWithGuarantee = "BALGUAR";
        string c_SecuredMoneyMarket = "SECURED";
        string c_SmoothedPerformance = "SM_PERF";
        string c_StabilisedInvestment = "NEW_SMOOTH";
        string c_WealthDefenderLong = "OM_WEALTH_DEF";
        string c_WealthDefenderShort = "OM_DEF";


        /// <summary>
        /// A null contract makes InitializeReport fall back to the work item's own contract list.
        /// Nothing is derived here; all state is built later in InitializeReport.
        /// </summary>
        public EldaLixCommonReport(WorkItem rootEntity, Contract contract, String culture, Territory territory)
            : base(rootEntity, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
            _contract = contract;
        }

        protected override void InitializeReport()
        {
            CommonFunctions = new ReportFunctions();

            // The cast gives both branches of the conditional one type. A supplied contract is
            // wrapped in a one-item list so that both cases share the loop below.
            IList<Contract> contracts = (_contract == null) ? (IList<Contract>)base.EntityRootContext.Entity.Contracts : new List<Contract> { _contract };
            
            foreach (Contract contract in contracts)
	        {
                TELRIVIOContract = contract;

                // A null FlexibleAUM or a null applicability flag fails the test. For example,
                // FlexibleAUM 250000 with the flag true gives inputFlexibleAUM = 250000, while 0
                // or a false flag leaves it at 0.
                if (TELRIVIOContract.FlexibleAUM != null && TELRIVIOContract.FlexibleAUMApplicable == true && TELRIVIOContract.FlexibleAUM > 0m)
                    inputFlexibleAUM = TELRIVIOContract.FlexibleAUM.GetValueOrDefault();

                // Takes the first role whose type is ContractingParty. The institution checks
                // below read its Party.
                ContractingPartyRole = TELRIVIOContract.Roles.FirstOrDefault(rt => rt.Info.Type == RoleType.ContractingParty);
                repoRateSA = IocContainer.Resolve<RepoRateSA>();
                // Decided by the party's runtime type. _institutionType is set only in the
                // institution case and otherwise stays null.
                _isInstitution = (ContractingPartyRole.Party is Institution);

                if (_isInstitution)
                {
                    Institution inst = ContractingPartyRole.Party as Institution;
                    _institutionType = inst.InstitutionType;
                }

                // The "== true" test treats a null applicability flag as false.
                _ExistingRecurring = (TELRIVIOContract.RegularAUMApplicable == true && TELRIVIOContract.RegularAUM > 0m) ? true : false;

                // Only the first contract is processed, so every later member reads TELRIVIOContract
                // as that contract. With an empty list TELRIVIOContract stays null and the product
                // loop below throws.
                break;
            }
            
            Int32 ILOCount = 0;

            // An included product whose code is SA_LIFE_TELRIVIO_TRF sets both _hasTaxFreeProduct and
            // _hasTaxFreeTransfer. If several tax-free products are included, the last one wins
            // TELRIVIOLifeTaxFreeProduct and its agreements.
            foreach (InvestmentProduct prod in TELRIVIOContract.Products)
            {
                // Only products whose Included is true count, matched by the two life tax-free
                // codes.
                if (prod.Included == true && (prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF))
                {
                    _hasTaxFreeProduct = true;
                    TELRIVIOLifeTaxFreeProduct = prod;
                    // Keeps the first included single agreement and the first included recurring
                    // agreement of this product. Each is null when there is no such agreement.
                    TELRIVIOSinglePaymentAgreement_Life = TELRIVIOLifeTaxFreeProduct.Agreements.FirstOrDefault(n => n is SingleAgreement && n.Included) as SingleAgreement;
                    TELRIVIORecurringPaymentAgreement_Life = TELRIVIOLifeTaxFreeProduct.Agreements.FirstOrDefault(n => n is RecurringAgreement && n.Included) as RecurringAgreement;
                }

                if (prod.Included == true && prod.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO)
                {
                    _hasFlexibleProduct = true;
                    // Counts every included SA_LISP_TELRIVIO product; for example, two such products
                    // give _LispProductCount = 2, and ProductList_Lisp_All returns both.
                    ILOCount = ILOCount + 1;
                }

                if (prod.Included == true && prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                {
                    _hasTaxFreeTransfer = true;
                }
            }

            _LispProductCount = ILOCount;

            // A null BankBrokerType also passes the Standard test. It then yields an empty id and
            // an ImagePath of just "Banks\"; an id "X" gives "Banks\X".
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank && EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != BankBrokerTypes.Standard)
            {
                string brokerType = (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != null) ? EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType.Id : string.Empty;
                ImagePath = "Banks\\" + (brokerType);
            }

            if (TELRIVIOContract != null)
            {
                // Changes the currency symbol on the current thread's culture, so later currency
                // formatting on this thread uses the territory's symbol.
                Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = TELRIVIOContract.Info.Territory.Symbol;
            }

            _isAdminSystem = AdminSystem.IsAdminSystem;
        }

        #region  Funds
        /// <summary>
        /// Walks the included agreements of the kept tax-free product in order and keeps the first
        /// fund for each distinct Info text. For example, funds A,B in one agreement and A,C in the
        /// next give A,B,C. The result is empty when there is no tax-free product.
        /// </summary>
        public IList<ReportingContext> FundList_Life_NoDuplicates(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();
            List<string> fundList = new List<string>(); 

            if (TELRIVIOLifeTaxFreeProduct != null)
            {
                foreach (Agreement n in TELRIVIOLifeTaxFreeProduct.Agreements)
                {
                    if (n.Included == true)
                    {
                        foreach (Fund x in n.Funds)
                        {
                            // The key is Info.ToString(), so two funds whose Info renders to the
                            // same text count as one.
                            if (!fundList.Contains(x.Info.ToString()))
                            {
                                fundList.Add(x.Info.ToString());
                                var fundContext = new TypedReportingContext<Fund>(x, context);
                                ctags.Add(fundContext);
                            }
                        }
                    }
                }
            }

            return ctags;
        }
        #endregion
        #region  Products
        /// <summary>
        /// Includes every product of the contract, whether or not it is included, in the contract's
        /// order.
        /// </summary>
        public IList<ReportingContext> ProductList_All(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();

            foreach (InvestmentProduct prod in TELRIVIOContract.Products)
            {
                var prodContext = new TypedReportingContext<InvestmentProduct>(prod, context);
                ctags.Add(prodContext);
            }

            return ctags;
        }

        /// <summary>
        /// Uses the same product-code test as InitializeReport, so this list holds every included
        /// tax-free product, not only the one kept in TELRIVIOLifeTaxFreeProduct.
        /// </summary>
        public IList<ReportingContext> ProductList_Life(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();

            foreach (InvestmentProduct prod in TELRIVIOContract.Products)
            {
                if (prod.Included == true && (prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF))
                {
                    var prodContext = new TypedReportingContext<InvestmentProduct>(prod, context);
                    ctags.Add(prodContext);
                }
            }

            return ctags;
        }

        /// <summary>
        /// Returns at most one context: the first included SA_LISP_TELRIVIO product, or an empty list
        /// when there is none.
        /// </summary>
        public IList<ReportingContext> ProductList_Lisp_One(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();

            foreach (InvestmentProduct prod in TELRIVIOContract.Products)
            {
                if (prod.Included == true && prod.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO)
                {
                    var prodContext = new TypedReportingContext<InvestmentProduct>(prod, context);
                    ctags.Add(prodContext);

                    break;
                }
            }

            return ctags;
        }

        /// <summary>
        /// Same test as ProductList_Lisp_One, but without stopping at the first match.
        /// </summary>
        public IList<ReportingContext> ProductList_Lisp_All(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();

            foreach (InvestmentProduct prod in TELRIVIOContract.Products)
            {
                if (prod.Included == true && prod.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO)
                {
                    var prodContext = new TypedReportingContext<InvestmentProduct>(prod, context);
                    ctags.Add(prodContext);
                }
            }

            return ctags;
        }

        #endregion
        #region Agreements
        /// <summary>
        /// Returns every included agreement of the kept tax-free product, single and recurring
        /// alike. The result is empty when InitializeReport found no tax-free product.
        /// </summary>
        public IList<ReportingContext> AgreementList_Life(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();
            
            if (TELRIVIOLifeTaxFreeProduct != null)
            {
                foreach (Agreement agree in TELRIVIOLifeTaxFreeProduct.Agreements)
                {
                    if (agree.Included == true)
                    {
                        var prodContext = new TypedReportingContext<Agreement>(agree, context);
                        ctags.Add(prodContext);
                    }
                }
            }

            return ctags;
        }
        #endregion
        #region declaration

        /// <summary>
        /// Returns a list holding the passed context itself once, if some included recurring
        /// agreement has a financial planning fee above zero that is not applied to the premium.
        /// Otherwise it returns an empty list, so a caller looping over the result sees the context
        /// once or not at all.
        /// </summary>
        public IList<ReportingContext> WhenContractHasOneFPFOnFundValue(ReportingContext context)
        {
            List<ReportingContext> ctags = new List<ReportingContext>();
            bool founder = false;

            // Products are not filtered by Included here; only the agreement's Included flag is
            // checked.
            foreach (InvestmentProduct Prods in TELRIVIOContract.Products)
            {
                TypedReportingContext<InvestmentProduct> produ = new TypedReportingContext<InvestmentProduct>(Prods, context);

                foreach (Agreement REmun in produ.Entity.Agreements)
                {
                    // The "as" cast binds before "!=", so this line is a type test for
                    // RecurringAgreement.
                    if (REmun as RecurringAgreement != null && REmun.Included == true)
                    {
                        if (REmun.Remunerations.Count > 0)
                        {
                            foreach (Remuneration rem in REmun.Remunerations)
                            {
                                if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.FinancialPlanningFee.Id)
                                {
                                    // A null fee fails "> 0" first. For example, a fee of 1.5 with
                                    // FPFPremiumOption null passes the next check and adds the
                                    // context.
                                    if (rem.FinancialPlanningFee > 0 && rem.FinancialPlanningFee != null)
                                    {
                                        if (rem.FPFPremiumOption == false || rem.FPFPremiumOption == null)
                                        {
                                            ctags.Add(context);
                                            founder = true;
                                            // This break, and the founder checks after the
                                            // agreement and product loops, stop the search at the
                                            // first match, so the list never holds more than one
                                            // item.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (founder == true)
                        break;
                }

                if (founder == true)
                    break;
            }

            return ctags;
        }
        #endregion
    }
}
