/*
 * Converts a sales contract into Finalisor quote-server objects for Galaxy products by overriding
 * hooks of BaseExportToFinalisor. CreateBenefit sorts agreements into recurring and single
 * builders. The single builder then branches on product subtype to fill source-of-funds, annuity,
 * retirement-age and regular-withdrawal details before adding funds and commission. All methods
 * read the shared Contract and write into CurrentQuoteProduct or QuoteServer.QuoteData, both
 * supplied by the base class. Because product-specific helpers run after the common fields are
 * set, any field they assign replaces the earlier value.
 */
namespace EvvaRex.SalesGear.Interop.External
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    using F4QuoteServer;

    using Unity;

    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Core.Types;
    using EvvaRex.SalesGear.Domain.Intermediary;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work;
    using EvvaRex.SalesGear.Domain.Work.Agreements;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Funds;
    using EvvaRex.SalesGear.Domain.Work.Funds.Info;
    using EvvaRex.SalesGear.Domain.Work.Products;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using EvvaRex.SalesGear.Domain.Work.Roles.Info;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Reference.Shared;

    /// <summary>
    /// Encapsulates all the functionality required to export the Galaxy object to the Finalisor
    /// </summary>
    public class ExportGalaxyToFinalisor : BaseExportToFinalisor
    {
        /// <summary>Initializes a new instance of the <see cref="ExportGalaxyToFinalisor" /> class.</summary>
        /// <param name="messagingService">The message service.</param>
        public ExportGalaxyToFinalisor(IMessagingService messagingService, IUnityContainer container)
            : base(messagingService, container)
        {
        }

        /// <summary>Applications the culture.</summary>
        /// <returns></returns>
        public override CultureInfo ApplicationCulture()
        {
            // The culture depends on the first role of type ContractingParty; any later roles of
            // that type are ignored.
            var role = this.Contract.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.ContractingParty);

            // With no contracting party the base class decides the culture.
            if (role == null)
            {
                return base.ApplicationCulture();
            }

            // Only the AFR language changes the culture; every other language keeps the base
            // result.
            if (role.Party.Language != Languages.AFR)
            {
                return base.ApplicationCulture();
            }

            // "af-ZA" is the .NET culture name for Afrikaans (South Africa); GetCultureInfo
            // returns a cached read-only instance.
            return CultureInfo.GetCultureInfo("af-ZA");
        }

        /// <summary>Adds the contract parties.</summary>
        protected override void AddContractParties()
        {
            // Base parties are added first; the contracting party is then added as a client and
            // given the client advice role.
            base.AddContractParties();
            // This is the same lookup as ApplicationCulture. When there is no contracting party,
            // no client is added here.
            var quotingRole = this.Contract.Roles.FirstOrDefault(r => r.Info.Type == RoleType.ContractingParty);

            if (quotingRole != null)
            {
                ICustomClient client;
                // The client code depends only on the first product: "INV" for a
                // SimpleInvestmentProduct and "FM" otherwise. Products[0] needs at least one
                // product, because indexing an empty list throws.
                if (this.Contract.Products[0] is SimpleInvestmentProduct)
                {
                    client = this.AddClient("INV", quotingRole.Party);
                }
                else
                {
                    client = this.AddClient("FM", quotingRole.Party);
                }

                // The client returned by AddClient gets the advice role. The joint-life path in
                // PopulateAnnuityProduct follows the same add-then-role pattern.
                this.AddClientAdviceRoleToClient(client);
            }
        }

        /// <summary>Creates the benefit.</summary>
        /// <param name="agreement">The agreement.</param>
        /// <returns></returns>
        public override IBaseBenefit CreateBenefit(Agreement agreement)
        {
            // Dispatch is by runtime type. A RecurringAgreement goes to the recurring builder, and
            // any other agreement is passed on through an "as" cast to SingleAgreement.
            var recurringAgreement = agreement as RecurringAgreement;

            if (recurringAgreement != null)
            {
                return this.CreateRecurringBenefit(recurringAgreement);
            }

            return this.CreateSingleBenefit(agreement as SingleAgreement);
        }

        /// <summary>Creates the recurring benefit.</summary>
        /// <param name="recurringAgreement">The recurring agreement.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = ExceptionShieldingPolicy.GlobalPolicy)]
        private IBaseBenefit CreateRecurringBenefit(RecurringAgreement recurringAgreement)
        {
            // The product is found by walking up the agreement's parents; its product code
            // supplies the license string.
            Product product = recurringAgreement.GetParent<Product>();
            var galaxyRecurringInvBenefit = new QuoteGLXRecurringInvClass();
            // A missing payment becomes 0 and a missing entry date becomes today, so both fields
            // always hold a value.
            galaxyRecurringInvBenefit.Premium = recurringAgreement.Payment ?? 0;
            galaxyRecurringInvBenefit.DateOfEntry = recurringAgreement.DateOfEntry ?? DateTime.Today;
            galaxyRecurringInvBenefit.PayFrequency = recurringAgreement.Frequency.Name;
            galaxyRecurringInvBenefit.License = product.Info.ProductCode.License.ToString();
            // Recurring benefits always use the benefit code "RPP". Single benefits choose their
            // code from the product instead.
            galaxyRecurringInvBenefit.BenefitCode = "RPP";
            galaxyRecurringInvBenefit.PUFValue = recurringAgreement.PremiumIncreaseRate ?? 0;
            // PufMonth is copied only for a positive increase rate. A null or zero rate gives a
            // PUFValue of 0 and leaves the month at the quote object's default.
            if (galaxyRecurringInvBenefit.PUFValue > 0)
            {
                galaxyRecurringInvBenefit.PufMonth = recurringAgreement.PremiumIncreaseMonth;
            }

            // Only "DebitOrder" and "Deposit" are mapped. Any other payment method id leaves
            // PayMethod at its default, and unlike the single path this one has no
            // "OnceOffDebitOrder" case.
            switch (recurringAgreement.PaymentMethod.Id)
            {
                case "DebitOrder":
                    galaxyRecurringInvBenefit.PayMethod = TxPayMethod.Debit;
                    break;
                case "Deposit":
                    galaxyRecurringInvBenefit.PayMethod = TxPayMethod.Deposit;
                    break;
            }
            
            // Fund splits go into the benefit's portfolios first, and commission is filled in last
            // from the agreement and contract.
            this.SetFundsRecurring(galaxyRecurringInvBenefit.Portfolios, recurringAgreement.Funds);

            PopulateCommission(galaxyRecurringInvBenefit, recurringAgreement, this.Contract);
            return galaxyRecurringInvBenefit;
        }

        /// <summary>Creates the single benefit.</summary>
        /// <param name="singleAgreement">The single agreement.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = ExceptionShieldingPolicy.GlobalPolicy)]
        private IBaseBenefit CreateSingleBenefit(SingleAgreement singleAgreement)
        {
            // The same defaults as the recurring path apply: a null premium becomes 0 and a null
            // entry date becomes today.
            Product product = singleAgreement.GetParent<Product>();
            var galaxySingleInvBenefit = new QuoteGLXSingleInvClass();
            galaxySingleInvBenefit.Premium = singleAgreement.Payment ?? 0;
            galaxySingleInvBenefit.License = product.Info.ProductCode.License.ToString();
            galaxySingleInvBenefit.DateOfEntry = singleAgreement.DateOfEntry ?? DateTime.Today;

            // Three payment ids are mapped here; any other id leaves PayMethod unchanged.
            switch (singleAgreement.PaymentMethod.Id)
            {
                case "OnceOffDebitOrder":
                    galaxySingleInvBenefit.PayMethod = TxPayMethod.FixedDirectDebit;
                    break;
                case "DebitOrder":
                    galaxySingleInvBenefit.PayMethod = TxPayMethod.Debit;
                    break;
                case "Deposit":
                    galaxySingleInvBenefit.PayMethod = TxPayMethod.Deposit;
                    break;
            }

            // A product holding more than one agreement gets "SPP". For example, Count 2 gives
            // "SPP", while Count 1 gives the product code's BackEndCode.
            galaxySingleInvBenefit.BenefitCode = product.Agreements.Count > 1 ? "SPP" : product.Info.ProductCode.BackEndCode;
            // These transfer fields are set for every single agreement. The subtype methods below
            // run afterwards and can overwrite them; for an AnnuityProduct, TransferFromRetireAnn
            // becomes whether the source of money is RA.
            galaxySingleInvBenefit.SourceFunds.TransferFromRetireAnn = singleAgreement.Transfer;
            galaxySingleInvBenefit.SourceFunds.XferAmount = singleAgreement.TransferAmount ?? 0;
            // PhaseInPeriod is set only when a phase-in exists; otherwise it keeps the quote
            // object's default.
            if (singleAgreement.PhaseIn != null)
            {
                galaxySingleInvBenefit.PhaseInPeriod = singleAgreement.PhaseIn.NumberOfMonths;
            }

            // Only the first matching type check runs because of the else-if chain. A product of
            // none of these four types gets no subtype-specific fields.
            if (product is SimpleInvestmentProduct)
            {
                this.PopulateInvestmentProduct(galaxySingleInvBenefit, product as SimpleInvestmentProduct, singleAgreement, this.Contract);
            }
            else if (product is RetirementAnnuityProduct)
            {
                this.PopulateRetirementAnnuityProduct(galaxySingleInvBenefit, product as RetirementAnnuityProduct, singleAgreement);
            }
            else if (product is RetirementProduct)
            {
                this.PopulateRetirementProduct(galaxySingleInvBenefit, product as RetirementProduct, singleAgreement);
            }
            else if (product is AnnuityProduct)
            {
                this.PopulateAnnuityProduct(galaxySingleInvBenefit, product as AnnuityProduct, singleAgreement);
            }

            // Top-up month ids map "Month1" to 1, "Month12" to 12 and anything else to 0.
            // CreateNewParentBenefit uses the same mapping.
            switch ((product as InvestmentProduct).CMATopUpMonth.Id)
            {
                case "Month1":
                    galaxySingleInvBenefit.AdditionalCMADetails.CMATopupMonth = 1;
                    break;
                case "Month12":
                    galaxySingleInvBenefit.AdditionalCMADetails.CMATopupMonth = 12;
                    break;
                default:
                    galaxySingleInvBenefit.AdditionalCMADetails.CMATopupMonth = 0;
                    break;
            }

            // The reinvest option is sent as the FundRedistribution Name, not as its id.
            galaxySingleInvBenefit.AdditionalCMADetails.ReinvestDistributionsOption = (product as InvestmentProduct).FundRedistribution.Name;
            // Funds and then commission are added, in the same order as the recurring path.
            this.SetFundsSingle(galaxySingleInvBenefit.Portfolios, singleAgreement.Funds);

            PopulateCommission(galaxySingleInvBenefit, singleAgreement, this.Contract);
            return galaxySingleInvBenefit;
        }

        /// <summary>Sets the product details.</summary>
        /// <param name="product">The product.</param>
        protected override void SetProductDetails(Product product)
        {
            // Base product details come first. A RetirementProduct then has its age written to the
            // first quote client.
            base.SetProductDetails(product);
            if (product is RetirementProduct)
            {
                this.PopulateRetirementAge(product as RetirementProduct);
            }

            // Only SimpleInvestmentProduct is tagged as an Investment plan; every other product
            // type is tagged as Retirement.
            this.CurrentQuoteProduct.ProductPlan = product is SimpleInvestmentProduct
                                                       ? FinalisorTranslations.Investment.Name
                                                       : FinalisorTranslations.Retirement.Name;
            
            // ExistingFundValue is copied only when it is positive, so a null or zero value leaves
            // the quote product's value untouched.
            if ((this.Contract.ExistingFundValue ?? 0) > 0)
            {
                this.CurrentQuoteProduct.ExistingFundValue = this.Contract.ExistingFundValue ?? 0;
            }

            // CommittedFrom takes the quote product's DateOfEntry as it stands after the steps
            // above.
            this.CurrentQuoteProduct.CommittedFrom = this.CurrentQuoteProduct.DateOfEntry;
        }

        /// <summary>Creates the annuity product.</summary>
        /// <param name="galaxySingleInvBenefit">The galaxy single inv benefit.</param>
        /// <param name="product">The product.</param>
        /// <param name="agreement">The agreement.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = ExceptionShieldingPolicy.GlobalPolicy)]
        private void PopulateAnnuityProduct(QuoteGLXSingleInv galaxySingleInvBenefit, AnnuityProduct product, Agreement agreement)
        {
            // Both flags come from the product's SourceOfMoney. The second assignment replaces the
            // TransferFromRetireAnn value that CreateSingleBenefit took from the agreement's
            // Transfer.
            galaxySingleInvBenefit.Directive135 = product.SourceOfMoney == SourceOfMonies.Dir135;
            galaxySingleInvBenefit.SourceFunds.TransferFromRetireAnn = product.SourceOfMoney == SourceOfMonies.RA;
            // PIGS selection is sent as the text of the applied or not-applied translation.
            galaxySingleInvBenefit.SourceFunds.PrudentAssSelect = agreement.ApplyPIGS
                                                                      ? FinalisorTranslations.PigsApplied.ToString()
                                                                      : FinalisorTranslations.PigsNotApplied.ToString();

            // Each withdrawal is tested against both types separately, and each match adds one
            // entry to AnnuityList. A withdrawal of neither type adds nothing.
            foreach (Withdrawal wd in product.Withdrawals)
            {
                if (wd is GuaranteedWithdrawal)
                {
                    var galaxyAnnuityBenefit = new QuoteGLXGuaranteedAnnClass();
                    var guaranteedAnnuityWithdrawal = wd as GuaranteedWithdrawal;
                    if (guaranteedAnnuityWithdrawal != null && galaxyAnnuityBenefit != null)
                    {
                        // Only the JointLife guarantee type is treated as joint.
                        galaxyAnnuityBenefit.IsJoint = guaranteedAnnuityWithdrawal.GuarType == GuaranteedAnnuityTypes.JointLife;
                        if (galaxyAnnuityBenefit.IsJoint)
                        {
                            // A joint-life annuity also registers its party as a "JL" client with
                            // the joint-life role, so each such withdrawal adds its own client.
                            PartyCore jointLifeParty = guaranteedAnnuityWithdrawal.JointLifeParty;
                            ICustomClient jointLifeClient = this.AddClient("JL", jointLifeParty);
                            this.AddClientJointLifeRoleToClient(jointLifeClient);

                            galaxyAnnuityBenefit.JointLifeFullName = guaranteedAnnuityWithdrawal.JointLifeParty.FullName;
                        }
                        else
                        {
                            // Non-joint annuities carry an empty name.
                            galaxyAnnuityBenefit.JointLifeFullName = string.Empty;
                        }

                        // Null rates are sent as 0. BlendedBaseFee is the fixed value 5 for every
                        // guaranteed annuity.
                        galaxyAnnuityBenefit.SafeEscRatePerc = guaranteedAnnuityWithdrawal.EscalationRate ?? 0;
                        galaxyAnnuityBenefit.SafeIncomePerc = guaranteedAnnuityWithdrawal.SafeIncomeRate ?? 0;
                        galaxyAnnuityBenefit.BlendedBaseFee = 5;
                        galaxySingleInvBenefit.AnnuityList.Add((IQuoteCommonAnnuity)galaxyAnnuityBenefit);
                    }
                }

                if (wd is InvestmentWithdrawal)
                {
                    var galaxyInflexibleAnnBenefit = new QuoteGLXFlexibleAnnClass();
                    // IncomePortion always takes Amount. The allocation type then chooses whether
                    // Amount also fills AnnualIncomeAmount or Percentage fills AnnualIncomePerc;
                    // for example, a percentage allocation with Amount null and Percentage 5 gives
                    // an IncomePortion of 0 and an AnnualIncomePerc of 5.
                    galaxyInflexibleAnnBenefit.IncomePortion = wd.Amount ?? 0;

                    if (wd.AllocationType == AllocationTypes.AnnualIncomeAmount)
                    {
                        galaxyInflexibleAnnBenefit.AnnualIncomeAmount = wd.Amount ?? 0;
                    }
                    else
                    {
                        galaxyInflexibleAnnBenefit.AnnualIncomePerc = wd.Percentage ?? 0;
                    }

                    galaxyInflexibleAnnBenefit.IncomeManAccount = wd.UseCMA;
                    galaxyInflexibleAnnBenefit.AnnFrequency = wd.WithdrawalFrequency.ToString();
                    // IsGN18 is true for every investment withdrawal.
                    galaxyInflexibleAnnBenefit.IsGN18 = true;

                    var investmentWithdrawal = wd as InvestmentWithdrawal;
                    // With CMA, the income option is the CMA translation, and the allocation type
                    // and funds go to the top-up fields. Without CMA, the allocation type becomes
                    // the income option and the funds go to IncomeFunds, so only one fund list is
                    // filled.
                    if (wd.UseCMA)
                    {
                        galaxyInflexibleAnnBenefit.IncomeOption = FinalisorTranslations.IncOpt_CMA.ToString();
                        if (investmentWithdrawal != null)
                        {
                            galaxyInflexibleAnnBenefit.TopupOption = investmentWithdrawal.FundAllocationType.ToString();
                            this.SetIncomeFunds(galaxyInflexibleAnnBenefit.TopupFunds, product, investmentWithdrawal);
                        }
                    }
                    else if (investmentWithdrawal != null)
                    {
                        galaxyInflexibleAnnBenefit.IncomeOption = investmentWithdrawal.FundAllocationType.ToString();
                        this.SetIncomeFunds(galaxyInflexibleAnnBenefit.IncomeFunds, product, investmentWithdrawal);
                    }

                    galaxySingleInvBenefit.AnnuityList.Add((IQuoteCommonAnnuity)galaxyInflexibleAnnBenefit);
                }
            }
        }

        /// <summary>Populates the retirement age.</summary>
        /// <param name="product">The product.</param>
        private void PopulateRetirementAge(RetirementProduct product)
        {
            // The retirement age goes to the first client in the quote data; if that entry is not
            // an IQuoteClient, nothing is written. A null RetirementAge is sent as 0.
            var firstClient = this.QuoteServer.QuoteData.Clients[0] as IQuoteClient;
            if (firstClient != null)
            {
                firstClient.RetireAge = product.RetirementAge ?? 0;
            }
        }

        /// <summary>Creates the retirement product.</summary>
        /// <param name="galaxySingleInvBenefit">The galaxy single inv benefit.</param>
        /// <param name="product">The product.</param>
        /// <param name="agreement">The agreement.</param>
        private void PopulateRetirementProduct(QuoteGLXSingleInv galaxySingleInvBenefit, RetirementProduct product, Agreement agreement)
        {
            // SetProductDetails also calls PopulateRetirementAge. Both calls write the same value,
            // so running twice gives the same result.
            this.PopulateRetirementAge(product);

            // Only these two product codes set the fund name and nature; other retirement products
            // leave both fields unset.
            if (product.Info.ProductCode == ProductCodes.SA_LISP_PRP02_PRESPEN)
            {
                galaxySingleInvBenefit.SourceFunds.ToFundName = FinalisorTranslations.PensionFund.ToString();
                galaxySingleInvBenefit.SourceFunds.NatureOfFund = FinalisorTranslations.PensionFund.ToString();
            }

            if (product.Info.ProductCode == ProductCodes.SA_LISP_PRV02_PRESPRO)
            {
                galaxySingleInvBenefit.SourceFunds.ToFundName = FinalisorTranslations.ProvidentFund.ToString();
                galaxySingleInvBenefit.SourceFunds.NatureOfFund = FinalisorTranslations.ProvidentFund.ToString();
            }

            // PIGS text is set the same way as in the annuity and retirement annuity paths.
            galaxySingleInvBenefit.SourceFunds.PrudentAssSelect = agreement.ApplyPIGS
                                                                      ? FinalisorTranslations.PigsApplied.ToString()
                                                                      : FinalisorTranslations.PigsNotApplied.ToString();
        }

        /// <summary>Creates the retirement annuity product.</summary>
        /// <param name="galaxySingleInvBenefit">The galaxy inv benefit object.</param>
        /// <param name="product">The product.</param>
        /// <param name="agreement">The agreement.</param>
        private void PopulateRetirementAnnuityProduct(QuoteGLXSingleInv galaxySingleInvBenefit, RetirementAnnuityProduct product, Agreement agreement)
        {
            // For a SingleAgreement, the transfer fields are written again with the same values
            // CreateSingleBenefit used, and PIGS text is added.
            var singleAgreement = agreement as SingleAgreement;

            if (singleAgreement != null)
            {
                galaxySingleInvBenefit.SourceFunds.TransferFromRetireAnn = singleAgreement.Transfer;
                galaxySingleInvBenefit.SourceFunds.XferAmount = singleAgreement.TransferAmount ?? 0;
                galaxySingleInvBenefit.SourceFunds.PrudentAssSelect = agreement.ApplyPIGS
                                                                          ? FinalisorTranslations.PigsApplied.ToString()
                                                                          : FinalisorTranslations.PigsNotApplied.ToString();
            }

            // Retirement age is written for retirement annuities whether or not the agreement is
            // single.
            this.PopulateRetirementAge(product);
        }

        /// <summary>Create investment product.</summary>
        /// <param name="galaxySingleInvBenefit">Galaxy single inv benefit instance.</param>
        /// <param name="product">The product.</param>
        /// <param name="agreement">The agreement.</param>
        /// <param name="contract">The contract.</param>
        private void PopulateInvestmentProduct(
            QuoteGLXSingleInv galaxySingleInvBenefit,
            SimpleInvestmentProduct product,
            Agreement agreement,
            Contract contract)
        {
            SingleAgreement singleAgreement;
            // Consolidation is copied only from a SingleAgreement.
            if (agreement is SingleAgreement)
            {
                singleAgreement = agreement as SingleAgreement;
                galaxySingleInvBenefit.Consolidation = singleAgreement.Consolidation;
            }

            // Each included withdrawal becomes its own option holding one regular withdrawal,
            // appended to CurrentQuoteProduct.Options. Excluded withdrawals are skipped.
            foreach (Withdrawal w in product.Withdrawals)
            {
                if (w.Included)
                {
                    var regularWithdrawalOption = new QuoteRegWithdrawalOptionClass();
                    var regularWithdrawal = new QuoteRegWithdrawalClass();
                    // A missing start date defaults to today.
                    regularWithdrawal.StartDate = w.StartDate ?? DateTime.Today;
                    regularWithdrawal.Frequency = w.WithdrawalFrequency.ToString();

                    // AmountPerFrequency sends Amount as given. Any other allocation treats the
                    // value as a percentage: CalcWrapper turns it into an annual amount using the
                    // intermediary, contract, product and agreement, then converts that to a gross
                    // amount per withdrawal frequency.
                    if (w.AllocationType == AllocationTypes.AmountPerFrequency)
                    {
                        regularWithdrawal.Amount = w.Amount ?? 0;
                    }
                    else
                    {
                        decimal withdrawalFrequencyPercentage = w.Percentage ?? 0;
                        Product clientProduct = agreement.GetParent<Product>();
                        // The intermediary is the primary intermediary of the WorkItem that owns
                        // the contract.
                        Intermediary intermediary = contract.GetParent<WorkItem>().PrimaryIntermediary;
                        decimal annualAmount = CalcWrapper.CalcVoluntaryWithdrawalAmountFromPerc(intermediary, contract, clientProduct, agreement, withdrawalFrequencyPercentage);
                        regularWithdrawal.Amount = CalcWrapper.CalcGrossFrequentialIncomeRequiredAmount(annualAmount, w.WithdrawalFrequency);
                    }

                    var investmentWd = w as InvestmentWithdrawal;

                    if (investmentWd != null)
                    {
                        // Only VoluntaryEquallyAcrossFunds maps to an Equal split; every other
                        // allocation type is sent as Custom.
                        regularWithdrawal.FundSplitChoice = investmentWd.FundAllocationType ==
                                                            FundAllocationTypes.VoluntaryEquallyAcrossFunds
                                                                ? TxFundSplitChoice.Equal
                                                                : TxFundSplitChoice.Custom;

                        // Only investment withdrawals get a fund list; other withdrawal types are
                        // sent without funds.
                        this.SetIncomeFunds(regularWithdrawal.Funds, product, investmentWd);
                    }

                    regularWithdrawalOption.RegWithdrawals.Add(regularWithdrawal);
                    this.CurrentQuoteProduct.Options.Add((IBaseQuoteOption)regularWithdrawalOption);
                }
            }
        }

        /// <summary>Gets the fund code.</summary>
        /// <param name="coreFundInfo">The core fund info.</param>
        /// <returns></returns>
        protected override string GetFundCode(CoreFundInfo coreFundInfo)
        {
            // The fund code sent to the Finalisor is the fund's JSECode.
            return coreFundInfo.JSECode;
        }

        /// <summary>Creates the new parent benefit (except for single investment benefit).</summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        protected override IQuoteBaseFinBenefitWithSubBenefits CreateNewParentBenefit(Product product)
        {
            // The parent benefit always takes the product code's BackEndCode.
            var newParentBenefit = new QuoteInvBenefitWithSubBenefitsClass();
            newParentBenefit.BenefitCode = product.Info.ProductCode.BackEndCode;
            var investmentProduct = product as InvestmentProduct;
            // CMA details are added only for an InvestmentProduct; other products get just the
            // benefit code.
            if (investmentProduct != null)
            {
                // The mapping matches CreateSingleBenefit: "Month1" to 1, "Month12" to 12, and
                // anything else to 0.
                switch (investmentProduct.CMATopUpMonth.Id)
                {
                    case "Month1":
                        newParentBenefit.AdditionalCMADetails.CMATopupMonth = 1;
                        break;
                    case "Month12":
                        newParentBenefit.AdditionalCMADetails.CMATopupMonth = 12;
                        break;
                    default:
                        newParentBenefit.AdditionalCMADetails.CMATopupMonth = 0;
                        break;
                }

                newParentBenefit.AdditionalCMADetails.ReinvestDistributionsOption = investmentProduct.FundRedistribution.Name;
            }

            return newParentBenefit;
        }
    }
}
