/*
 * Holds one remuneration line of an agreement: its percentage, whether it is included, a standard
 * flag, a financial planning fee and a premium option, with its code and percentage limits read
 * from RemunerationAgreementInfo. Property setters go through SetValue, and methods carrying a
 * Rule attribute react to the properties named in it by validating, clamping or deriving values,
 * or by pushing changes to sibling remunerations, withdrawals and the parent product. Methods
 * carrying a State attribute choose whether a property is Locked, Enabled or Disabled from the
 * remuneration code and the inclusion of the parent agreement and product. Many rules act only
 * when the parent investment product has one of the three TELRIVIO product codes, and parents are
 * always found through GetParent rather than through stored references.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Reference;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Properties;

namespace EvvaRex.SalesGear.Domain.Work.Remunerations
{
	/// <summary>
	/// RemunerationAgreementInfo must be set before Code, IsTrail, MaximumPercent, ToString or any
	/// rule or state method is used, because each of them dereferences it and its Info without a
	/// null check.
	/// </summary>
	[AllowParent]
	public class Remuneration : Entity<Guid>, IRemuneration
    {
        #region Fields
		
        private bool _Included;
        private RemunerationAgreementInfo _RemunerationAgreementInfo;
        /// <summary>
        /// Null means no percentage has been entered; comparisons against null are false, so the
        /// range, scaling and fee checks below skip a null value.
        /// </summary>
        private decimal? _Percentage;
        /// <summary>
        /// Derived from Percentage by RuleStandardCalcComm whenever Percentage changes, and
        /// StateCalculatedPercentage never enables it.
        /// </summary>
        private decimal? _CalculatedPercentage;
        /// <summary>
        /// When set to true, RuleStandard forces Percentage to 100, and StatePercentage disables
        /// Percentage for the four scaling codes.
        /// </summary>
        private bool _Standard;
        /// <summary>
        /// Validated by RuleValidateFinancialPlanningFee against both MaximumPercent and the
        /// recurring payment per frequency divider.
        /// </summary>
        private decimal? _FinancialPlanningFee;
        /// <summary>
        /// Three-valued: null means no option chosen, which RuleValidateFPFPremiumOption reports as
        /// an error while the fee is above zero.
        /// </summary>
        private bool? _FPFPremiumOption;

		#endregion

		#region Properties

        public virtual bool Included
        {
            get
            {
                return _Included;
            }
            set
            {
                SetValue(ref _Included, value);
            }
        }

        public virtual RemunerationAgreementInfo RemunerationAgreementInfo
        {
            get
            {
                return _RemunerationAgreementInfo;
            }
            set
            {
                SetValue(ref _RemunerationAgreementInfo, value);
            }
        }

        public virtual decimal? Percentage
        {
            get
            {
                return _Percentage;
            }
            set
            {
                SetValue(ref _Percentage, value);
            }
        }

        public virtual decimal? CalculatedPercentage
        {
            get
            {
                return _CalculatedPercentage;
            }
            set
            {
                SetValue(ref _CalculatedPercentage, value);
            }
        }

        public virtual bool Standard
        {
            get
            {
                return _Standard;
            }
            set
            {
                SetValue(ref _Standard, value);
            }
        }

        /// <summary>
        /// Read-only; reads the Trail flag of the agreement info rather than any stored field.
        /// </summary>
        public virtual bool IsTrail
        {
            get 
            {
                return RemunerationAgreementInfo.Info.Trail;
            }
        }

        /// <summary>
        /// The empty initial value is always replaced, so the result is the code name.
        /// </summary>
        public override string ToString()
        {
            string desc = "";

            desc = RemunerationAgreementInfo.Info.Code.Name;

            return desc;
        }

        public virtual RemunerationCode Code
        {
            get
            {
                return RemunerationAgreementInfo.Info.Code;
            }
        }

        /// <summary>
        /// Also serves as the upper bound for FinancialPlanningFee in
        /// RuleValidateFinancialPlanningFee, not only for Percentage.
        /// </summary>
        public virtual decimal MaximumPercent
        {
            get
            {
                return RemunerationAgreementInfo.MaximumPercent;
            }
        }

        public virtual decimal? FinancialPlanningFee
        {
            get
            {
                return _FinancialPlanningFee;
            }
            set
            {
                SetValue(ref _FinancialPlanningFee, value);
            }
        }

        public virtual bool? FPFPremiumOption
        {
            get
            {
                return _FPFPremiumOption;
            }
            set
            {
                SetValue(ref _FPFPremiumOption, value);
            }
        }

        #endregion

        /// <summary>
        /// The copy is created by the target agreement's AddRemuneration from the same agreement
        /// info, then the editable values are copied across; Standard is not among the copied
        /// values, so the new instance keeps whatever AddRemuneration gave it.
        /// </summary>
        public virtual Remuneration CloneRemuneration(Agreement parentAgreement)
        {
            Remuneration rem = parentAgreement.AddRemuneration(this.RemunerationAgreementInfo);
            rem.Included = Included;
            rem.Percentage = Percentage;
            rem.CalculatedPercentage = CalculatedPercentage;
            rem.FinancialPlanningFee = FinancialPlanningFee;
            rem.FPFPremiumOption = FPFPremiumOption;
            

            return rem;
        }

        #region Rules

        /// <summary>
        /// Runs when Standard changes; with no parent agreement it does nothing at all.
        /// </summary>
        [Rule("Standard")]
        public virtual void RuleStandard(Remuneration sender, Rule e)
        {
            Agreement agree = GetParent<Agreement>();

            if (agree == null)
            {
                return;
            }

            // Raises a Percentage change on every remuneration of the agreement, this one
            // included, so anything tied to Percentage, such as StatePercentage which reads
            // Standard, is evaluated again.
            foreach (Remuneration cm in agree.Remunerations)
            {
                cm.OnPropertyChanged("Percentage");
            }

            // Only the true case assigns a value; clearing Standard leaves the current Percentage
            // as it is.
            if (Standard)
        	{
                Percentage = 100m;
            }
        }

        [Rule("Percentage")]
        public virtual void RuleValidRemuneration(Remuneration sender, Rule e)
        {
            // Example: with MinimumPercent 0 and MaximumPercent 50, a Percentage of 60 gives a
            // warning and is clamped to 50; a null Percentage fails both comparisons and passes
            // untouched.
            if ((Percentage < RemunerationAgreementInfo.MinimumPercent) ||(Percentage > RemunerationAgreementInfo.MaximumPercent))
            {
                e.Status = Status.Warning;
                string perType = "";
                string message = string.Empty;

                InvestmentProduct investmentProduct = this.GetParent<InvestmentProduct>();
                // A DisplayType name, when present, takes precedence over every code-based label
                // chosen below.
                if (RemunerationAgreementInfo.Info.DisplayType != null)
                {
                    perType = RemunerationAgreementInfo.Info.DisplayType.Name;
                }
                else 
                {
                     if(RemunerationAgreementInfo.Info.Code != null)
                     {
                         // For TELRIVIO products only the AsAndWhenRemuneration and
                         // AssetRemuneration code ids get a resource label; any other code id
                         // leaves message, and so perType, as an empty string.
                         if (investmentProduct != null && (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF))
                         {
                             if (RemunerationAgreementInfo.Info.Code.Id == "AsAndWhenRemuneration")
                             {
                                 message = Resources.rem_AAW_TELRIVIO;
                             }
                             if (RemunerationAgreementInfo.Info.Code.Id == "AssetRemuneration")
                             {
                                 message = Resources.rem_Ongoing_TELRIVIO;
                             }
                         }
                         else
                         {
                             message = RemunerationAgreementInfo.Info.Code.Heading;
                         }
                         perType = message;
                     }
                }

                // The label is inserted twice, once before the minimum and once before the
                // maximum, matching the five arguments passed to the format.
                e.Message = string.Format(Resources.rem_ValidPercent, RemunerationAgreementInfo.Info.Code.Heading,perType,RemunerationAgreementInfo.MinimumPercent, perType,RemunerationAgreementInfo.MaximumPercent);

                // Clamps to whichever bound was crossed, so after this rule Percentage lies within
                // the range; the warning status and message still remain on e.
                if (Percentage < RemunerationAgreementInfo.MinimumPercent)
                {
                    Percentage = RemunerationAgreementInfo.MinimumPercent;
                }
                else if (Percentage > RemunerationAgreementInfo.MaximumPercent)
                {
                    Percentage = RemunerationAgreementInfo.MaximumPercent;
                }
                
            }
        }

        /// <summary>
        /// Runs when Included changes, but acts only for the ELITE discount code.
        /// </summary>
        [Rule("Included")]
        public virtual void RuleDiscountVSAdditional(Remuneration sender, Rule e)
        {
            IEntityCollection<Remuneration> mss = GetParent<Agreement>().Remunerations;
            if (mss == null)
            {
                return;
            }

            if (RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount) //Elite
            {
                // Only the first remuneration with the ELITE additional code id is found and
                // changed.
                Remuneration addCom = mss.FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id == "TrailRemunerationFee_ELITE_Additional");
                if (addCom != null)
                {
                    // Keeps the two mutually exclusive: including the discount excludes the
                    // additional fee, and excluding the discount includes it.
                    addCom.Included = !this.Included;
                }
            }
        }

        [Rule("Percentage")]
        public virtual void RuleValidWithdrawal(Remuneration sender, Rule e)
        {
            // Only the upfront remuneration fee affects withdrawals, and only when the
            // remuneration sits under an investment product.
            if (RemunerationAgreementInfo.Info.Code == RemunerationCodes.UpfrontRemunerationFee)
            {
                InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();
                if (investmentProduct == null)
                {
                    return;
                }
                foreach (Withdrawals.Withdrawal withd in investmentProduct.Withdrawals)
                {
                    if (withd != null)
                    {
                        // Each non-null withdrawal has its Amount reassigned from its own
                        // CalcAmount, so amounts follow the new upfront percentage.
                        withd.Amount = withd.CalcAmount();
                    }
                }
            }
        }

        [Rule("Percentage")]
        public virtual void RuleStandardCalcComm(Remuneration sender, Rule e)
        {
            if ((RemunerationAgreementInfo.Info.Code == RemunerationCodes.AsAndWhenRemuneration || RemunerationAgreementInfo.Info.Code == RemunerationCodes.AssetRemuneration))
            {
                // Scales the entered percentage by the agreement's base: Percentage 50 with
                // CalculatedPercentageBase 3 gives (50 * 3) / 100 = 1.5; a null result becomes 0.
                this.CalculatedPercentage = ((this.Percentage * this.RemunerationAgreementInfo.CalculatedPercentageBase) / 100)  ?? 0;
                return;
            }
            // Every other code copies Percentage unchanged, so here a null stays null.
            this.CalculatedPercentage = this.Percentage;
        }



        // Total percent scaling should not exceed 100% - HI-240
        [Rule("Percentage")]
        public virtual void RuleTotalScaling(Remuneration sender, Rule e)
        {
           
            // Only the AsAndWhen and Asset remunerations take part, and only under an investment
            // product with one of the three TELRIVIO codes; every other case returns before any
            // change.
            if (RemunerationAgreementInfo.Info.Code == RemunerationCodes.AsAndWhenRemuneration ||
                RemunerationAgreementInfo.Info.Code == RemunerationCodes.AssetRemuneration)
            {

                InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();
                if (investmentProduct == null ||
                    (investmentProduct.Info.ProductCode != ProductCodes.SA_LISP_TELRIVIO &&
                     investmentProduct.Info.ProductCode != ProductCodes.SA_LIFE_TELRIVIO &&
                     investmentProduct.Info.ProductCode != ProductCodes.SA_LIFE_TELRIVIO_TRF))
                {
                    return;
                }
                IEntityCollection<Remuneration> mss = GetParent<Agreement>().Remunerations;
                if (mss == null)
                {
                    return;
                }

                string remType = string.Empty, scaleType = string.Empty;

                // Editing the AsAndWhen percentage lowers the Asset sibling: AsAndWhen 70 with
                // Asset 40 totals 110, so Asset is set to 100 - 70 = 30.
                if (RemunerationAgreementInfo.Info.Code == RemunerationCodes.AsAndWhenRemuneration)
                {
                    Remuneration ongoingSpan = mss.FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id == "AssetRemuneration");
                    if (ongoingSpan != null)
                    {
                        if (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                            investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                        {
                            remType = Resources.rem_AAW_TELRIVIO;
                            scaleType = Resources.rem_Ongoing_TELRIVIO;
                        }
                        else
                        {
                            remType = RemunerationAgreementInfo.Info.Code.Name;
                            scaleType = ongoingSpan.RemunerationAgreementInfo.Info.Code.Name;
                        }

                        // If either percentage is null the sum is null, the comparison is false
                        // and nothing is adjusted.
                        decimal? totalPercent = ongoingSpan.Percentage + Percentage;
                        if (totalPercent > 100   && Percentage != null)
                        {
                            e.Status = Status.Warning;
                            e.Message = string.Format(Resources.rem_MaxScaling, remType, scaleType);
                            ongoingSpan.Percentage = 100 - Percentage;  
                        }
                    }
                }
                // Editing the Asset percentage lowers this value instead: Asset 40 with AsAndWhen
                // 70 totals 110, so Asset becomes 100 - 70 = 30; in both directions the AsAndWhen
                // value is kept.
                if (RemunerationAgreementInfo.Info.Code == RemunerationCodes.AssetRemuneration)
                {
                    Remuneration aawSpan = mss.FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code.Id == "AsAndWhenRemuneration");
                    if (aawSpan != null)
                    {
                        if (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                            investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                        {
                            remType = Resources.rem_AAW_TELRIVIO;
                            scaleType = Resources.rem_Ongoing_TELRIVIO;
                        }
                        else
                        {
                            remType = RemunerationAgreementInfo.Info.Code.Name;
                            scaleType = aawSpan.RemunerationAgreementInfo.Info.Code.Name;
                        }

                        decimal? totalPercent = aawSpan.Percentage + Percentage;
                        if (totalPercent > 100  && Percentage != null )
                        {
                            e.Status = Status.Warning;
                                      

                            // The two labels are passed in the opposite order to the AsAndWhen
                            // branch above.
                            e.Message = string.Format(Resources.rem_MaxScaling, scaleType, remType);
                            this.Percentage = 100 - aawSpan.Percentage;
                        }
                    }
                }
            }
        }

        [Rule("FinancialPlanningFee")]
        public virtual void RuleValidateFinancialPlanningFee(Remuneration sender, Rule e)
        {
            // Starts as Valid so that any early return, or any non-TELRIVIO product, clears an
            // earlier error.
            e.Status = Status.Valid;

            InvestmentProduct investmentProduct = this.GetParent<InvestmentProduct>();

            if (investmentProduct == null)
            {
                return;
            }

            // Only recurring agreements are checked, because the limit below is derived from their
            // payment and frequency.
            RecurringAgreement rec = this.GetParent<Agreement>() as RecurringAgreement;

            if (rec == null)
            {
                return;
            }

            if (rec.Included)
            {

                if (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                    investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                {
                    decimal maxFinancialPlanningFee = RemunerationAgreementInfo.MaximumPercent;

                        // Example: Payment 1000 with a frequency divider of 3 gives 333.333…,
                        // times 100 is 33333.33, truncated to 33333, divided by 100 gives 333.33,
                        // then the lower of that and MaximumPercent is the limit; a null payment
                        // makes the limit 0.
                        maxFinancialPlanningFee = Math.Min(maxFinancialPlanningFee, Math.Truncate(((rec.Payment ?? 0) / rec.Frequency.Divider) * 100) / 100);

                        if (this.FinancialPlanningFee > maxFinancialPlanningFee)
                        {
                            e.Status = Status.Error;
                            // The inner format inserts the limit into the resource text; the outer
                            // format then fills in the code name twice.
                            e.Message = string.Format(string.Format(Resources.agree_TELRIVIO_MaxFinancialPlanningFee, maxFinancialPlanningFee), RemunerationAgreementInfo.Info.Code.Name,RemunerationAgreementInfo.Info.Code.Name);
                        }
                        else if (this.FinancialPlanningFee > rec.Payment && rec.Payment != null && rec != null)
                        {
                            e.Status = Status.Error;
                            e.Message = string.Format(Resources.fpfvsInvamt, RemunerationAgreementInfo.Info.Code.Name,RemunerationAgreementInfo.Info.Code.Name);
                        }

                        // A zero fee clears the premium option back to null here, while
                        // RuleValidateFPFPremiumOption sets it to false for the same fee.
                        if (this.FinancialPlanningFee == 0)
                        {
                            this.FPFPremiumOption = null;
                        }

                }

            }
        }

      
        /// <summary>
        /// Runs on changes to either the premium option or the fee, so the option is checked again
        /// whenever the fee changes.
        /// </summary>
        [Rule("FPFPremiumOption", "FinancialPlanningFee")]
        public virtual void RuleValidateFPFPremiumOption(Remuneration sender, Rule e)
        {
            e.Status = Status.Valid;
            InvestmentProduct investmentProduct = this.GetParent<InvestmentProduct>();

            if (investmentProduct == null)
            {
                return;
            }
            Agreement agreement = this.GetParent<Agreement>();
            if (agreement.Included)
            {
                if (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                    investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                {
                    // A fee above zero needs an explicit premium option; a null fee fails both
                    // comparisons and raises nothing.
                    if (this.FinancialPlanningFee > 0 && FPFPremiumOption == null)
                    {
                        e.Status = Status.Error;
                        e.Message = string.Format(Resources.fpfpayoptions, RemunerationAgreementInfo.Info.Code.Name,RemunerationAgreementInfo.Info.Code.Name);
                    }

                    if (this.FinancialPlanningFee == 0)
                    {
                        this.FPFPremiumOption = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on fee and percentage changes; e.PropertyName tells which one triggered it.
        /// </summary>
        [Rule("FinancialPlanningFee","Percentage")]
        public virtual void RuleCheckMaxedOut(Remuneration sender, Rule e)
        {
            InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();
            // Unlike the other TELRIVIO checks, only the two SA_LIFE codes are handled here, and
            // the product must also be included.
            if (investmentProduct == null || (investmentProduct.Info.ProductCode != ProductCodes.SA_LIFE_TELRIVIO && investmentProduct.Info.ProductCode != ProductCodes.SA_LIFE_TELRIVIO_TRF) || !investmentProduct.Included)
            {
                return;
            }

            if (e.PropertyName == "FinancialPlanningFee" || RemunerationAgreementInfo.Info.Code == RemunerationCodes.AsAndWhenRemuneration)
            {
                // Raises a MaxedOut change on the product for a fee change, or for a percentage
                // change on the AsAndWhen remuneration only.
                investmentProduct.OnPropertyChanged("MaxedOut");
            }
        }

        #endregion

        #region States

        [State("Standard")]
        public virtual void StateStandard(Remuneration sender, PropertyState e)
        {
            // Locked unless the code id is one of the four listed below; with no parent agreement
            // it also stays Locked.
            e.State = State.Locked;
            switch (RemunerationAgreementInfo.Info.Code.Id)
            {
                case "AsAndWhenRemuneration":
                case "AssetRemuneration":
                case "UpfrontCommission":
                case "AssetCommission":
                    Agreements.Agreement agree = GetParent<Agreement>();
                    if (agree == null)
                    {
                        return;
                    }
                    if (agree.Included)
                    {
                        e.State = State.Enabled;
                    }
                    else
                    {
                        e.State = State.Disabled;
                    }
                    break;
                default:
                    return;
            }
        }
        [State("CalculatedPercentage")]
        public virtual void StateCalculatedPercentage(Remuneration sender, PropertyState e)
        {
            // Never editable: the four scaling codes show it as Disabled, and every other code
            // leaves it Locked.
            e.State = State.Locked;
            switch (RemunerationAgreementInfo.Info.Code.Id)
            {
                case "AsAndWhenRemuneration":
                case "AssetRemuneration":
                case "UpfrontCommission":
                case "AssetCommission":
                    
                    e.State = State.Disabled;
                    break;
                default:
                    return;
            }
        }
        [State("Percentage")]
        public virtual void StatePercentage(Remuneration sender, PropertyState e)
        {
            // Locked is the fallback for a missing agreement, for unlisted code ids and for
            // DistributionFee when no special case applies.
            e.State = State.Locked;
            Agreement agree = GetParent<Agreement>();
            if (agree == null)
            {
                return;
            }
            switch (RemunerationAgreementInfo.Info.Code.Id)
            {
                case "TrailRemunerationFee_STANDARD":
                case "TrailRemunerationFee_ALL_IN_Additional":
                case "TrailRemunerationFee_ELITE_Additional":
                case "TrailRemunerationFee_ELITE_Discount":
                    if (agree.Included)
                    {
                        e.State = State.Enabled;
                        return;
                    }
                    else
                    {
                        e.State = State.Disabled;
                        return;
                    }
                case "UpfrontRemunerationFee":
                    State upfState = State.Enabled;
                    // An annuity product with source of money Dir135 disables the upfront fee even
                    // when the agreement is included.
                    AnnuityProduct ap = GetParent<Product>() as AnnuityProduct;
                    if (ap != null)
                    {
                        if (ap.SourceOfMoney == SourceOfMonies.Dir135)
                        {
                            upfState = State.Disabled;
                        }
                    }

                    if (agree.Included)
                    {
                        e.State = upfState;
                        return;
                    }
                    else
                    {
                        e.State = State.Disabled;
                        return;
                    }
                case "AsAndWhenRemuneration":
                case "AssetRemuneration":
                case "UpfrontCommission":
                case "AssetCommission":
                    // Standard overrides inclusion, matching RuleStandard, which fixes the value
                    // at 100 while Standard is true.
                    if (agree.Included && !Standard)
                    {
                        e.State = State.Enabled;
                        return;
                    }
                    else
                    {
                        e.State = State.Disabled;
                        return;
                    }
                case "TrailRemuneration_FCash":
                    Product prod = GetParent<Product>();
                    // Depends on whether any agreement of the product is included, not only this
                    // remuneration's own agreement.
                    bool anyInc = prod.Agreements.Any(agr => agr.Included);
                    e.State = anyInc ? State.Enabled : State.Disabled;
                    return;
                case "DistributionFee":
                    WorkItem wItem = this.GetParent<WorkItem>();
                    if (wItem == null)
                    {
                        return;
                    }

                    // Only channel ids 1, 5 and 9 disable the value; any other channel, or no work
                    // item, leaves it Locked.
                    switch (wItem.PrimaryIntermediary.SalesOffice.Channel.Id)
                    {
                        case 1:
                        case 5:
                        case 9:
                            e.State = State.Disabled;
                            return;

                        default:
                            return;
                    }
 
                default:
                    return;
            }
        }
        [State("Included")]
        public virtual void StateIncluded(Remuneration sender, PropertyState e)
        {
            // Locked unless every condition for the ELITE discount below is met; with no work item
            // e.State is left as passed in.
            State remState = State.Locked;

            WorkItem wItem = GetParent<WorkItem>();
            if (wItem == null)
            {
                return;
            }
            Channel channel = wItem.PrimaryIntermediary.SalesOffice.Channel;

            Territory territory=wItem.PrimaryIntermediary.SalesOffice.Territory;

            if(territory==Territories.SouthAfrica)
            {
                // Only the ELITE discount code in the BD or PWM channel within
                // Territories.SouthAfrica can be enabled.
                if ((channel == Channels.BD || channel == Channels.PWM) && RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount) //Elite
                {
                    remState = State.Enabled;
                }
            }

            // An enabled value is downgraded to Disabled when the parent agreement is not
            // included; without an agreement it stays Enabled.
            if (remState == State.Enabled)
            {
                Agreement agree = GetParent<Agreement>();
                if (agree != null)
                {
                    if (!agree.Included)
                    {
                        remState = State.Disabled;
                    }
                }
            }

            e.State = remState; 
        }

        [State("FinancialPlanningFee")]
        public virtual void StateFinancialPlanningFee(Remuneration sender, PropertyState e)
        {
            // Enabled for every non-TELRIVIO product; a missing product or agreement returns
            // before e.State is assigned.
            State indState = State.Enabled;

            InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();
            Agreement agreement = GetParent<Agreement>();

            if (investmentProduct == null || agreement == null)
            {
                return;
            }

            if (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                    investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                // For TELRIVIO products both the product and the agreement must be included for
                // the fee to be editable.
                if (!(investmentProduct.Included && agreement.Included))
                {
                    indState = State.Disabled;
                }
            }

            e.State = indState;
        }

        [State("FPFPremiumOption")]
        public virtual void StateFPFPremiumOption(Remuneration sender, PropertyState e)
        {
            State fpfpayState = State.Enabled;

            InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();
            Agreement agreement = GetParent<Agreement>();

            if (investmentProduct == null || agreement == null)
            {
                return;
            }

            // Disabled unless the product and agreement are both included and the product has one
            // of the three TELRIVIO codes.
            if (investmentProduct.Included && agreement.Included)
            {
                if (investmentProduct.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                    investmentProduct.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                {
                    switch (agreement.Info.Type)
                    {
                        // For recurring agreements, the option is disabled when any remuneration
                        // coded as FinancialPlanningFee has a fee of exactly 0; a null fee does
                        // not count as 0 and leaves it enabled.
                        case AgreementType.Recurring:
                            foreach (Remuneration rem in agreement.Remunerations)
                            {
                                if(rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.FinancialPlanningFee)
                                {
                                    if(rem.FinancialPlanningFee ==0)
                                    {
                                        fpfpayState = State.Disabled;
                                    }
                                }
                            } break;
                        // Single agreements, and any other agreement type, leave the option
                        // Enabled.
                        case AgreementType.Single:
                            break;                          
                    }


                 }
                 else
                 {
                     fpfpayState = State.Disabled;
                 }
                   
            }
            else
            {
                fpfpayState = State.Disabled;
            }

            e.State = fpfpayState;
        }


        #endregion
    }
}
