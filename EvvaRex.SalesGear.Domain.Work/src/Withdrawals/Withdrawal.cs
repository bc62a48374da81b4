/*
 * Holds one withdrawal setting under an investment product in a contract: whether it is included,
 * its start date, frequency, amount, percentage, mode, allocation type and CMA flag, with limits
 * and defaults read from Info. Every property setter goes through SetValue, and the methods tagged
 * with Rule and State attributes are keyed by property name, so they govern validation, derived
 * values and field display for those properties. The Calc methods share one split: for a
 * non-voluntary parent product they ask CalcWrapper for yearly amounts or percentages, and
 * otherwise they fall back to stored values or Info. The change rules keep Amount and Percentage
 * in step, and the validation rules clamp values into their limits.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals
{
    /// <summary>
    /// Abstract base for withdrawals, identified by a Guid; the protected constructor means only
    /// derived types such as GuaranteedWithdrawal are created.
    /// </summary>
    [AllowParent]
    public abstract class Withdrawal : Entity<Guid>
    {
        #region Members

        /// <summary>
        /// A new withdrawal starts out excluded until Defaults or a caller sets Included.
        /// </summary>
        private bool _Included = false;
        /// <summary>
        /// Null until set; the comparisons in RuleValidWithdrawalDate are false for a null date, so
        /// a missing date is neither clamped nor flagged.
        /// </summary>
        private DateTime? _StartDate;
        private Frequency _WithdrawalFrequency;
        /// <summary>
        /// Nullable; CalcPercent treats a null amount as 0 when it asks CalcWrapper for a
        /// percentage.
        /// </summary>
        private decimal? _Amount;
        /// <summary>
        /// Nullable; CalcAmount treats a null percentage as 0.
        /// </summary>
        private decimal? _Percentage;
        private Mode _Mode;
        private AllocationType _AllocationType;
        private bool _UseCMA = false;

        #endregion Members

        #region Properties

        /// <summary>
        /// Included decides whether the amount, percentage and frequency fields are editable, and
        /// whether the date and amount rules raise a message after clamping.
        /// </summary>
        public virtual bool Included
        {
            get { return _Included; }
            set { SetValue(ref _Included, value); }
        }

        public virtual DateTime? StartDate
        {
            get { return _StartDate; }
            set { SetValue(ref _StartDate, value); }
        }

        /// <summary>
        /// The frequency's Id, Name_Singular, Divider and Multiplier feed the mode rule,
        /// AllocationTypeText, CalcMinAmount and CalcMaxAmount.
        /// </summary>
        public virtual Frequency WithdrawalFrequency
        {
            get { return _WithdrawalFrequency; }
            set { SetValue(ref _WithdrawalFrequency, value); }
        }

        public virtual decimal? Amount
        {
            get { return _Amount; }
            set
            {
                SetValue(ref _Amount, value);
            }
        }

        public virtual decimal? Percentage
        {
            get { return _Percentage; }
            set
            {
                SetValue(ref _Percentage, value);
            }
        }

        public virtual Mode Mode
        {
            get { return _Mode; }
            set { SetValue(ref _Mode, value); }
        }

        public virtual AllocationType AllocationType
        {
            get { return _AllocationType; }
            set { SetValue(ref _AllocationType, value); }
        }

        public virtual bool UseCMA
        {
            get { return _UseCMA; }
            set { SetValue(ref _UseCMA, value); }
        }

        /// <summary>
        /// Supplies the limits, decimals and defaults. Only ToString checks it for null; Defaults,
        /// the Calc methods and the rules read it directly, so it must be set before they run.
        /// </summary>
        public virtual WithdrawalInfo Info { get; set; }

        #endregion Properties

        /// <summary>
        /// The AllocationType name doubles as a format string for AmountPerFrequency, with the
        /// singular name of the current frequency put into its first placeholder; every other type
        /// returns the name unchanged. The validation messages use this text.
        /// </summary>
        public virtual string AllocationTypeText()
        {
            switch (AllocationType.Id)
            {
                case "AmountPerFrequency": return string.Format(AllocationType.Name, WithdrawalFrequency.Name_Singular);
                default: return AllocationType.Name;
            }
        }

        /// <summary>
        /// Works out the yearly amount implied by Percentage. With no parent product, or a
        /// voluntary one, the stored Amount comes back unchanged. Otherwise CalcWrapper gets the
        /// primary intermediary of the contract's work item, the contract, the product, the
        /// product's first Withdrawal agreement (null if it has none), the percentage and
        /// Info.AmountDecimals.
        /// </summary>
        public virtual decimal? CalcAmount()
        {
            decimal percentage = this.Percentage ?? 0;
            var parentProduct = this.GetParent<InvestmentProduct>();

            if(parentProduct == null || parentProduct.SourceOfMoney == SourceOfMonies.Voluntary) {
                return this.Amount;
            }

            // The contract is looked up only on the non-voluntary path, and the work item is then
            // found as a parent of that contract.
            var parentContract = this.GetParent<Contract>();
            Agreements.Agreement parentAgreement = parentProduct.Agreements.FirstOrDefault(pmt => pmt.Info.Type == AgreementType.Withdrawal);


            decimal parentAmount = CalcWrapper.CalcYearlyWithdrawalAmount(
                                        parentContract.GetParent<Work.WorkItems.WorkItem>().PrimaryIntermediary,
                                        parentContract, parentProduct, 
                                        parentAgreement,
                                        percentage,
                                        this.Info.AmountDecimals);

            return parentAmount;
        }

        /// <summary>
        /// Calcultae the minimum amount of annualized amount allowed in Rands
        /// </summary>
        public virtual decimal? CalcMinAmount()
        {
            // Info.MinPerc is the starting point. It matters only on the non-voluntary path,
            // because the voluntary path uses a monthly minimum.
            decimal percentage = this.Info.MinPerc;
            //Access the product and contract
            var parentContract = this.GetParent<Contract>();
            var parentProduct = this.GetParent<InvestmentProduct>();

            // The safe income replaces Info.MinPerc when one is found; otherwise Info.MinPerc
            // stays the minimum percentage.
            decimal safeIncome = CalculateSafeIncome();
            if (safeIncome > 0)
                percentage = safeIncome;
            // Non-voluntary products turn the minimum percentage into a yearly amount through
            // CalcWrapper, in the same way as CalcAmount.
            if(parentProduct != null && parentProduct.SourceOfMoney != SourceOfMonies.Voluntary)
            {
                Agreements.Agreement parentAgreement = parentProduct.Agreements.FirstOrDefault(pmt=>pmt.Info.Type == AgreementType.Withdrawal);

                decimal parentAmount = CalcWrapper.CalcYearlyWithdrawalAmount(parentContract.GetParent<Work.WorkItems.WorkItem>().PrimaryIntermediary, parentContract, parentProduct, parentAgreement, percentage, this.Info.AmountDecimals);
                return parentAmount;
            }

            // Voluntary products, or no product at all: Info.MinMonthlyAmount times the
            // frequency's Divider. For example, 500 with a Divider of 3 gives 1500.
            decimal? minAmount = this.Info.MinMonthlyAmount;
                        
            if (minAmount.HasValue)
                return minAmount.Value * WithdrawalFrequency.Divider;

            // With no monthly minimum configured the floor is 0.
            return 0;

        }

        /// <summary>
        /// Gives the safe-income percentage for a product coded SA_LISP_ISP01_ANNUITY inside a
        /// contract, and 0 for anything else. Age and gender come from the contract's CP role when
        /// its party is a Person; otherwise age 0 and a null gender go to SafetyIncomeCodeHelper.
        /// CalcMinAmount uses a positive result in place of Info.MinPerc.
        /// </summary>
        public virtual decimal CalculateSafeIncome()
        {
            var parentContract = this.GetParent<Contract>();
            var parentProduct = this.GetParent<InvestmentProduct>();

            int age = 0;
            decimal derSafeIncome = 0;
            Gender gender = null;

            //DER
            if (parentProduct != null && parentProduct.Info.ProductCode == Reference.Shared.ProductCodes.SA_LISP_ISP01_ANNUITY && parentContract != null)
            {
                // Age is taken at the DateOfEntry of the first agreement of the contract's first
                // product, or now when that is null. The contract must therefore hold a product
                // with at least one agreement.
                var startDate = parentContract.Products[0].Agreements[0].DateOfEntry ?? DateTime.Now;
                var Ins1 = parentContract.Roles.FirstOrDefault(rle => rle.Info.Type == RoleType.CP);
                if (Ins1 != null)
                {
                    var ins1p = Ins1.Party;
                    var per1 = ins1p as Person;
                    if (per1 != null)
                    {
                        age = per1.AgeLastBirthday(startDate);
                        gender = per1.Gender;
                    }

                    // The loop has no break, so each GuaranteedWithdrawal overwrites the result
                    // and the last one in the list wins.
                    foreach (Withdrawal singleWithdrawal in parentProduct.Withdrawals)
                    {
                        if (singleWithdrawal is GuaranteedWithdrawal)
                        {
                            var guaranteedWithdrawal = singleWithdrawal as GuaranteedWithdrawal;
                            decimal? esc = guaranteedWithdrawal.EscalationRate.HasValue ? (decimal?)guaranteedWithdrawal.EscalationRate : null;

                            var option = guaranteedWithdrawal.GuarType;
                            var helper = new SafetyIncomeCodeHelper();
                            var tempIncome=helper.GetSafeIncome( age, gender, option, esc);

                            // A null from the helper counts as 0, which CalcMinAmount treats as
                            // "no safe income".
                            derSafeIncome = tempIncome.HasValue ? tempIncome.Value : 0;
                        }
                    }
                }

            }
            

            return derSafeIncome;

        }

        /// <summary>
        /// Calcultae the maximum amount of annualized amount allowed in Rands
        /// </summary>
        public virtual decimal? CalcMaxAmount()
        {
            decimal percentage = this.Info.MaxPerc;


            //Access the product and contract
            int age = 0;
            Gender gender = null;

            var parentContract = this.GetParent<Contract>();
            var parentProduct = this.GetParent<InvestmentProduct>();

            //DER
            if (parentProduct != null && parentProduct.Info.ProductCode == Reference.Shared.ProductCodes.SA_LISP_ISP01_ANNUITY && parentContract != null)
            {
                var startDate = parentContract.Products[0].Agreements[0].DateOfEntry ?? DateTime.Now;
                var Ins1 = parentContract.Roles.FirstOrDefault(rle => rle.Info.Type == RoleType.CP);
                if (Ins1 != null)
                {
                    var ins1p = Ins1.Party;
                    var per1 = ins1p as Person;
                    if (per1 != null)
                    {
                        age = per1.AgeLastBirthday(startDate);
                        gender = per1.Gender;
                    }

                    foreach (Withdrawal singleWithdrawal in parentProduct.Withdrawals)
                    {
                        if (singleWithdrawal is GuaranteedWithdrawal)
                        {
                            var guaranteedWithdrawal = singleWithdrawal as GuaranteedWithdrawal;
                            decimal? esc = guaranteedWithdrawal.EscalationRate.HasValue ? (decimal?)guaranteedWithdrawal.EscalationRate : null;

                            var option = guaranteedWithdrawal.GuarType;
                            var helper = new SafetyIncomeCodeHelper();
                            var tempIncome=helper.GetDrawdownThreshold( age, gender, option, esc);
                            // A null threshold becomes 0. The break stops at the first guaranteed
                            // withdrawal, unlike CalculateSafeIncome and RuleValidPercent, where
                            // the last one wins.
                            percentage = tempIncome.HasValue ? tempIncome.Value : 0;

                            break;
                        }
                    }
                }

            }

            //Used to limit the maximum withdrawal amounts
            Agreements.Agreement parentAgreement;
            //Standard withdrawals
            if (parentProduct != null && parentProduct.SourceOfMoney != SourceOfMonies.Voluntary)
            {
                // Same call shape as CalcMinAmount, but with the maximum percentage worked out
                // above.
                parentAgreement = parentProduct.Agreements.FirstOrDefault(pmt => pmt.Info.Type == AgreementType.Withdrawal);

                decimal yearlyAmount = CalcWrapper.CalcYearlyWithdrawalAmount(
                                            parentContract.GetParent<Work.WorkItems.WorkItem>().PrimaryIntermediary,
                                            parentContract,
                                            parentProduct,
                                            parentAgreement,
                                            percentage,
                                            this.Info.AmountDecimals);
                
                return yearlyAmount;
            }

            //No source of money withdrawals
            parentAgreement = parentProduct == null ? null : parentProduct.Agreements.FirstOrDefault(pmt => pmt.Info.Type == AgreementType.Payment);
            if(parentAgreement != null)
                return (parentAgreement.Payment/ WithdrawalFrequency.Multiplier);

                return EntityCore.MaxValueAllowed;
        }

        /// <summary>
        /// The inverse of CalcAmount. For a non-voluntary product it asks CalcWrapper for the
        /// percentage that Amount (null as 0) represents on a yearly basis, using
        /// Info.PercentageDecimals. Otherwise the stored Percentage comes back unchanged.
        /// </summary>
        public virtual decimal? CalcPercent()
        {
            InvestmentProduct prod = this.GetParent<InvestmentProduct>();
            if (prod != null && prod.SourceOfMoney != SourceOfMonies.Voluntary)
            {
                var parentContract = this.GetParent<Contract>();
                Agreements.Agreement parentAgreement = prod.Agreements.FirstOrDefault(pmt => pmt.Info.Type == AgreementType.Withdrawal);


                decimal parentPercentage = CalcWrapper.CalcWithdrawalPerc(
                                            parentContract.GetParent<Work.WorkItems.WorkItem>().PrimaryIntermediary,
                                            parentContract,
                                            prod,
                                            parentAgreement,
                                            this.Amount ?? 0,
                                            Frequencies.Yearly,
                                            this.Info.PercentageDecimals);

                return parentPercentage;
            }

            return this.Percentage;
        }

        /// <summary>
        /// Shows the domain name from Info when Info is set, and the base entity text otherwise.
        /// </summary>
        public override string ToString()
        {
            if (this.Info != null)
                return Info.DomainName.ToString();

            return base.ToString();
        }

        /// <summary>
        /// Fills in every field from Info. Frequency and allocation type are assigned before
        /// Amount, because CalcMinAmount reads WithdrawalFrequency.Divider on the voluntary path.
        /// The amount therefore starts at the computed minimum and the percentage at Info.MinPerc.
        /// </summary>
        public virtual void Defaults()
        {
            this.Included = this.Info.DefaultIncluded;
            // The date rule is passed the same Info it is called on.
            this.StartDate = this.Info.GetDefaultWithdrawalDate(this.Info);
            this.Mode = this.Info.DefaultMode;
            this.WithdrawalFrequency = this.Info.DefaultFrequency;
            this.AllocationType = this.Info.DefaultAllocationType;
            this.UseCMA = this.Info.DefaultCMA;
            this.Percentage = this.Info.MinPerc;
            this.Amount = CalcMinAmount();
        }

        #region Rules

        /// <summary>
        /// Checks StartDate only for voluntary products; all others stay Valid. The window comes
        /// from Info, based on the DateOfEntry of the product's first Payment agreement, so a
        /// voluntary product must have one.
        /// </summary>
        [Rule("StartDate")]
        public virtual void RuleValidWithdrawalDate(Withdrawal sender, Rule e)
        {
            e.Status = Status.Valid;
            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd == null)
                return;

            //Check if a Discretionary Withdrawal with a single Payment
            if (parentProd.SourceOfMoney == SourceOfMonies.Voluntary)
            {
                var parentAgreement = parentProd.Agreements.FirstOrDefault(single => single.Info.Type == AgreementType.Payment);
                DateTime? minDate = this.Info.GetMinWithdrawalDate(this.Info, parentAgreement.DateOfEntry);
                DateTime? maxDate = this.Info.GetMaxWithdrawalDate(this.Info, parentAgreement.DateOfEntry);


                // An excluded withdrawal gets no message but its date is still pulled into the
                // allowed window. The date brought back runs this rule again and clears its
                // status, so the message is set after it.
                if ((StartDate < minDate) || (StartDate > maxDate))
                {
                    // A date before the window moves to minDate and any date after it moves to
                    // maxDate. For example, a window from the 1st to the 31st turns the 40th into
                    // the 31st.
                    StartDate = StartDate < minDate ? minDate : maxDate;
                    if (Included)
                    {
                        e.Message = string.Format(Properties.Resources.withdrawal_ValidDateOfFirstPayment, minDate, maxDate);
                        e.Status = Status.Critical;
                    }
                }
            }
        }
        
        /// <summary>
        /// Derives Mode from the frequency and leaves the rule status untouched: an Id of 1 gives
        /// Arrear and any other Id gives Advance. StateMode never makes Mode editable, so this rule
        /// is the only place shown here that changes it.
        /// </summary>
        [Rule("WithdrawalFrequency")]
        public virtual void RuleValidFrequencyMode(Withdrawal sender, Rule e)
        {
            if (WithdrawalFrequency.Id == 1)
            {
                //Set the mode to Arrear
                Mode = Modes.Arrear;
            }
            else
            {
                //Set the mode to Advance
                Mode = Modes.Advance;
            }
        }

        /// <summary>
        /// Only a yearly frequency with CMA switched on raises a warning. Every other combination
        /// resets the status to Undefined rather than Valid.
        /// </summary>
        [Rule("UseCMA", "WithdrawalFrequency")]
        public virtual void RuleValidCMAWithdrawalFrequency(Withdrawal sender, Rule e)
        {
            if (UseCMA && WithdrawalFrequency == Frequencies.Yearly)
            {
                e.Status = Status.Warning;
                e.Message = Properties.Resources.withdrawal_CMAFrequencyYearly;
            }
            else
            {
                e.Status = Status.Undefined;
            }
        }

        /// <summary>
        /// Checks Amount only for the AmountPerFrequency and AnnualIncomeAmount types, and only
        /// when the parent product has a Payment or Withdrawal agreement. The limits come from
        /// CalcMinAmount and CalcMaxAmount, which follow the voluntary or non-voluntary split.
        /// </summary>
        [Rule("Amount", "AllocationType", "WithdrawalFrequency")]
        public virtual void RuleValidAmount(Withdrawal sender, Rule e)
        {
            e.Status = Status.Valid;
            //Only bother to check for withdrawals that require a monetary amount
            if (AllocationType == AllocationTypes.AmountPerFrequency || AllocationType == AllocationTypes.AnnualIncomeAmount)
            {
                // This looks for any Product parent, while CalcMinAmount and CalcMaxAmount look
                // for an InvestmentProduct.
                var parentProduct = this.GetParent<Products.Product>();
                if (parentProduct == null)
                    return;

                var parentAgreement = parentProduct.Agreements.FirstOrDefault(pmt => pmt.Info.Type == AgreementType.Payment || pmt.Info.Type == AgreementType.Withdrawal);
                if (parentAgreement != null)
                {
                    decimal? minAmount = CalcMinAmount();
                    decimal? maxAmount = CalcMaxAmount();

                    // Comparisons with a null Amount or null limit are false in C#, so a missing
                    // amount raises no message and is not clamped. The amount brought back runs
                    // this rule again and clears its status, so the message is set after it.
                    if (Amount < minAmount || Amount > maxAmount)
                    {
                        // For example, with limits of 1000 and 5000 an amount of 6000 becomes 5000
                        // and 800 becomes 1000. The message then quotes both limits, each with the
                        // allocation text.
                        Amount = Amount < minAmount ? minAmount : maxAmount;
                        if (Included)
                        {
                            e.Status = Status.Critical;
                            e.Message = string.Format(Properties.Resources.withdrawal_ValidAmount, AllocationTypeText(), minAmount, AllocationTypeText(), maxAmount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps Percentage between Info.MinPerc and an upper bound. The upper bound is
        /// Info.MaxPerc, except for the annuity product code when a guaranteed withdrawal has a
        /// positive SafeIncomeRate; then it is the drawdown threshold. Unlike the amount rule, it
        /// applies to every allocation type and raises its message even when Included is false.
        /// With no parent product it stays Valid.
        /// </summary>
        [Rule("Percentage")]
        public virtual void RuleValidPercent(Withdrawal sender, Rule e)
        {
            e.Status = Status.Valid;
            decimal percentage;

            percentage = this.Info.MaxPerc;
            int age = 0;
            Gender gender = null;

            var parentProduct = this.GetParent<InvestmentProduct>();

            if (parentProduct==null)
            {
                return;
            }

            //DER
            if (parentProduct.Info.ProductCode == Reference.Shared.ProductCodes.SA_LISP_ISP01_ANNUITY)
            {
                bool guaranteedWithdrawalRateGreater=false;
                // The contract is found through the product rather than through this withdrawal.
                var parentContract1 = parentProduct.GetParent<Contract>();
                if(parentContract1!=null)
                {
                    var parentProduct1=this.GetParent<InvestmentProduct>();
                    if(parentProduct1!=null )
                    {
                        // Takes the first withdrawal whose Info.Type is Guaranteed. The cast gives
                        // null if there is none or if it is not a GuaranteedWithdrawal.
                        var singleWithdrawal=parentProduct1.Withdrawals.FirstOrDefault(with=>with.Info.Type ==WithdrawalType.Guaranteed) as GuaranteedWithdrawal;
                        if(singleWithdrawal!=null)
                        {
                            var guarenteedRate = singleWithdrawal.SafeIncomeRate;
                            // A null or zero SafeIncomeRate leaves the bound at Info.MaxPerc.
                            guaranteedWithdrawalRateGreater = guarenteedRate > 0.00m && guarenteedRate.HasValue;
                        }

                    }
                    if(guaranteedWithdrawalRateGreater)
                    {


                    // The age basis is the same as in CalculateSafeIncome: the first agreement of
                    // the first product, or now.
                    var startDate = parentContract1.Products[0].Agreements[0].DateOfEntry ?? DateTime.Now;
                    var Ins1 = parentContract1.Roles.FirstOrDefault(rle => rle.Info.Type == RoleType.CP);
                    if (Ins1 != null)
                    {
                        var ins1p = Ins1.Party;
                        var per1 = ins1p as Person;
                        if (per1 != null)
                        {
                            age = per1.AgeLastBirthday(startDate);
                            gender = per1.Gender;
                        }

                        // No break here, so the threshold of the last GuaranteedWithdrawal wins. A
                        // null threshold becomes 0, which pushes any positive percentage above the
                        // bound.
                        foreach (Withdrawal singleWithdrawal in parentProduct.Withdrawals)
                        {
                            if (singleWithdrawal is GuaranteedWithdrawal)
                            {
                                var guaranteedWithdrawal = singleWithdrawal as GuaranteedWithdrawal;
                                decimal? esc = guaranteedWithdrawal.EscalationRate.HasValue ? (decimal?)guaranteedWithdrawal.EscalationRate : null;

                                var option = guaranteedWithdrawal.GuarType;
                                var helper = new SafetyIncomeCodeHelper();
                                var tempIncome=helper.GetDrawdownThreshold( age, gender, option, esc);
                                percentage = tempIncome.HasValue ? tempIncome.Value : 0;
                            }
                        }
                    }
                    }
                }
            }
            
                // For example, with MinPerc 2.5 and a bound of 17.5, a percentage of 20 becomes
                // 17.5 and 1 becomes 2.5. Both cases are marked Critical.
                if (this.Percentage < this.Info.MinPerc || this.Percentage > percentage)
                {
                    // The lower bound is tested first, so if the threshold falls below Info.MinPerc
                    // the percentage is set to MinPerc and the check then fails again on the upper
                    // bound. The percentage brought back runs this rule again and clears its
                    // status, so the message is set after it.
                    this.Percentage = this.Percentage < this.Info.MinPerc ? this.Info.MinPerc : percentage;
                    e.Status = Status.Critical;
                    e.Message = string.Format(Properties.Resources.withdrawal_ValidPercent, AllocationTypeText(), this.Info.MinPerc, AllocationTypeText(), percentage);
                }
            
        }

        #endregion Rules

        #region Change Rules

        /// <summary>
        /// For AnnualIncomePercent, Amount follows Percentage through CalcAmount. RuleAmountChange
        /// acts only for AnnualIncomeAmount, so the new Amount does not feed back into Percentage.
        /// </summary>
        [Rule("Percentage")]
        public virtual void RulePercentChange(Withdrawal sender, Rule e)
        {
            if (AllocationType == AllocationTypes.AnnualIncomePercent)
            {
                decimal? evalAmount = CalcAmount();
                // Assigning only on a real difference avoids a needless set and the rules that set
                // would start.
                if (evalAmount != Amount)
                {
                    Amount = evalAmount;
                }
            }
        }

        /// <summary>
        /// The mirror of RulePercentChange: for AnnualIncomeAmount, Percentage follows Amount
        /// through CalcPercent. On voluntary or parentless products CalcPercent returns Percentage
        /// itself, so nothing changes.
        /// </summary>
        [Rule("Amount")]
        public virtual void RuleAmountChange(Withdrawal sender, Rule e)
        {
            if (AllocationType == AllocationTypes.AnnualIncomeAmount)
            {
                decimal? evalPercent = CalcPercent();
                if (evalPercent != Percentage)
                {
                    Percentage = evalPercent;
                }
            }
        }

        #endregion Change Rules

        #region State Rules

        /// <summary>
        /// Makes all five listed fields editable while Included is true and read-only otherwise.
        /// Amount and Percentage also have their own state rules below.
        /// </summary>
        [State("WithdrawalFrequency", "Amount", "Percentage", "AllocationType", "UseCMA")]
        public virtual void StateIncluded(Withdrawal sender, PropertyState e)
        {
            e.State = (Included) ? State.Editable : State.ReadOnly;
        }

        /// <summary>
        /// The Included checkbox appears only under a voluntary product; it is hidden everywhere
        /// else, including when there is no parent product.
        /// </summary>
        [State("Included")]
        public virtual void StateIncludedCheck(Withdrawal sender, PropertyState e)
        {
            e.State = State.Hidden;

            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd != null && parentProd.SourceOfMoney == SourceOfMonies.Voluntary)
            {
                e.State = State.Editable;
            }
        }

       
        /// <summary>
        /// Amount is editable for AmountPerFrequency or AnnualIncomeAmount when included, and
        /// read-only when not. For other types it is read-only, or hidden on voluntary products.
        /// </summary>
        [State("Amount")]
        public virtual void StateAllocationTypeAmount(Withdrawal sender, PropertyState e)
        {
            bool isRelevant = AllocationType == AllocationTypes.AmountPerFrequency || AllocationType == AllocationTypes.AnnualIncomeAmount;
            State disState = State.ReadOnly;

            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd != null && parentProd.SourceOfMoney == SourceOfMonies.Voluntary)
            {
                disState = State.Hidden;
            }

            if (Included)
            {

                e.State = (isRelevant) ? State.Editable : disState;
            }
            else
            {
                e.State = (isRelevant) ? State.ReadOnly : disState;
            }
        }

        /// <summary>
        /// Same layout as the Amount state, but the relevant types are PercentageOfFund and
        /// AnnualIncomePercent.
        /// </summary>
        [State("Percentage")]
        public virtual void StateAllocationTypePercentage(Withdrawal sender, PropertyState e)
        {
            bool isRelevant = AllocationType == AllocationTypes.PercentageOfFund || AllocationType == AllocationTypes.AnnualIncomePercent;
            State disState = State.ReadOnly;

            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd != null && parentProd.SourceOfMoney == SourceOfMonies.Voluntary)
            {
                disState = State.Hidden;
            }

            if (Included)
            {
                e.State = (isRelevant) ? State.Editable : disState;
            }
            else
            {
                e.State = (isRelevant) ? State.ReadOnly : disState;
            }
        }

        /// <summary>
        /// Mode is shown read-only for non-voluntary products and hidden otherwise; it is never
        /// editable here.
        /// </summary>
        [State("Mode")]
        public virtual void StateMode(Withdrawal sender, PropertyState e)
        {
            e.State = State.Hidden;

            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd != null && parentProd.SourceOfMoney != SourceOfMonies.Voluntary)
            {
                e.State = State.ReadOnly;
            }
        }

        /// <summary>
        /// CMA can be chosen only on non-voluntary products that are not the annuity product code;
        /// everywhere else it is hidden.
        /// </summary>
        [State("UseCMA")]
        public virtual void StateUseCMA(Withdrawal sender, PropertyState e)
        {
            e.State = State.Hidden;

            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd != null && parentProd.SourceOfMoney != SourceOfMonies.Voluntary && parentProd.Info.ProductCode != Reference.Shared.ProductCodes.SA_LISP_ISP01_ANNUITY)
            {
                e.State = State.Editable;
            }
        }

        /// <summary>
        /// StartDate appears only for voluntary products, the same case that
        /// RuleValidWithdrawalDate checks. It is editable only while Included is true.
        /// </summary>
        [State("StartDate")]
        public virtual void StateStartDate(Withdrawal sender, PropertyState e)
        {
            e.State = State.Hidden;

            var parentProd = this.GetParent<InvestmentProduct>();
            if (parentProd != null && parentProd.SourceOfMoney == SourceOfMonies.Voluntary)
            {
                e.State = (Included) ? State.Editable : State.ReadOnly;
            }
        }

        #endregion State Rules

        protected Withdrawal()
        {
        }
    }
}
