/*
 * Models one payment agreement inside a product. It holds the payment, the entry date, the payment
 * method, the fund selections with percentage splits and the remuneration lines, and it attaches
 * rule and state handlers to them. Defaults seeds the fields from the AgreementInfo, then adds the
 * allowed remunerations and an optional default fund. Fund splits are bounded by FundMinimum,
 * summed into asset allocations by SumAllocations and checked against fixed limits in RulePIGS and
 * RuleIMLS. The rule methods are tagged with attributes naming the properties they watch. They set
 * a status and message on the Rule argument and often clamp the offending value or raise change
 * notices on sibling agreements. The brand type code of the parent Contract and the product code
 * of the parent Product decide which messages and overrides apply. The _inDistCalc and _inEqual
 * flags are shared between the two remuneration rules so that neither runs while the other is
 * writing.
 */
namespace EvvaRex.SalesGear.Domain.Work.Agreements
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Unity;
    using EvvaRex.SalesGear.Calculators;
    using EvvaRex.SalesGear.Calculators.Interfaces;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Intermediary;
    using EvvaRex.SalesGear.Domain.Intermediary.Info;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Funds;
    using EvvaRex.SalesGear.Domain.Work.Funds.Info;
    using EvvaRex.SalesGear.Domain.Work.Products;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.Remunerations;
    using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using EvvaRex.SalesGear.Domain.Work.Roles.Info;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Reference.Work.Common;

    #endregion

    /// <summary>
    /// Agreement is an abstract Entity.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The Agreement serves as a container for the AgreementFund
    /// selections and Remunerations. Payment information applicable
    /// to the type of Agreement is also held here.
    /// Different types of Agreements have been modelled using relevant
    /// sub classes.
    /// </para>
    /// <para>
    /// The following Agreements currently exist in the Work tree: Single,
    /// Recurring, Retirement and Transfer. Each type will be briefly
    /// discussed.
    /// </para>
    /// <para>
    /// <em>Single</em>: The single Agreement (OBPL) is a single premium
    /// investment/policy that can be added to a new business with a selected
    /// premium at the time of entering into the contract. Or a single Agreement
    /// can be added at a later stage as an additional premium payment on a contract
    /// where a recurring premium Agreement and/or retirement Agreement have been specified.
    /// </para>
    /// <para>
    /// <em>Recurring</em>: The recurring Agreement is a regular monthly premium
    /// Agreement (OMCP). This Agreement has a monthly premium amount and has an increase
    /// rate that determines the annual increase in its value.
    /// </para>
    /// <para>
    /// <em>Retirement</em>: The retirement (MRCP) Agreement also has a monthly premium amount
    /// and has an increase rate that determines its annual increase in value.
    /// </para>
    /// <para>
    /// <em>Transfer</em>: A transfer (OTRA) Agreement is used when money has been transferred
    /// from another policy to the company.
    /// </para>
    /// <para>The Agreement keeps track of all the expense remunerations that are associated
    /// with the Product. This may include remuneration such as the withdrawal penalty, sales management
    /// fee, central operations fee, supervision fee, etc.
    /// </para>
    /// <para>
    /// The Agreement may also store fund allocations in the portfolios
    /// in which the funds of the Policy is invested. The fund allocations
    /// are stored in <code>AgreementFunds</code>.
    /// </para>
    /// </remarks>
    [AllowParent(typeof(Product))]
    public abstract class Agreement : Entity<Guid>, IAgreement
    {
        #region Constants

        /// <summary>
        /// Cap on summed onshore plus offshore equity in RulePIGS when ApplyPIGS is set. It is also
        /// the IML equity cap in IMLEquityMaxExceeded. Both compare it with totals produced by
        /// SumAllocations.
        /// </summary>
        private const int equitymax = 75;

        private const int propertymax = 25;

        /// <summary>
        /// Cap on equity plus property, onshore and offshore together, checked in RulePIGS only
        /// after the separate equity and property checks have passed.
        /// </summary>
        private const int equitypropertymax = 100;

        /// <summary>
        /// Offshore cap that RulePIGS uses by default, and whenever the parent product's territory
        /// is not Namibia.
        /// </summary>
        private const int offshoremax_RSA = 25;

        /// <summary>
        /// Offshore cap that replaces offshoremax_RSA in RulePIGS when the parent product's
        /// territory is Namibia.
        /// </summary>
        private const int offshoremax_NAM = 50;

        #endregion

        #region Fields

        /// <summary>
        /// Configuration for this agreement type. The Info setter assigns it directly rather than
        /// through SetValue, unlike the other fields. Almost every method dereferences it without a
        /// null check, so it must be set before Defaults or any rule runs.
        /// </summary>
        private AgreementInfo _info;

        private bool _Included;

        /// <summary>
        /// Nullable gross payment. Most calculations read a null value as zero through "?? 0",
        /// while lifted comparisons such as "Payment &gt; 0" treat null as false.
        /// </summary>
        private decimal? _Payment;

        /// <summary>
        /// Within this class it is only read and written when CloneAgreement copies it to another
        /// agreement.
        /// </summary>
        private decimal? _NettPayment;

        private DateTime? _DateOfEntry;

        private PaymentMethodType _PaymentMethod;

        private IEntityCollection<Remuneration> _Remunerations;

        private PhaseIn _PhaseIn;

        private bool _ApplyPIGS;

        /// <summary>
        /// Fund selections. Each Fund carries a percentage Split, and the rules expect the splits
        /// to total 100 on an included agreement of an investment product.
        /// </summary>
        private IEntityCollection<Fund> _Funds;

        /// <summary>
        /// Null means no strategy has been chosen. StateInvestmentStrategy reports the field as
        /// Required in that case, and CloneAgreement does not copy it.
        /// </summary>
        private TELRIVIOStrategy _EvvaRexInvStrategy;

        /// <summary>
        /// Set while RuleRecalcDistributonFee works on a GLX brand contract.
        /// RuleTrailRemunerationsEqual on the same agreement returns at once while it is true, so
        /// the distribution fee it writes is not copied back out mid-calculation.
        /// </summary>
        private bool _inDistCalc;

        /// <summary>
        /// Set while RuleTrailRemunerationsEqual copies trail values to the sibling agreements.
        /// RuleRecalcDistributonFee on this agreement returns at once while it is true.
        /// </summary>
        private bool _inEqual;

        #endregion

        #region Properties

        /// <summary>
        /// Switches the agreement on or off. StatePayment, StateDateOfEntry, StatePaymentMethod and
        /// FundsRequired hide fields when it is false. Most rules then suppress their messages, but
        /// several still clamp values.
        /// </summary>
        [Extra("Funds")]
        public virtual bool Included
        {
            get
            {
                return this._Included;
            }

            set
            {
                this.SetValue(ref this._Included, value);
            }
        }

        /// <summary>
        /// Read by FundMinimum to turn minimum rand amounts into split percentages, by
        /// CalculateFundAmountsFromSplits, and by the payment and debit order rules.
        /// </summary>
        public virtual decimal? Payment
        {
            get
            {
                return this._Payment;
            }

            set
            {
                this.SetValue(ref this._Payment, value);
            }
        }

        public virtual decimal? NettPayment
        {
            get
            {
                return this._NettPayment;
            }

            set
            {
                this.SetValue(ref this._NettPayment, value);
            }
        }

        public virtual DateTime? DateOfEntry
        {
            get
            {
                return this._DateOfEntry;
            }

            set
            {
                this.SetValue(ref this._DateOfEntry, value);
            }
        }

        public virtual PaymentMethodType PaymentMethod
        {
            get
            {
                return this._PaymentMethod;
            }

            set
            {
                this.SetValue(ref this._PaymentMethod, value);
            }
        }

        public virtual IEntityCollection<Remuneration> Remunerations
        {
            get
            {
                return this.GetValue(ref this._Remunerations);
            }

            set
            {
                this.SetValue(ref this._Remunerations, value);
            }
        }

        /// <summary>
        /// Seeded from Info.DefaultPhaseIn in Defaults and copied by CloneAgreement. Its visibility
        /// comes from StatePhaseIn.
        /// </summary>
        public virtual PhaseIn PhaseIn
        {
            get
            {
                return this._PhaseIn;
            }

            set
            {
                this.SetValue(ref this._PhaseIn, value);
            }
        }

        /// <summary>
        /// Turns on the equity and property limits in RulePIGS. StateApplyPIGS only shows it for an
        /// included agreement whose investment product has an RA source of money.
        /// </summary>
        public virtual bool ApplyPIGS
        {
            get
            {
                return this._ApplyPIGS;
            }

            set
            {
                this.SetValue(ref this._ApplyPIGS, value);
            }
        }

        public virtual IEntityCollection<Fund> Funds
        {
            get
            {
                return this.GetValue(ref this._Funds);
            }

            set
            {
                this.SetValue(ref this._Funds, value);
            }
        }

        public virtual TELRIVIOStrategy EvvaRexInvStrategy
        {
            get
            {
                return this._EvvaRexInvStrategy;
            }
            set
            {
                this.SetValue(ref this._EvvaRexInvStrategy, value);
            }
        }

        /// <summary>
        /// Lazy iterator that stamps each fund with its current FundMinimum and the given SkipRules
        /// flag just before yielding it. The stamping therefore happens fund by fund as General
        /// consumes the sequence, not all at once when the method is called.
        /// </summary>
        private IEnumerable<IFundSplit> EnumFunds(bool skipRules)
        {
            foreach (var fnd in this.Funds)
            {
                fnd.MinimumSplit = this.FundMinimum(fnd.Info);
                fnd.SkipRules = skipRules;
                yield return fnd;
            }
        }

        /// <summary>
        /// Sets SkipRules on every fund first. EnumFunds(false) then clears the flag on each fund
        /// as it is handed to General, so funds not yet reached stay quiet while earlier ones get
        /// their amounts. The final loop clears any flag the enumeration did not reach.
        /// </summary>
        public virtual void CalculateFundAmountsFromSplits()
        {
            foreach (Fund fund in this.Funds)
            {
                fund.SkipRules = true;
            }

            // A null Payment is passed as zero. The fund count is passed separately because the
            // sequence is lazy and cannot be counted without running the stamping side effects.
            General.CalculateFundAmountsFromSplits(this.EnumFunds(false), this.Funds.Count, this.Payment ?? 0, 2);

            foreach (Fund fund in this.Funds)
            {
                fund.SkipRules = false;
            }
        }

        /// <summary>
        /// EnumFunds(true) marks each fund to skip rules as General writes its equal share. General
        /// returns false when an equal split cannot be made with FundSplitDecimals decimals (null
        /// means 0), and the user is then told through the messaging service. Either way the loop
        /// below clears SkipRules on every fund, so later edits fire rules again.
        /// </summary>
        public virtual void SplitFundsEqually()
        {
            if (
                !General.SplitFundsEqually(this.EnumFunds(true), this.Funds.Count, this.Payment ?? 0, this.Info.FundSplitDecimals ?? 0, false))
            {
                this.Rules.MessagingService.Show(Properties.Resources.fund_SplitEquallyNotPossible);
            }

            foreach (Fund fund in this.Funds)
            {
                fund.SkipRules = false;
            }
        }

        /// <summary>
        /// Puts every fund back to its own minimum split. The result depends on the current
        /// Payment, because FundMinimum converts a minimum amount into a percentage of it.
        /// </summary>
        public virtual void ResetSplits()
        {
            foreach (Fund fund in this.Funds)
            {
                fund.Split = (decimal?)this.FundMinimum(fund.Info);
            }
        }

        public virtual void ClearFunds()
        {
            this.Funds.Clear();
        }

        /// <summary>
        /// Returns the lowest split percentage allowed for a fund. The fund's minimum payment
        /// amount is turned into a percentage of Payment by General. When the fund has no minimum
        /// amount, Info.MinFundSplit is returned instead. For the two TELRIVIO brand codes the
        /// result is then raised to at least MinFundSplit. For example, with no minimum amount and
        /// MinFundSplit of 5 the result is 5. For a TELRIVIO contract where General yields 2 and
        /// MinFundSplit is 5, the result is also 5.
        /// </summary>
        public virtual decimal FundMinimum(FundAgreementInfo fundInfo)
        {
            decimal percentageResult;
            // Only the Recurring type uses the recurring minimum. Single, Retirement and the
            // transfer types all fall through to the single payment minimum.
            decimal minPaymentAmount = this.Info.Type == AgreementType.Recurring
                                           ? fundInfo.ContractGroupFundInfo.MinRecurringPaymentAmount
                                           : fundInfo.ContractGroupFundInfo.MinSinglePaymentAmount;
            // A zero minimum amount means the fund has none. The configured flat percentage is
            // used then, which also avoids calculating with a zero amount.
            if (minPaymentAmount != 0)
            {
                // A null Payment is passed as zero and null FundSplitDecimals as 0 decimals.
                percentageResult = General.CalcGrossFundAllocationPercentage(
                    this.Payment ?? 0, minPaymentAmount, this.Info.FundSplitDecimals ?? 0);
            }
            else
            {
                percentageResult = this.Info.MinFundSplit;
            }
           
            // With no parent Contract, the brand check is skipped and the percentage stands as
            // calculated.
            Contract contract = GetParent<Contract>();
            
            //TFSA could never invest into a fund with a lower amount excl IMLS, which causes problems at the central system, because the MIN can then effictivily be lower than the IMLS
            if (contract != null)
            {
                if (contract.Info.Brand.Type == "TELRIVIO_SA" || contract.Info.Brand.Type == "TELRIVIO_SA_TRF")
                {
                    percentageResult = Math.Max(percentageResult, this.Info.MinFundSplit);
                }
            }
            return percentageResult;
        }

        public virtual AgreementInfo Info
        {
            get
            {
                return this._info;
            }

            set
            {
                this._info = value;
            }
        }

        /// <summary>
        /// Recomputed on every read through SumAllocations(false). Trust allocations are therefore
        /// counted for every trust-backed fund, whatever its PIGS model.
        /// </summary>
        public virtual AssetAllocationInfo AssetAllocations
        {
            get { return this.SumAllocations(false); }
        }

        #endregion

        #region Methods

        #region Standard overrides

        /// <summary>
        /// Returns a string representation of the Agreement.
        /// </summary>
        /// <remarks>
        /// This implementation will return the short name of the Agreement.
        /// </remarks>
        /// <returns>
        /// A string representation of the Agreement.
        /// </returns>
        public override string ToString()
        {
            return this.Info.PaymentName;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// The order of steps matters. Included is seeded first. DateOfEntry is only seeded when
        /// Info supplies a default start date delegate. AddRemunerations reads the primary
        /// intermediary of the parent work item, so the agreement must already sit under a
        /// BaseWorkItem. A default fund is added last, at a split of 100.
        /// </summary>
        public virtual void Defaults()
        {
            this.Included = this.Info.DefaultIncluded;

            if (this.Info.GetDefaultStartDate != null)
            {
                // Called with lump sum included set to true, today as the reference date, no
                // section 10 inclusion or date, and today again as the final argument. Other lump
                // sum agreements in the product are not consulted here, unlike in
                // RuleValidDateOfEntry.
                this.DateOfEntry = this.Info.GetDefaultStartDate(this.Info, true, this.DateTimeService.CurrentDate, null, null, this.DateTimeService.CurrentDate);
            }

            this.Payment = this.Info.DefaultPayment;
            this.PaymentMethod = this.Info.DefaultPaymentMethod;
            this.PhaseIn = this.Info.DefaultPhaseIn;
            this.ApplyPIGS = this.Info.DefaultPIGS;

            this.AddRemunerations();

            if (this.Info.DefaultFund != null)
            {
                // The default fund takes the whole 100 rather than its FundMinimum, so a single
                // default fund on its own already meets the 100 percent total checked by
                // RuleFundSplit100Perc.
                this.SelectFund(this.Info.DefaultFund, 100);
            }
        }

        /// <summary>
        /// Adds the remunerations.
        /// </summary>
        public virtual void AddRemunerations()
        {
            // Appends a remuneration for every allowed info without looking for existing codes, so
            // a second call adds a second set. DefaultRemunerationIncluded then sets the Included
            // flag on every line, including any lines that were there before.
            foreach (var rem in this.GetAllowedRemunerations())
            {
                this.AddRemuneration(rem);
            }

            this.DefaultRemunerationIncluded();
        }

        /// <summary>
        /// Adds a remuneration.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>
        /// The recently added item.
        /// </returns>
        public virtual Remuneration AddRemuneration(RemunerationAgreementInfo info)
        {
            // The remuneration comes from the Unity container. Its info is assigned before it
            // joins the collection, and the percentage and other values after.
            var rem = this.IocContainer.Resolve<Remuneration>();
            rem.RemunerationAgreementInfo = info;
            this.Remunerations.Add(rem);
            rem.Percentage = info.DefaultPercent;
            // Standard is kept only when the default percentage is exactly 100. For example,
            // DefaultStandard true with DefaultPercent 80 gives false, DefaultStandard true with
            // DefaultPercent 100 gives true, and DefaultStandard false always gives false.
            if (info.Info.DefaultStandard & (rem.Percentage != 100))
            {
                rem.Standard = false;
            }
            else
            {
                rem.Standard = info.Info.DefaultStandard;
            }

            Contract contract = this.GetParent<Contract>();
            // A missing Contract counts as a non-TELRIVIO contract, and a missing Product counts
            // as a different product, so in both cases CalculatedPercentage is seeded below.
            bool isTelrivioContract = contract != null && (contract.Info.Brand.Type == "TELRIVIO_SA" || contract.Info.Brand.Type == "TELRIVIO_SA_TRF");
            var product = GetParent<Product>();
            var isTFSA = product != null && product.Info.ProductCode.Id == "SA_LIFE_FLEXINV_TRANSFER_RA";
            // CalculatedPercentage is left untouched for the two TELRIVIO brands and for the
            // SA_LIFE_FLEXINV_TRANSFER_RA product. Everywhere else it is seeded from
            // CalculatedPercentageBase.
            if (!isTelrivioContract && !isTFSA)
            {
                rem.CalculatedPercentage = info.CalculatedPercentageBase;
            } 
            
            // The financial planning fee also starts at the remuneration's default percentage,
            // with the premium option switched off.
            rem.FinancialPlanningFee = info.DefaultPercent;
            rem.FPFPremiumOption = false;
            return rem;
        }

        /// <summary>
        /// Every remuneration is included except the one whose code id is
        /// TrailRemunerationFee_ELITE_Discount. That one is excluded only when both the ELITE
        /// additional and ELITE discount lines were found. If only one of the two exists, the
        /// discount line stays included.
        /// </summary>
        private void DefaultRemunerationIncluded()
        {
            var eliteFeeAdditionalRemuneration =
                this.Remunerations.FirstOrDefault(remuneration => remuneration.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Additional);
            var eliteFeeDiscountRemuneration =
                this.Remunerations.FirstOrDefault(remuneration => remuneration.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount);
            bool allowEliteFees = eliteFeeAdditionalRemuneration != null && eliteFeeDiscountRemuneration != null;
            foreach (Remuneration remuneration in this.Remunerations)
            {
                switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
                {
                    case "TrailRemunerationFee_ELITE_Discount":
                        remuneration.Included = !allowEliteFees;
                        break;
                    default:
                        remuneration.Included = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Selects the fund.
        /// </summary>
        /// <param name="fundInfo">The fund info.</param>
        /// <returns>The recently added item.</returns>
        public virtual Fund SelectFund(FundAgreementInfo fundInfo)
        {
            // A newly selected fund starts at its minimum split for the current Payment, not at
            // zero.
            return this.SelectFund(fundInfo, this.FundMinimum(fundInfo));
        }

        /// <summary>
        /// Selects the fund.
        /// </summary>
        /// <param name="fundInfo">The fund.</param>
        /// <param name="split">The split.</param>
        /// <returns>The recently added item.</returns>
        public virtual Fund SelectFund(FundAgreementInfo fundInfo, decimal split)
        {
            // Info is set before the fund is added, and Split after. ShowIMLs is set on the core
            // fund reached through fundInfo, taken from whether IMLs apply to this agreement.
            var fnd = this.IocContainer.Resolve<Fund>();
            fnd.Info = fundInfo;
            fnd.Info.ContractGroupFundInfo.CoreFund.ShowIMLs = this.Info.IMLSApplicable;
           
            this.Funds.Add(fnd);
            fnd.Split = split;
            return fnd;
        }

        public virtual void RemoveFund(Fund fund)
        {
            this.Funds.Remove(fund);
        }

        /// <summary>
        /// Brings Funds in line with a list of selections by comparing fund info references. It
        /// iterates over a copy so that RemoveFund does not change the collection being walked.
        /// Funds that remain keep their splits, and new ones start at FundMinimum. A selection
        /// listed twice yields one fund, because the second pass checks Funds again after each add.
        /// </summary>
        public virtual void UpdateSelectedFunds(List<CoreFundSelection> funds)
        {
            var original = new List<Fund>(this.Funds);
            foreach (Fund fund in original)
            {
                Fund fund1 = fund;
                if (funds.Find(fnd => fnd.InnerFund == fund1.Info) == null)
                {
                    this.RemoveFund(fund);
                }
            }

            foreach (var selection in funds)
            {
                CoreFundSelection selection1 = selection;
                if (this.Funds.FirstOrDefault(fnd => fnd.Info == selection1.InnerFund) == null)
                {
                    this.SelectFund(selection.InnerFund);
                }
            }
        }

        /// <summary>
        /// Adds up the asset allocation of each fund weighted by its split. A null split, a zero
        /// split, or one below 0 or above 100 is left out. A trust-backed fund contributes its
        /// trust allocation unless PIGS checking is on and its PIGS model is neither Actual nor
        /// Mandate. Every other fund contributes OtherAlloc. For example, with PIGS checking on, a
        /// trust fund at 40 under another model adds OtherAlloc times 40.
        /// </summary>
        public virtual AssetAllocationInfo SumAllocations(bool pigsChecking)
        {
            var total = new AssetAllocationInfo();
            foreach (var fnd in this.Funds)
            {
                var coreFund = fnd.Info.ContractGroupFundInfo.CoreFund;
                decimal split = fnd.Split ?? 0;

                if (split == 0)
                {
                    continue;
                }

                if (split < 0 || split > 100)
                {
                    continue;
                }

                if (coreFund.TrustInfo != null)
                {
                    if (!pigsChecking
                        || coreFund.PIGSModel == PIGSModelTypes.Actual
                        || coreFund.PIGSModel == PIGSModelTypes.Mandate)
                    {
                        // The value that was checked is used as the weight, and "?? 0" is used
                        // again here.
                        total += coreFund.TrustInfo.AssetAllocations * (fnd.Split ?? 0);
                        continue;
                    }
                }

                total += AssetAllocationInfo.OtherAlloc * (fnd.Split ?? 0);
            }

            return total;
        }

        /// <summary>
        /// Lazy iterator. The parent work item, the intermediary profile and the sales office
        /// channel are looked up only when enumeration starts, so a missing work item or
        /// intermediary shows up there rather than at the call. Each allowed info is kept only if
        /// Info.GetRemunerationAllowed accepts it for that profile and channel.
        /// </summary>
        public virtual IEnumerable<RemunerationAgreementInfo> GetAllowedRemunerations()
        {
            Intermediary intermediary = this.GetParent<WorkItems.BaseWorkItem>().PrimaryIntermediary;
            IntermediaryProfile prof = intermediary.Profile;
            Channel channel = intermediary.SalesOffice.Channel;
            foreach (var rem in this.Info.AllowedRemunerations)
            {
                if (this.Info.GetRemunerationAllowed(rem, prof, channel))
                {
                    yield return rem;
                }
            }
        }

        /// <summary>
        /// Reuses the agreement in parentProduct whose Info is the same reference, or adds a new
        /// one. The same Fund instances are appended to its Funds, on top of any it already holds.
        /// Scalar fields are copied, and each remuneration clones itself onto the target. The
        /// investment strategy is not copied.
        /// </summary>
        public virtual Agreement CloneAgreement(Product parentProduct)
        {
            Agreement agreement = parentProduct.Agreements.FirstOrDefault(agr => agr.Info == this.Info) ?? parentProduct.AddAgreement(this.Info);

            agreement.ApplyPIGS = this.ApplyPIGS;
            agreement.DateOfEntry = this.DateOfEntry;
            foreach (var fnd in this.Funds)
            {
                agreement.Funds.Add(fnd);
            }

            agreement.Included = this.Included;
            agreement.NettPayment = this.NettPayment;
            agreement.Payment = this.Payment;
            agreement.PaymentMethod = this.PaymentMethod;
            agreement.PhaseIn = this.PhaseIn;
            foreach (var remuneration in this.Remunerations)
            {
                remuneration.CloneRemuneration(agreement);
            }

            return agreement;
        }

        /// <summary>
        /// True when any selected fund's core fund is Guaranteed. The loop visits every fund even
        /// after a match, and with no funds it returns false.
        /// </summary>
        public virtual bool GotBonds()
        {
            bool gotBonds = false;
            if (this.Funds != null || this.Funds.Count > 0)
            {
                foreach (var fund in this.Funds)
                {
                    gotBonds = gotBonds || fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.Guaranteed;
                }
            }

            return gotBonds;
        }

        /// <summary>
        /// Same scan as GotBonds, but for the Smoothed guaranteed type. It drives
        /// RuleSmoothFundMsg.
        /// </summary>
        public virtual bool GotSmoothedFund()
        {
            bool gotSmoothedFund = false;
            if (this.Funds != null || this.Funds.Count > 0)
            {
                foreach (var fund in this.Funds)
                {
                    gotSmoothedFund = gotSmoothedFund || fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.Smoothed;
                }
            }

            return gotSmoothedFund;
        }

        /// <summary>
        /// Same scan as GotBonds, matching one fixed core fund id instead of a guaranteed type.
        /// </summary>
        public virtual bool GotSAGrowthPreserverFund()
        {
            bool gotSaGrowthPreserver = false;
            if (this.Funds != null || this.Funds.Count > 0)
            {
                foreach (var fund in this.Funds)
                {
                    gotSaGrowthPreserver = gotSaGrowthPreserver || /*"Growth Preserver"*/ fund.Info.ContractGroupFundInfo.CoreFund.Id == 249;
                }
            }

            return gotSaGrowthPreserver;
        }

        /// <summary>
        /// Returns true only for the two TELRIVIO brands, and only when the product is an
        /// InvestmentProduct. It also needs the following conditions to hold. Either there is no
        /// included recurring agreement, or its Payment is below 1000. The included single and
        /// section 10 transfer payments together are below 5000. For SA_LISP_TELRIVIO, no included
        /// single or recurring agreement on the life product reports IsTaxFreeMaxed. For example, a
        /// recurring payment of 800 with a single payment of 3000 gives true, while a single
        /// payment of 5000 gives false.
        /// </summary>
        public virtual bool GetOnlyGreenFunds()
        {
            var contract = this.GetParent<Contract>();
            if (contract != null)
            {
                if (contract.Info.Brand.Type == "TELRIVIO_SA" || contract.Info.Brand.Type == "TELRIVIO_SA_TRF")
                {
                    var prod = this.GetParent<InvestmentProduct>();
                    if (prod != null)
                    {
                        // Set when the life product's single or recurring agreement reports
                        // IsTaxFreeMaxed. In that case green-only funds are not required.
                        bool hasLifeProduct = false;
                        if (prod.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO)
                        {
                            bool maxedSingle = false;
                            bool maxedRecurring = false;
                            var lifeProd =
                                contract.Products.FirstOrDefault(
                                    lifeprod =>
                                    lifeprod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                                    lifeprod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF) as InvestmentProduct;
                            // The life product is only consulted when it exists as an
                            // InvestmentProduct and is included. An included agreement without a
                            // DateOfEntry is treated as not maxed.
                            if (lifeProd != null && lifeProd.Included)
                            {
                                var lifeSingle =
                                    lifeProd.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                                if (lifeSingle != null && lifeSingle.Included)
                                {
                                    if (lifeSingle.DateOfEntry != null)
                                    {
                                        maxedSingle = lifeProd.IsTaxFreeMaxed((DateTime)lifeSingle.DateOfEntry, true);
                                    }
                                }

                                var lifeRecurring =
                                    lifeProd.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Recurring);
                                if (lifeRecurring != null && lifeRecurring.Included)
                                {
                                    if (lifeRecurring.DateOfEntry != null)
                                    {
                                        maxedRecurring = lifeProd.IsTaxFreeMaxed((DateTime)lifeRecurring.DateOfEntry, true);
                                    }
                                }

                                // True when either the single or the recurring agreement is maxed.
                                hasLifeProduct = maxedSingle ? true : maxedRecurring;
                            }
                        }

                        if (hasLifeProduct)
                        {
                            return false;
                        }
                        bool checkContRecurringAmount = true;

                        Agreement agrSingle = prod.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                        Agreement agrRecurring = prod.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Recurring);
                        Agreement agrAv = prod.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.TransferSec10);
                        if (agrRecurring != null && agrRecurring.Included)
                        {
                            // A null Payment makes this lifted comparison false. An included
                            // recurring agreement without a payment therefore also turns the
                            // result off.
                            if (agrRecurring.Payment < 1000m)
                            {
                                checkContRecurringAmount = true;
                            }
                            else
                            {
                                checkContRecurringAmount = false;
                            }
                        }

                        // The single and section 10 transfer payments are added together, each
                        // only when its agreement is included and has a payment. For example, 3000
                        // single plus 2500 transfer gives 5500, which is at least 5000, so the
                        // result is false.
                        if ((agrSingle != null && agrSingle.Included) || (agrAv != null && agrAv.Included))
                        {
                            decimal singleAmount = 0;
                            if ((agrSingle != null && agrSingle.Included))
                            {
                                if (agrSingle.Payment != null)
                                {
                                    singleAmount += agrSingle.Payment.Value;
                                }
                            }

                            if ((agrAv != null && agrAv.Included))
                            {
                                if (agrAv.Payment != null)
                                {
                                    singleAmount += agrAv.Payment.Value;
                                }
                            }

                            if (singleAmount >= 5000m)
                            {
                                checkContRecurringAmount = false;
                            }
                        }

                        if (checkContRecurringAmount)
                        {
                            return checkContRecurringAmount;
                        }
                        {
                            return false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Calculates the minimum date of entry.
        /// </summary>
        /// <returns>The min value</returns>
        public virtual DateTime CalcMinDateOfEntry()
        {
            bool lumpsumAgreementIncluded = false;
            bool? agrSection10LumpSum = false;
            var currentDate = this.DateTimeService.CurrentDate;
            DateTime? section10LumpSumDateOfEntry = null;
            var product = this.GetParent<Product>();
            if (product != null)
            {
                var lumpsumAgreement = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                if (lumpsumAgreement != null)
                {
                    lumpsumAgreementIncluded = lumpsumAgreement.Included;
                    if (lumpsumAgreement.DateOfEntry != null)
                    {
                        currentDate = (DateTime) lumpsumAgreement.DateOfEntry;
                    }
                }

                var agrSection10 = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.TransferSec10);

                if (agrSection10 != null)
                {
                    agrSection10LumpSum = agrSection10.Included;
                    if (agrSection10.DateOfEntry != null)
                    {
                        section10LumpSumDateOfEntry = agrSection10.DateOfEntry.Value;
                    }
                }
            }

            return this.Info.GetMinStartDate(this.Info, lumpsumAgreementIncluded, currentDate, agrSection10LumpSum, section10LumpSumDateOfEntry, this.DateTimeService.CurrentDate);
        }

        /// <summary>
        /// Calculates the maximum date of entry.
        /// </summary>
        /// <returns>The max value</returns>
        public virtual DateTime CalcMaxDateOfEntry()
        {
            bool lumpsumAgreementIncluded = false;
            bool? agrSection10LumpSum = false;
            var currentDate = this.DateTimeService.CurrentDate;
            DateTime? section10LumpSumDateOfEntry = null;
            var product = this.GetParent<Product>();
            if (product != null)
            {
                var lumpsumAgreement = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                if (lumpsumAgreement != null)
                {
                    lumpsumAgreementIncluded = lumpsumAgreement.Included;
                    if (lumpsumAgreement.DateOfEntry != null)
                    {
                        currentDate = (DateTime)lumpsumAgreement.DateOfEntry;
                    }
                }

                var agrSection10 = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.TransferSec10);
                if (agrSection10 != null)
                {
                    agrSection10LumpSum = agrSection10.Included;
                    if (agrSection10.DateOfEntry != null)
                    {
                        section10LumpSumDateOfEntry = agrSection10.DateOfEntry.Value;
                    }
                }
            }

            return this.Info.GetMaxStartDate(this.Info, lumpsumAgreementIncluded, currentDate, agrSection10LumpSum, section10LumpSumDateOfEntry, this.DateTimeService.CurrentDate);
        }

        public virtual bool AgreementAllowsFixedBonds()
        {
            // As we are not sure if the funds selected on UI, we test for Bonds in Allowed Funds
            var maxZebra = this.Info.AllowedFunds.FirstOrDefault(fund => fund.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.Guaranteed);
            return maxZebra != null;
        }

        /// <summary>
        /// Builds a comma-separated list of the names of selected funds that are not green. It does
        /// so only when GetOnlyGreenFunds holds, and returns an empty string otherwise.
        /// RuleExcludeNonGreenFunds reports an error for any non-empty result.
        /// </summary>
        protected virtual string ExcludeNonGreenFundList()
        {
            string fundlist = "";
            if (this.GetOnlyGreenFunds())
            {
                foreach (var fund in this.Funds)
                {
                    if (!fund.Info.ContractGroupFundInfo.GreenFund)
                    {
                        if (fundlist.IndexOf(fund.Info.ContractGroupFundInfo.CoreFund.Name) <= 0)
                        {
                            if (fundlist == "")
                            {
                                fundlist = fund.Info.ContractGroupFundInfo.CoreFund.Name;
                            }
                            else
                            {
                                fundlist = fundlist + ',' + fund.Info.ContractGroupFundInfo.CoreFund.Name;
                            }
                        }
                    }
                }

                if (fundlist.Length > 0 && fundlist.IndexOf(",") > 0)
                {
                    fundlist = fundlist.Remove(fundlist.Length - 2);
                }
            }

            return fundlist;
        }
        #endregion

        #region Workflow Rules

        #region Rules

        /// <summary>
        /// Raises a Percentage change on each of this agreement's remunerations, repeated for every
        /// agreement in the parent Product. Percentage-bound rules such as RuleRecalcDistributonFee
        /// and RuleTrailRemunerationsEqual then run again under the new inclusion.
        /// GetParent&lt;Product&gt; must not return null here.
        /// </summary>
        [Rule("Included")]
        public virtual void RuleIncluded(Agreement sender, Rule e)
        {
            // Recalc remunerations
            IEntityCollection<Agreement> entityCollection = this.GetParent<Product>().Agreements;
            if (entityCollection != null)
            {
                foreach (Agreement agreement in entityCollection)
                {
                    foreach (Remuneration remuneration in this.Remunerations)
                    {
                        remuneration.OnPropertyChanged("Percentage");
                    }
                }
            }
        }

        /// <summary>
        /// Validates the min max payment.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The notice.</param>
        [Rule("Payment"), Extra("Included", "PaymentMethod")]
        public virtual void RuleValidMinMaxPayment(Agreement sender, Rule e)
        {
            // Only an upper bound is enforced. A null Payment counts as zero and always passes.
            // When the payment is too high it is cut to the maximum even on an excluded agreement,
            // but the warning is only raised when Included is true. For example, with a maximum of
            // 100000, a payment of 150000 becomes 100000.
            decimal maxPayment = this.Info.GetMaxPayment(this.Info, this.PaymentMethod);

            if ((this.Payment ?? 0) <= maxPayment)
            {
                return;
            }

            if (this.Included)
            {
                e.Status = Status.Warning;
                // Once-off and regular debit orders get their own message text. Every other method
                // uses the general one.
                if (this.PaymentMethod
                    == PaymentMethodTypes.OnceOffDebitOrder
                    || this.PaymentMethod == PaymentMethodTypes.DebitOrder)
                {
                    e.Message = string.Format(
                        Properties.Resources.agree_ValidMaxPaymentDebitOrder, this.Info.PaymentText, maxPayment);
                }
                else
                {
                    e.Message = string.Format(
                        Properties.Resources.agree_ValidMaxPayment, this.Info.PaymentText, maxPayment);
                }
            }

            this.Payment = maxPayment;
        }

        [Rule("Payment")]
        public virtual void RuleReCheckWithdrawalAmount(Agreement sender, Rule e)
        {
            // Only Single and Retirement agreements feed the income withdrawal, so only they
            // recheck it when Payment changes. It applies to the InvestmentFundedIncome withdrawal
            // of the parent InvestmentProduct, if there is one.
            if ((this.Info.Type == AgreementType.Single) || (this.Info.Type == AgreementType.Retirement))
            {
                InvestmentProduct prod = this.GetParent<InvestmentProduct>();
                if (prod != null)
                {
                    Withdrawal with = prod.Withdrawals.FirstOrDefault(@with => @with.Info.Type == WithdrawalType.InvestmentFundedIncome);
                    if (with != null)
                    {
                        // For amount-based allocations, the minimum and maximum are recomputed
                        // against the new payment and the amount is clamped into range. For
                        // example, with a range of 500 to 2000 an amount of 2500 becomes 2000. A
                        // null bound makes its lifted comparison false, so no clamp happens on
                        // that side.
                        if ((with.AllocationType == AllocationTypes.AmountPerFrequency) ||
                            (with.AllocationType == AllocationTypes.AnnualIncomeAmount))
                        {
                            decimal? minAmount = with.CalcMinAmount();
                            decimal? maxAmount = with.CalcMaxAmount();

                            if ((with.Amount < minAmount) || (with.Amount > maxAmount))
                            {
                                if (this.Included)
                                {
                                    e.Title = with.Info.DomainName;
                                    e.Status = Status.Warning;
                                    e.Message = string.Format(Properties.Resources.withdrawal_ValidAmount, with.AllocationTypeText(), minAmount, with.AllocationTypeText(), maxAmount);
                                }

                                if (with.Amount < minAmount)
                                {
                                    with.Amount = minAmount;
                                }
                                else if (with.Amount > maxAmount)
                                {
                                    with.Amount = maxAmount;
                                }
                            }
                        }
                        else if ((with != null) && with.AllocationType == AllocationTypes.AnnualIncomePercent)
                        {
                            // A percentage-based allocation has no range to clamp. Its amount is
                            // recalculated from the new payment instead.
                            with.Amount = with.CalcAmount();
                        }
                    }
                }
            }
        }

        [Rule("DateOfEntry")]
        public virtual void RuleReCheckWithdrawalStartDate(Agreement sender, Rule e)
        {
            // Only a Single agreement of a Voluntary product sets the window for the income
            // withdrawal's first payment. That window is derived from this agreement's
            // DateOfEntry.
            if (this.Info.Type == AgreementType.Single)
            {
                InvestmentProduct prod = this.GetParent<InvestmentProduct>();
                if ((prod != null) && (prod.SourceOfMoney == SourceOfMonies.Voluntary))
                {
                    Withdrawal with = prod.Withdrawals.FirstOrDefault(@with => @with.Info.Type == WithdrawalType.InvestmentFundedIncome);
                    if (with != null)
                    {
                        DateTime? minWithdrawDate = with.Info.GetMinWithdrawalDate(with.Info, this.DateOfEntry);
                        DateTime? maxWithdrawDate = with.Info.GetMaxWithdrawalDate(with.Info, this.DateOfEntry);

                        // The start date is clamped into the window even when the withdrawal is
                        // excluded. The warning is only shown when the withdrawal is included. A
                        // null bound or a null start date makes the comparisons false and leaves
                        // the date unchanged.
                        if ((with.StartDate < minWithdrawDate) || (with.StartDate > maxWithdrawDate))
                        {
                            if (with.Included)
                            {
                                e.Title = with.Info.DomainName;
                                e.Message = string.Format(
                                    Properties.Resources.withdrawal_ValidDateOfFirstPayment, minWithdrawDate, maxWithdrawDate);
                                e.Status = Status.Warning;
                            }

                            if (with.StartDate < minWithdrawDate)
                            {
                                with.StartDate = minWithdrawDate;
                            }
                            else if (with.StartDate > maxWithdrawDate)
                            {
                                with.StartDate = maxWithdrawDate;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ensures the fund percentages add up to 100%.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The notice.</param>
        [CollectionRule("Funds", "Split"), Extra("Included", "Payment")]
        public virtual void RuleFundSplit100Perc(object sender, Rule e)
        {
            // The status is reset first, so an earlier error clears once the splits are valid
            // again. An agreement with no funds raises nothing.
            e.Status = Status.None;
            if (this.Funds.Count == 0)
            {
                return;
            }

            Product prod = this.GetParent<Product>();
            if (prod is InvestmentProduct)
            {
                if (this.Included)
                {
                    // Null splits count as zero, and the total must be exactly 100. For example,
                    // three funds at 33.33 add up to 99.99 and raise the error.
                    decimal testAllocation = 0;
                    foreach (var fnd in this.Funds)
                    {
                        testAllocation += fnd.Split ?? 0;
                    }

                    if (testAllocation != 100)
                    {
                        e.Message = Properties.Resources.agree_TotalFundAllocation;
                        e.GroupTitle = this.Parent.ToString();
                        e.Status = Status.Error;
                    }
                }

                // Fund amounts are recalculated for any investment product, whether or not this
                // agreement is included or valid.
                this.CalculateFundAmountsFromSplits();
            }
        }

        [CollectionRule("Funds", "Split"), Extra("Included")]
        public virtual void RuleMaxFundsAllowed(object sender, Rule e)
        {
            // The count is only checked on an included agreement with a configured maximum. For
            // example, a maximum of 5 with 6 selected funds raises the error.
            e.Status = Status.None;
            if (this.Included)
            {
                if (this.Info.MaxFundsAllowed.HasValue)
                {
                    if (this.Funds.Count > this.Info.MaxFundsAllowed)
                    {
                        e.Message = string.Format(Properties.Resources.agree_MaxFundsAllowed, this.Info.MaxFundsAllowed);
                        e.GroupTitle = this.Parent.ToString();
                        e.Status = Status.Error;
                    }
                }
            }
        }

        [Rule("DateOfEntry"), Extra("Included")]
        public virtual void RuleValidDateOfEntry(Agreement sender, Rule e)
        {
            // Gathers the same lump sum and section 10 context as CalcMinDateOfEntry and
            // CalcMaxDateOfEntry. Keeping the three identical keeps the default date and both
            // bounds working from the same inputs.
            bool lumpsumAgreementIncluded = false;
            bool? agrSection10LumpSum = false;
            var currentDate = this.DateTimeService.CurrentDate;
            DateTime? section10LumpSumDateOfEntry = null;
            var product = this.GetParent<Product>();
            if (product != null)
            {
                var lumpsumAgreement = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                if (lumpsumAgreement != null)
                {
                    lumpsumAgreementIncluded = lumpsumAgreement.Included;
                    if (lumpsumAgreement.DateOfEntry != null)
                    {
                        currentDate = (DateTime)lumpsumAgreement.DateOfEntry;
                    }
                }

                var agrSection10 = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.TransferSec10);
                if (agrSection10 != null)
                {
                    agrSection10LumpSum = agrSection10.Included;
                    if (agrSection10.DateOfEntry != null)
                    {
                        section10LumpSumDateOfEntry = agrSection10.DateOfEntry.Value;
                    }
                }
            }

            var minDateOfEntry = this.CalcMinDateOfEntry();
            var maxDateOfEntry = this.CalcMaxDateOfEntry();
            var defaultDateOfEntry = this.Info.GetDefaultStartDate(this.Info, lumpsumAgreementIncluded, currentDate, agrSection10LumpSum, section10LumpSumDateOfEntry, this.DateTimeService.CurrentDate);
            // An empty date is filled with the default before the range check, so the new value is
            // then clamped like any other.
            if (this.DateOfEntry == null)
            {
                this.DateOfEntry = defaultDateOfEntry;
            }

            var errorMessageFormat = Properties.Resources.agree_ValidDateOfEntry;
            
            // The fixed bond wording is chosen from the funds the agreement allows, not from those
            // selected, and only for a Single agreement.
            if (this.AgreementAllowsFixedBonds())
            {
                if (this.Info.Type == AgreementType.Single)
                {
                    errorMessageFormat = Properties.Resources.agree_ValidDOEFixedBond;
                }
            }

            // The date is moved into range even when the agreement is excluded. The warning is
            // only shown when Included is true.
            if (this.DateOfEntry < minDateOfEntry || this.DateOfEntry > maxDateOfEntry)
            {
                if (this.Included)
                {
                    e.Message = string.Format(errorMessageFormat, this.Info.DateOfEntryText, minDateOfEntry, this.Info.DateOfEntryText, maxDateOfEntry, this.Info.DateOfEntryText);
                    e.Status = Status.Warning;
                }

                if (this.DateOfEntry < minDateOfEntry)
                {
                    this.DateOfEntry = minDateOfEntry;
                }
                else if (this.DateOfEntry > maxDateOfEntry)
                {
                    this.DateOfEntry = maxDateOfEntry;
                }
            }

            // A section 10 transfer date feeds the bounds of the Single and Recurring agreements.
            // Raising DateOfEntry on the included ones makes their own date rules recheck against
            // the new value.
            if (this.Info.Type == AgreementType.TransferSec10)
            {
                var agrSingle = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                if (agrSingle != null && agrSingle.Included)
                {
                    agrSingle.OnPropertyChanged("DateOfEntry");
                }
                var agrRecurring = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Recurring);
                if (agrRecurring != null && agrRecurring.Included)
                {
                    agrRecurring.OnPropertyChanged("DateOfEntry");
                }
            }
        }

        /// <summary>
        /// Clamps every fund split into the range from its minimum to 100 when Payment changes,
        /// because a minimum expressed as a percentage moves with the payment. Below the minimum it
        /// is raised to the minimum, and above 100 it is cut to 100. The warning is only shown when
        /// the agreement is included.
        /// </summary>
        [Rule("Payment")]
        public virtual void RuleReCheckFundSplits(Agreement sender, Rule e)
        {
            foreach (Fund fund in sender.Funds)
            {
                decimal minAmount = this.FundMinimum(fund.Info);

                var product = this.GetParent<Product>();
                if (product != null)
                {
                    if (product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO
                        || product.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO
                        || product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                    {
                        // Set minFundSplit initial value
                        minAmount = Math.Max(minAmount, this.Info.MinFundSplit);

                        // For the TELRIVIO product codes with a positive payment, the minimum
                        // becomes the smallest whole percentage whose share of Payment is at least
                        // 100. This replaces the value from the line above. For example, with a
                        // payment of 3000: 100 / 3000 * 100 is 3.33, which rounds to 3; 3 percent
                        // is 90, which is below 100, so it steps to 4, giving 120, and the minimum
                        // is 4.
                        if (this.Payment > 0)
                        {
                            decimal fundIMLPercSplit = 100, imlPercSplitTest = fundIMLPercSplit;
                            // decimal.Round uses banker's rounding here, so a quotient ending in
                            // exactly .5 rounds to the even neighbour. The while loop below then
                            // steps upward until the amount reaches 100.
                            imlPercSplitTest = decimal.Round(fundIMLPercSplit/
                                                             this.Payment.Value*100, 0);
                            decimal fractionSplit = imlPercSplitTest/100,
                                    testAmount = fractionSplit*this.Payment.Value;

                            while (testAmount < 100)
                            {
                                imlPercSplitTest++;
                                fractionSplit = imlPercSplitTest/100;
                                testAmount = fractionSplit*this.Payment.Value;
                            }

                            minAmount = imlPercSplitTest;
                        }
                    }
                }

                decimal maxAmount = 100;
                if (fund.Split < minAmount || fund.Split > maxAmount)
                {
                    if (this.Included)
                    {
                        e.Status = Status.Warning;
                        e.Message = Properties.Resources.agree_FundMinimum;
                    }

                    if (fund.Split < minAmount)
                    {
                        fund.Split = minAmount;
                    }
                    else if (fund.Split > maxAmount)
                    {
                        fund.Split = maxAmount;
                    }
                }
            }
        }

        [CollectionRule("Funds", "Split")]
        public virtual void RuleSmoothFundMsg(Fund sender, Rule e)
        {
            if (!this.GotSmoothedFund())
            {
                return;
            }

            var contract = this.GetParent<Contract>();
            if (contract != null)
            {
                if (contract.Info.Brand.Type == "GLX_SA" || contract.Info.Brand.Type == "GLX_NAM")
                {
                    e.Message = Properties.Resources.fund_SmoothFundMsg;
                    e.GroupTitle = this.Parent.ToString();
                    // The message is shown as Information only on the rule's first run, and later
                    // runs set the status to None. The same pattern is used by the other
                    // message-only rules.
                    e.Status = e.ExecutionCount == 0 ? Status.Information : Status.None;
                }
            }
        }

        /// <summary>
        /// Shows an information message when an included agreement's payment exceeds the debit
        /// order limit. The limit is 2000000, or 500000 when the product's territory is Namibia.
        /// The branches are tried in order and the first match wins. They cover: GLX brands with
        /// once-off debit orders; MAX brands with either kind of debit order, with separate wording
        /// by territory; and TELRIVIO_SA, TELRIVIO_SA_TRF and a final TELRIVIO_SA fallback. For
        /// example, a Namibian product under MAX_NAM paying 600000 by debit order gets the NAM
        /// message quoting 500000.
        /// </summary>
        [Rule("Payment", "PaymentMethod")]
        public virtual void RuleDebitOrderMsg(Agreement sender, Rule e)
        {
            var product = this.GetParent<Product>();
            decimal maxSaDebitOrderAmount = 2000000.00M; //2 Million in SA
            Territory territory = Territories.SouthAfrica;
            bool singleAgreement = false;
            bool recurringAgreement = false;
            if (product != null)
            {
                territory = product.Info.Territory;
                if (product.Info.Territory == Territories.Namibia)
                {
                    maxSaDebitOrderAmount = 500000.00M;
                }
                var singleAgr = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single);
                if (singleAgr != null)
                {
                    singleAgreement = singleAgr.Included;
                }
                var recurAgr = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring);
                if (recurAgr != null)
                {
                    recurringAgreement = recurAgr.Included;
                }

                // singleAgreement stays true only when the product's single agreement is included
                // and no recurring agreement is included.
                if (singleAgreement)
                {
                    if (recurringAgreement)
                    {
                        singleAgreement = false;
                    }
                }
            }
            if (this.Included)
            {
                // A null Payment makes this comparison false, so no message is raised.
                if (this.Payment > maxSaDebitOrderAmount)
                {
                    var contract = this.GetParent<Contract>();
                    if (contract == null)
                    {
                        return;
                    }

                    if (this.PaymentMethod == PaymentMethodTypes.OnceOffDebitOrder)
                    {
                        if (contract.Info.Brand.Type == "GLX_SA" || contract.Info.Brand.Type == "GLX_NAM")
                        {
                            e.Message = Properties.Resources.agree_FCDebitOrderMsg;
                            e.GroupTitle = this.Parent.ToString();
                            e.Status = e.ExecutionCount == 0 ? Status.Information : Status.None;
                            return;
                        }
                    }

                    if (this.PaymentMethod == PaymentMethodTypes.OnceOffDebitOrder || this.PaymentMethod == PaymentMethodTypes.DebitOrder)
                    {
                        if (contract.Info.Brand.Type == "MAX_SA" || contract.Info.Brand.Type == "MAX_NAM")
                        {
                            string stdDebitordermsg;
                            if (territory == Territories.SouthAfrica)
                            {
                                stdDebitordermsg = Properties.Resources.agree_MAXDebitOrderMsg_SA;
                            }
                            else
                            {
                                stdDebitordermsg = Properties.Resources.agree_MAXDebitOrderMsg_NAM;
                            }
                            e.Message = string.Format(stdDebitordermsg, maxSaDebitOrderAmount, maxSaDebitOrderAmount, maxSaDebitOrderAmount);
                            e.GroupTitle = this.Parent.ToString();
                            e.Status = e.ExecutionCount == 0 ? Status.Information : Status.None;
                            return;
                        }
                    }

                    if (this.PaymentMethod == PaymentMethodTypes.OnceOffDebitOrder || this.PaymentMethod == PaymentMethodTypes.DebitOrder)
                    {
                        if (contract.Info.Brand.Type == "TELRIVIO_SA")
                        {
                            if (singleAgreement)
                            {
                                e.Message = string.Format(Properties.Resources.agree_debitOrderOMINVmess, maxSaDebitOrderAmount, maxSaDebitOrderAmount, maxSaDebitOrderAmount);
                                e.GroupTitle = this.Parent.ToString();
                                e.Status = Status.Information;
                                return;
                            }
                        }
                    }

                    if (this.PaymentMethod == PaymentMethodTypes.StopOrder || this.PaymentMethod == PaymentMethodTypes.DebitOrder)
                    {
                        if (contract.Info.Brand.Type == "TELRIVIO_SA")
                        {
                            if (recurringAgreement)
                            {
                                e.Message = string.Format(Properties.Resources.agree_debitOrderOMINVmessTRF, maxSaDebitOrderAmount, maxSaDebitOrderAmount, maxSaDebitOrderAmount);
                                e.GroupTitle = this.Parent.ToString();
                                e.Status = Status.Information;
                                return;
                            }
                        }
                    }

                    if (this.PaymentMethod == PaymentMethodTypes.OnceOffDebitOrder || this.PaymentMethod == PaymentMethodTypes.DebitOrder)
                    {
                        if (contract.Info.Brand.Type == "TELRIVIO_SA_TRF")
                        {
                                e.Message = string.Format(Properties.Resources.agree_debitOrderOMINVmessTRF, maxSaDebitOrderAmount, maxSaDebitOrderAmount, maxSaDebitOrderAmount);
                                e.GroupTitle = this.Parent.ToString();
                                e.Status = Status.Information;
                                return;
                        }
                    }

                    if (this.PaymentMethod == PaymentMethodTypes.OnceOffDebitOrder || this.PaymentMethod == PaymentMethodTypes.DebitOrder)
                    {

                        if (contract.Info.Brand.Type == "TELRIVIO_SA")
                        {
                            e.Message = string.Format(Properties.Resources.agree_debitOrderOMINVmessTRF, maxSaDebitOrderAmount, maxSaDebitOrderAmount, maxSaDebitOrderAmount);
                            e.GroupTitle = this.Parent.ToString();
                            e.Status = Status.Information;
                        }
                    }
                }
            }
        }

        [Rule("Included")]
        public virtual void RuleTFSATransferInMsg(Agreement sender, Rule e)
        {
            // Transfer agreements get no message. For the SA_LIFE_TELRIVIO_TRF product the message
            // depends on the sender's subtype. A sender that is neither single nor recurring keeps
            // whatever message it had, but its status is still set.
            if (sender is EvvaRex.SalesGear.Domain.Work.Agreements.TransferAgreement)
            {
                return;
            }

            var prod = this.GetParent<Product>();
            if (prod != null)
            {
                if (prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF && sender.Included)
                {
                    if (sender is SingleAgreement)
                    {
                        e.Message = Properties.Resources.agree_TFSATransferInMsg_LumpSum;
                    }

                    if (sender is RecurringAgreement)
                    {
                        e.Message = Properties.Resources.agree_TFSATransferInMsg_Regular;
                    }

                    e.Status = e.ExecutionCount == 0 ? Status.Information : Status.None;
                }
            }
        }

        [CollectionRule("Funds", "Split")]
        public virtual void RuleFixedBondMsg(Fund sender, Rule e)
        {
            // Runs on any split change, but only reports while a guaranteed fund is selected.
            if (!this.GotBonds())
            {
                return;
            }

            e.Message = string.Format(
                Properties.Resources.fund_FixedBondMsg, this.Info.DateOfEntryText, this.Info.PaymentText, this.Info.DateOfEntryText);
            e.GroupTitle = this.Parent.ToString();
            e.Status = e.ExecutionCount == 0 ? Status.Information : Status.None;
        }

        /// <summary>
        /// Rule to determine if the Investment must be invested 100% in CClass.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Rule"/>.</param>
        [CollectionRule("Funds", "Split")]
        public virtual void RuleCClassMsg(Fund sender, Rule e)
        {
            // Only the fund whose split changed is inspected, through its ExclusiveAllIn flag.
            bool isCClass = sender.Info.ContractGroupFundInfo.ExclusiveAllIn;
            if (!isCClass)
            {
                return;
            }

            e.Message = Properties.Resources.fund_CClassMsg;
            e.GroupTitle = this.Parent.ToString();
            e.Status = e.ExecutionCount == 0 ? Status.Information : Status.None;
        }

        [CollectionRule("Funds", "Split"), Extra("ApplyPIGS", "Included")]
        public virtual void RulePIGS(object sender, Rule e)
        {
            e.Status = Status.None;
            // The rule returns early only when the agreement is excluded and neither ApplyPIGS nor
            // forex PIGS applies. An excluded agreement with either flag set is still checked.
            if (!this.Included && !this.ApplyPIGS && !this.Info.PIGSForexApplicable)
            {
                return;
            }

            // PIGS checking counts a trust fund under a model other than Actual or Mandate with
            // the OtherAlloc weights rather than its trust weights. worldAssetsPerc holds the
            // offshore money market and fixed interest share.
            AssetAllocationInfo total = this.SumAllocations(true);
            decimal worldAssetsPerc = total.MoneyMktOffshore + total.FixedIntOffshore;

            // The checks run in order and stop at the first failure. Equity, property, and equity
            // plus property are only checked under ApplyPIGS. The four offshore checks also run
            // when forex PIGS applies.
            if (this.ApplyPIGS && total.EquityOffshore + total.EquityOnshore > equitymax)
            {
                e.Message = string.Format(
                    Properties.Resources.agree_PIGSMaximums, equitymax, AssetAllocationTypes.Equity.Name, string.Empty);
                e.GroupTitle = this.Parent.ToString();
                e.Status = Status.Error;
                return;
            }

            if (this.ApplyPIGS && total.PropertyOnshore + total.PropertyOffshore > 25)
            {
                e.Message = string.Format(
                    Properties.Resources.agree_PIGSMaximums, 25, AssetAllocationTypes.Property.Name, string.Empty);
                e.GroupTitle = this.Parent.ToString();
                e.Status = Status.Error;
                return;
            }

            string specialMaxInvestmentName;
            if (this.ApplyPIGS && total.PropertyOnshore + total.PropertyOffshore + total.EquityOnshore + total.EquityOffshore > equitypropertymax)
            {
                specialMaxInvestmentName = AssetAllocationTypes.Equity.Name + " + " + AssetAllocationTypes.Property.Name;
                e.Message = string.Format(
                    Properties.Resources.agree_PIGSMaximums,
                    equitypropertymax,
                    specialMaxInvestmentName,
                    string.Empty);
                e.GroupTitle = this.Parent.ToString();
                e.Status = Status.Error;

                return;
            }

            // The offshore cap defaults to the South African value and to that territory. It is
            // only raised when a parent product exists and its territory is Namibia.
            int offshoremax = offshoremax_RSA;
            Territory territory = Territories.SouthAfrica;
            Product product = this.GetParent<Product>();
            if (product != null)
            {
                territory = product.Info.Territory;
                if (product.Info.Territory == Territories.Namibia)
                {
                    offshoremax = offshoremax_NAM;
                }
            }

            if (this.ApplyPIGS || this.Info.PIGSForexApplicable)
            {
                // The total offshore exposure is offshore money market, fixed interest, equity and
                // property together. For example, in South Africa 20 offshore money market plus 10
                // offshore equity gives 30, which is above 25 and fails here.
                if (worldAssetsPerc + total.EquityOffshore + total.PropertyOffshore > offshoremax)
                {
                    e.Message = string.Format(
                        Properties.Resources.agree_PIGSMaximums,
                        offshoremax,
                        string.Empty,
                        AssetLocationTypes.OffShore.Name);
                    e.GroupTitle = this.Parent.ToString();
                    e.Status = Status.Error;

                    return;
                }
            }

            if (this.ApplyPIGS || this.Info.PIGSForexApplicable)
            {
                if (worldAssetsPerc > offshoremax)
                {
                    e.Message = string.Format(
                        Properties.Resources.agree_PIGSMaximums, offshoremax, "IBA", AssetLocationTypes.OffShore.Name);
                    e.GroupTitle = this.Parent.ToString();
                    e.Status = Status.Error;

                    return;
                }
            }

            if (this.ApplyPIGS || this.Info.PIGSForexApplicable)
            {
                if (total.EquityOffshore > offshoremax)
                {
                    e.Message = string.Format(
                        Properties.Resources.agree_PIGSMaximums,
                        offshoremax,
                        AssetAllocationTypes.Equity.Name,
                        AssetLocationTypes.OffShore.Name);
                    e.GroupTitle = this.Parent.ToString();
                    e.Status = Status.Error;

                    return;
                }
            }

            if (this.ApplyPIGS || this.Info.PIGSForexApplicable)
            {
                if (total.PropertyOffshore > offshoremax)
                {
                    e.Message = string.Format(
                        Properties.Resources.agree_PIGSMaximums,
                        offshoremax,
                        AssetAllocationTypes.Property.Name,
                        AssetLocationTypes.OffShore.Name);
                    e.GroupTitle = this.Parent.ToString();
                    e.Status = Status.Error;
                }
            }
        }

        public virtual bool IMLEquityMaxExceeded()
        {
            var total = this.SumAllocations(false);
            // Each of these three helpers runs its own SumAllocations(false), so trust weights
            // apply whatever the PIGS model. A helper only reports true when IMLs apply to this
            // agreement.
            return this.Info.IMLSApplicable && total.IMLEquity > equitymax;
        }

        public virtual bool IMLPropertyMaxExceeded()
        {
            var total = this.SumAllocations(false);
            return this.Info.IMLSApplicable && total.IMLProperty > 25;
        }

        public virtual bool IMLOffshoreMaxExceeded()
        {
            var total = this.SumAllocations(false);
            return this.Info.IMLSApplicable && total.IMLOffshore > 25;
        }

        [CollectionRule("Funds", "Split"), Extra("Included")]
        public virtual void RuleIMLS(object sender, Rule e)
        {
            e.Status = Status.None;
            // The rule returns early only when the agreement is excluded and IMLs do not apply. An
            // excluded agreement with IMLs is still checked.
            if (!this.Included && !this.Info.IMLSApplicable)
            {
                return;
            }

            var product = this.GetParent<Product>();
            // The SA_LISP_ULA01_ANNUITY product never gets the IML error, even when a limit is
            // exceeded.
            var isSingleTransferAnnuity = product.Info.ProductCode == ProductCodes.SA_LISP_ULA01_ANNUITY;

            if (this.IMLEquityMaxExceeded() || this.IMLPropertyMaxExceeded() || this.IMLOffshoreMaxExceeded())
            {
                if (!isSingleTransferAnnuity)
                {
                    e.Message = Properties.Resources.agree_IMLMaximums;
                    e.GroupTitle = this.Parent.ToString();
                    e.Status = Status.Error;
                }
            }
        }

        [CollectionRule("Funds", "Split"), Extra("Included")]
        public virtual void RuleInstitutionExcludeFunds(object sender, Rule e)
        {
            var contract = this.GetParent<Contract>();
            if (contract != null)
            {
                // When the contract's CP role is held by an Institution, a Party change is raised
                // on that role. Rules bound to the role's party then rerun after the fund
                // selection changes.
                var role = contract.Roles.FirstOrDefault(itm => itm.Info.Type == RoleType.CP);
                if (role != null)
                {
                    if (role.Party is Institution)
                    {
                        role.OnPropertyChanged("Party");
                    }
                }
            }
        }

        [CollectionRule("Remunerations", "Percentage"), Extra("Payment", "Included")]
        public virtual void RuleRecalcDistributonFee(object sender, Rule e)
        {
            // Skipped while RuleTrailRemunerationsEqual is copying values on this agreement.
            if ((this._inEqual == true))
                return; // loop prevention

            try
            {
                Contract contract = this.GetParent<Contract>();
                if (contract != null)
                {
                    // Only GLX brand contracts recalculate the distribution fee. The _inDistCalc
                    // flag is set here and cleared in the finally block, whichever path is taken.
                    if (contract.Info.Brand.Type == "GLX_SA" || contract.Info.Brand.Type == "GLX_NAM")
                    {
                        this._inDistCalc = true;
                        Remuneration distFee = this.Remunerations.FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id == "DistributionFee");

                        if (distFee != null && distFee.Included)
                        {
                            Remuneration trailStandard = this.Remunerations.FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id == "TrailRemunerationFee_STANDARD");
                            if (trailStandard != null && trailStandard.Included)
                            {
                                Product prod = this.GetParent<Product>();
                                if (contract != null && prod != null)
                                {
                                    // The fee is based on the product's single agreement payment
                                    // when that agreement is included, and on this agreement's own
                                    // payment otherwise. A null payment or a null existing fund
                                    // value is passed as zero.
                                    decimal? payment = 0;
                                    var agr = prod.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                                    if (agr != null && agr.Included)
                                    {
                                        payment = agr.Payment;
                                    }
                                    else
                                    {
                                        payment = this.Payment;
                                    }

                                    decimal trailamount = Expenses.CalcTrailChannelFeePercentage(trailStandard.Percentage ?? 0, trailStandard.MaximumPercent, payment ?? 0, contract.ExistingFundValue ?? 0, prod.Info, contract.Info.Brand.Type);

                                    // The fee is only assigned when the result differs, so an
                                    // unchanged result does not set Percentage again.
                                    if (distFee.Percentage != trailamount)
                                    {
                                        distFee.Percentage = trailamount;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this._inDistCalc = false;
            }
        }
        /* OTR DR BDP Rules - Make Trail Remuneration Percentages equal on the other agreement */
        [CollectionRule("Remunerations", "Percentage", "Included")]
        public virtual void RuleTrailRemunerationsEqual(Remuneration sender, Rule e)
        {
            // A percentage outside the remuneration's own minimum to maximum range is not spread
            // to the other agreements.
            if (sender.Percentage < sender.RemunerationAgreementInfo.MinimumPercent ||
                sender.Percentage > sender.RemunerationAgreementInfo.MaximumPercent)
            {
                return;
            }

            var info = sender.RemunerationAgreementInfo.Info;
            if (!info.Trail)
            {
                return;
            }

            if (this._inDistCalc == true)
                return; // loop prevetion
            try
            {
                // While this flag is set, RuleRecalcDistributonFee on this agreement does nothing.
                // The finally block clears it even if a copy throws.
                this._inEqual = true;

                var contract = this.GetParent<Contract>();
                if (contract != null)
                {
                    if (contract.Info.Brand.Type == "GLX_SA" ||
                        contract.Info.Brand.Type == "GLX_NAM" ||
                        contract.Info.Brand.Type == "MAX_SA" ||
                        contract.Info.Brand.Type == "MAX_NAM" ||
                        contract.Info.Brand.Type == "TELRIVIO_SA" ||
                        contract.Info.Brand.Type == "TELRIVIO_SA_TRF")
                    {
                        var prod = this.GetParent<InvestmentProduct>();
                        if (prod != null)
                        {
                            // The agreement that owns the changed remuneration is the source.
                            // Every other agreement in the investment product receives its values.
                            var agr = ((EntityCore)sender).GetParent<Agreement>();
                            foreach (var ag in prod.Agreements)
                            {
                                if (ag != agr)
                                {
                                    foreach (var rem in ag.Remunerations)
                                    {
                                        // Remunerations are matched by code. Percentage, Included
                                        // and Standard are copied, each only when it differs.
                                        if (rem.RemunerationAgreementInfo.Info.Code == info.Code)
                                        {
                                            if (rem.Percentage != sender.Percentage ||
                                                (rem.Percentage != null && sender.Percentage == null))
                                            {
                                                rem.Percentage = sender.Percentage;
                                            }

                                            if (rem.Included != sender.Included)
                                            {
                                                rem.Included = sender.Included;
                                            }

                                            if (rem.Standard != sender.Standard)
                                            {
                                                rem.Standard = sender.Standard;
                                            }
                                        }
                                    }

                                    // A trail standard change also copies the source agreement's
                                    // distribution fee percentage to the sibling. A distribution
                                    // fee change copies the trail standard percentage the same
                                    // way. The two fees therefore stay paired across agreements.
                                    if (info.Code.Id == "TrailRemunerationFee_STANDARD")
                                    {
                                        var distFeeTo = agr.Remunerations
                                            .FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id ==
                                                                   "DistributionFee");
                                        var distFeeFrom = ag.Remunerations
                                            .FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id ==
                                                                   "DistributionFee");
                                        if (distFeeFrom != null && distFeeTo != null && distFeeFrom != distFeeTo)
                                        {
                                            distFeeFrom.Percentage = distFeeTo.Percentage;
                                        }
                                    }

                                    if (info.Code.Id == "DistributionFee")
                                    {
                                        var distFeeTo = agr.Remunerations
                                            .FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id ==
                                                                   "TrailRemunerationFee_STANDARD");
                                        var distFeeFrom = ag.Remunerations
                                            .FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id ==
                                                                   "TrailRemunerationFee_STANDARD");

                                        if (distFeeFrom != null && distFeeTo != null && distFeeFrom != distFeeTo)
                                        {
                                            distFeeFrom.Percentage = distFeeTo.Percentage;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this._inEqual = false;
            }
        }

        [Rule("Included")]
        public virtual void RuleTransferAgreementSection54(Agreement sender, Rule e)
        {
            // When the section 10 transfer agreement has Section 54 enabled, its
            // Section54Liquidity and Section54Restriction are re-raised. This happens once for
            // each other agreement in the product, and not at all when the transfer is the only
            // agreement.
            var entityCollection = this.GetParent<Product>().Agreements;
            var agreement = entityCollection
                 .FirstOrDefault(agr => agr.Info.Type == AgreementType.TransferSec10) as EvvaRex.SalesGear.Domain.Work.Agreements.TransferAgreement;
            if (entityCollection != null)
            {
                foreach (Agreement agr in entityCollection)
                {
                    if ((agr.Info.Type != AgreementType.TransferSec10))
                    {
                        if ((agreement != null) && (agreement.Info.StateSection54 == State.Enabled))
                        {
                            agreement.OnPropertyChanged("Section54Liquidity");
                            agreement.OnPropertyChanged("Section54Restriction");
                        }
                    }
                }
            }
        }
        
        [CollectionRule("Funds", "Split"), Extra("Included"), Rule("DateOfEntry")]
        public virtual void RuleValidDateOfEntryWithFixedBonds(object sender, Rule e)
        {
            // The rule only acts with a DateOfEntry set and a guaranteed fund selected.
            e.Status = Status.None;
            if (this.DateOfEntry == null)
            {
                return;
            }

            if (!this.GotBonds())
            {
                return;
            }

            // The weekend check uses today's date, not DateOfEntry. It raises an error whether or
            // not the agreement is included.
            if (this.DateTimeService.CurrentDate.DayOfWeek == DayOfWeek.Saturday || this.DateTimeService.CurrentDate.DayOfWeek == DayOfWeek.Sunday)
            {
                e.Message =
                             Properties.Resources.agree_ValidDOEFixedBondErrorOnWeekEnd;
                e.GroupTitle = this.Parent.ToString();
                e.Status = Status.Error;
                return;
            }

            // The window runs from the usual minimum entry date up to
            // DateRoutines.FridayCurrentWeek for today. When that minimum itself falls on a
            // Friday, a different message is used, quoting only the upper date.
            var minDateOfEntry = this.CalcMinDateOfEntry();
            var maxDateOfEntry =
                DateRoutines.FridayCurrentWeek(this.DateTimeService.CurrentDate);

           if (this.Included)
            {
                if (this.DateOfEntry < minDateOfEntry || this.DateOfEntry > maxDateOfEntry)
                {
                    if (minDateOfEntry.DayOfWeek == DayOfWeek.Friday)
                        e.Message =
                             string.Format(
                                 Properties.Resources.agree_ValidDOEFixedBondErrorOnFriday,
                                 this.Info.DateOfEntryText, maxDateOfEntry);
                    else
                        e.Message =
                             string.Format(
                                 Properties.Resources.agree_ValidDOEFixedBondError,
                                 this.Info.DateOfEntryText, minDateOfEntry, this.Info.DateOfEntryText, maxDateOfEntry);
                    e.GroupTitle = this.Parent.ToString();
                    e.Status = Status.Error;
                }
            }
        }

        [CollectionRule("Funds", "Split")]
        [Extra("Included")]
        public virtual void RuleOnlyOneNonCompliantFundOnTransfer(object sender, Rule e)
        {

            e.Status = Status.None;
            var prod = this.GetParent<Product>();
            if (prod != null)
            {
                // Applies only to the SA_LIFE_FLEXINV_TRANSFER_RA product, and only on its section
                // 10 transfer agreement.
                if (prod.Info.ProductCode != ProductCodes.SA_LIFE_FLEXINV_TRANSFER_RA)
                {
                    return;
                }

                if (this.Info.Type == AgreementType.TransferSec10)
                {
                    var counter = 0;
                    var str = new StringBuilder();
                    foreach (var fund in this.Funds)
                    {
                        // Funds are counted by a fixed list of core fund ids, and their names are
                        // collected with ", " between them. For example, two matching funds give a
                        // count of 2 and an error listing both names.
                        if (fund.Info.ContractGroupFundInfo.CoreFund.Id == 3 ||
                            fund.Info.ContractGroupFundInfo.CoreFund.Id == 20 || 
                            fund.Info.ContractGroupFundInfo.CoreFund.Id == 295 || 
                            fund.Info.ContractGroupFundInfo.CoreFund.Id == 860)
                        {
                            counter++;
                            if (counter > 1)
                            {
                                str.Append(',');
                                str.Append(' ');
                            }

                            str.Append(fund.Info.ContractGroupFundInfo.CoreFund.Name);
                        }
                    }

                    if (counter > 1)
                    {
                                e.Message =
                                    string.Format(
                                        Properties.Resources.agree_MoreThanOneCompliantFundError,
                                        str);
                                e.GroupTitle = this.Parent.ToString();
                                e.Status = Status.Error;
                                return;
                            
                    }

                    // A single matching fund is also an error when any other fund is selected
                    // beside it, and the same message is reported.
                    if (counter == 1 && this.Funds.Count > 1)
                    { 
                        e.Message =
                            string.Format(
                                Properties.Resources.agree_MoreThanOneCompliantFundError, 
                                str);
                        e.GroupTitle = this.Parent.ToString();
                        e.Status = Status.Error;
                    }
                }
            }
        }

        [Extra("Included")]
        [CollectionRule("Funds", "Split")]
        public virtual void RuleOnlyTransferWithNonCompliantFund(object sender, Rule e)
        {
            e.Status = Status.None;
            var prod = this.GetParent<Product>();
            if (prod != null)
            {
                if (prod.Info.ProductCode != ProductCodes.SA_LIFE_FLEXINV_TRANSFER_RA)
                {
                    return;
                }

                var transferAgr =
                     prod.Agreements.FirstOrDefault(
                         agreement => agreement.Info.Type == AgreementType.TransferSec10);

                if (transferAgr != null)
                {
                    // On the transfer agreement, this counts the listed core fund ids among the
                    // transfer's funds, keeping the name of the last match. It also notes whether
                    // any non-transfer agreement is included. The error requires both.
                    if (this.Info.Type == AgreementType.TransferSec10)
                    {
                        bool included = false;
                        int counter = 0;
                        var str = " "; 
                        foreach (var agreement in prod.Agreements)
                        {
                            if (agreement.Info.Type == AgreementType.TransferSec10)
                            {
                                foreach (var fund in transferAgr.Funds)
                                {
                                    if (fund.Info.ContractGroupFundInfo.CoreFund.Id == 3 || 
                                        fund.Info.ContractGroupFundInfo.CoreFund.Id == 20 || 
                                        fund.Info.ContractGroupFundInfo.CoreFund.Id == 295 || 
                                        fund.Info.ContractGroupFundInfo.CoreFund.Id == 860)
                                    {
                                        counter++;
                                        str = fund.Info.ContractGroupFundInfo.CoreFund.Name.ToString();
                                    }
                                }
                            }
                            else
                            {
                                if (agreement.Included)
                                {
                                    included = true;
                                }
                            }
                        }

                        if (counter > 0)
                        {
                            if (included)
                            {
                                e.Message =
                                    string.Format(
                                        Properties.Resources.agree_OnlyTransferWithNonCompliantFundError,
                                        str);
                                e.GroupTitle = this.Parent.ToString();
                                e.Status = Status.Error;
                            }
                        }
                    }
                    else
                    {
                        // On any other agreement, Included is raised on the transfer agreement so
                        // that its own copy of this rule rechecks.
                        transferAgr.OnPropertyChanged("Included");
                    }
                }
            }
        }

        [CollectionRule("Funds", "Split"), Extra("Included"), Rule("Payment", "DateOfEntry")]
        public virtual void RuleExcludeNonGreenFunds(object sender, Rule e)
        {
            e.Status = Status.None;
            // Reports an error naming the non-green funds whenever the list is not empty. The list
            // is only filled when GetOnlyGreenFunds holds.
            string fundlist = this.ExcludeNonGreenFundList();
            if (fundlist.Length > 0)
            {
                e.GroupTitle = this.Parent.ToString();
                e.Message = string.Format(
                    Properties.Resources.agree_ExcludeNonGreen,
                    fundlist);
                e.Status = Status.Error;
            }
        }

        #endregion

        #region States

        [State("Funds")]
        public virtual void FundsRequired(Agreement sender, PropertyState e)
        {
            // Funds are hidden for an excluded TELRIVIO product or an excluded agreement. They are
            // required when Info allows any funds. Otherwise the incoming state is left unchanged.
            Product product = this.GetParent<Product>();
            var isIOM = product.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF;
            if (isIOM && !product.Included)
            {
                e.State = State.Hidden;
                return;
            }

            if (!this.Included)
            {
                e.State = State.Hidden;
                return;
            }

            if (this.Info.AllowedFunds != null && this.Info.AllowedFunds.Count > 0)
            {
                e.State = State.Required;
            }
        }

        [State("Included")]
        public virtual void StateIncluded(Agreement sender, PropertyState e)
        {
            e.State = this.Info.StateIncluded;
            Product prod = this.GetParent<Product>();
            // For these two codes the configured state is overridden. The field is hidden when the
            // product is excluded and enabled otherwise. SA_LIFE_TELRIVIO_TRF is not among them.
            var isIOM = prod.Info.ProductCode.Id == "SA_LISP_TELRIVIO" || prod.Info.ProductCode.Id == "SA_LIFE_TELRIVIO";
            if (isIOM)
            {
                if (!prod.Included)
                {
                    e.State = State.Hidden;
                    return;
                }
                e.State = State.Enabled;
            }
        }

        [State("Payment")]
        public virtual void StatePayment(Agreement sender, PropertyState e)
        {
            e.State = this.Included ? State.Enabled : State.Hidden;
        }

        [State("DateOfEntry")]
        public virtual void StateDateOfEntry(Agreement sender, PropertyState e)
        {
            e.State = this.Included ? State.Enabled : State.Hidden;
        }

        /// <summary>
        /// An included agreement takes the configured payment method state, and an excluded one is
        /// hidden.
        /// </summary>
        [State("PaymentMethod")]
        public virtual void StatePaymentMethod(Agreement sender, PropertyState e)
        {
            if (this.Included)
            {
                e.State = this.Info.StatePaymentMethod;
            }
            else
            {
                e.State = State.Hidden;
            }
        }

        [State("PhaseIn")]
        public virtual void StatePhaseIn(Agreement sender, PropertyState e)
        {
            // A configured ReadOnly state wins even on an excluded agreement. Any other configured
            // state applies when the agreement is included, and the field is hidden when it is
            // not.
            e.State = State.ReadOnly;
            if (this.Info.StatePhaseIn != State.ReadOnly)
            {
                e.State = this.Included ? this.Info.StatePhaseIn : State.Hidden;
            }
        }

        [State("ApplyPIGS")]
        public virtual void StateApplyPIGS(Agreement sender, PropertyState e)
        {
            // ReadOnly is the default and stays for non-investment products or when configured
            // ReadOnly. Otherwise an included agreement shows the configured state only for an RA
            // source of money and is hidden for any other source. An excluded agreement is hidden.
            e.State = State.ReadOnly;
            InvestmentProduct product = this.GetParent<InvestmentProduct>();
            if (product == null)
            {
                return;
            }

            if (this.Info.StatePIGS != State.ReadOnly)
            {
                if (this.Included)
                {
                    e.State = product.SourceOfMoney == SourceOfMonies.RA ? this.Info.StatePIGS : State.Hidden;
                }
                else
                {
                    e.State = State.Hidden;
                }
            }
        }

        [State("EvvaRexInvStrategy")]
        public virtual void StateInvestmentStrategy(Agreement sender, PropertyState e)
        {
            var prod = this.GetParent<Product>();
            var isTelrivio = prod.Info.ProductCode.Id == "SA_LISP_TELRIVIO" || prod.Info.ProductCode.Id == "SA_LIFE_TELRIVIO" || prod.Info.ProductCode.Id == "SA_LIFE_TELRIVIO_TRF";
            // Hidden by default. It is required on an included agreement of an included TELRIVIO
            // product until a strategy is chosen, and enabled after that.
            e.State = State.Hidden;
            if (!isTelrivio || !prod.Included)
            {
                return;
            }

            if (this.Included)
            {
                if (this.EvvaRexInvStrategy == null)
                {
                    e.State = State.Required;
                    // The label is only set on the Required path. Once a strategy is chosen, the
                    // field is enabled without a new label.
                    e.DisplayName = "Investment Strategy";
                }
                else
                {
                    e.State = State.Enabled;
                }
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
