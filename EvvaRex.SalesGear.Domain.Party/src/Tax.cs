using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Party.Properties;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// The party's tax structure
    /// </summary>
    [Serializable]
    [AllowParent]
    public class Tax : EntityCore
    {
        /// <summary>
        /// The marginal rate starts at MaximumTaxRate, so a new Tax assumes the top rate until it
        /// is set.
        /// </summary>
        public Tax()
            : base()
        {
        }

        #region Static
        /// <summary>
        /// Represents the maximum tax rate of 45%
        /// </summary>
        public const decimal MaximumTaxRate = 45.0M;
        #endregion

        

        #region States
        /// <summary>
        /// The string key must match the property name as spelled, "MarignalTaxRate". Correcting
        /// the spelling on only one side unbinds this state and its rule.
        /// </summary>
        [State("MarignalTaxRate")]
        public virtual void StateMarginalTaxRate(Tax sender, PropertyState e)
        {
            // Valid is the default for persons, trusts and parties with no parent. Only a
            // non-trust Institution turns the field off.
            e.State = State.Valid;

            // The marginal tax rate only relates to a trust. All other types must be disabled
            Institution institution = this.GetParent<PartyCore>() as Institution;
            if (institution != null &&
                institution.InstitutionType != InstitutionTypes.TrustIndividual)
            {
                e.State = State.None;
            }
        }

        [State("TaxDirectiveNumber")]
        public virtual void StateTaxDirectiveNumber(Tax sender, PropertyState e)
        {
            // With no UI context the state is left as the caller gave it.
            if (UIContext == null) return;

            // Disabled by default. The field is only offered when the context territory is South
            // Africa.
            e.State = State.None;

            Territory ctx = UIContext.GetContext<Territory>();
            if (ctx == null) return;

            e.State = (ctx == Territories.SouthAfrica) ? State.Valid : State.None;
        }

        #endregion

        #region Private Vars
        private string _incomeTaxNumber;
        /// <summary>
        /// Default is the 45% ceiling, not zero.
        /// </summary>
        private decimal _marginalTaxRate = MaximumTaxRate;
        private decimal? _taxDeduction;
        private TaxOffice _taxOffice;
        private bool _provisionalTaxPayer;
        private string _vatRegistrationNumber;
        private int? _taxYearEnd;
        private string _taxDirectiveNumber;

        #endregion


        public virtual IUIContext UIContext { protected get; set; }

        /// <summary>
        /// Copies the owning party's UI context so the territory-based states and rules can run. It
        /// assumes a PartyCore parent exists once this fires, and dereferences it without a check.
        /// </summary>
        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();
            PartyCore party = this.GetParent<PartyCore>();
            UIContext = party.UIContext;
        }

        /// <summary>
        /// Gets the income tax reference number. Full Stop
        /// </summary>
        /// <value>The income tax number.</value>
        public virtual string IncomeTaxNumber
        {
            get { return _incomeTaxNumber; }
            set { SetValue(ref _incomeTaxNumber, value); }
        }

        /// <summary>
        /// Gets/sets the marginal tax rate
        /// </summary>
        /// <value>The marginal tax rate.</value>
        [CultureDisplayName("MarignalTaxRate")]
        public virtual decimal MarignalTaxRate
        {
            get { return _marginalTaxRate; }
            set { SetValue(ref _marginalTaxRate, value); }
        }

        /// <summary>
        /// Gets/sets the tax deduction
        /// </summary>
        /// <value>The tax deduction.</value>
        public virtual decimal? TaxDeduction
        {
            get { return _taxDeduction; }
            set { SetValue(ref _taxDeduction, value); }
        }

        /// <summary>
        /// Gets/sets the organisation who levies tax
        /// </summary>
        /// <value>The tax office.</value>
        public virtual TaxOffice TaxOffice
        {
            get { return _taxOffice; }
            set { SetValue(ref _taxOffice, value); }
        }

        /// <summary>
        /// Gets/sets a value indicating whether this instance is provisional payer.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is provisional payer; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ProvisionalTaxPayer
        {
            get { return _provisionalTaxPayer; }
            set { SetValue(ref _provisionalTaxPayer, value); }
        }

        /// <summary>
        /// Gets/sets the VAT registration number.
        /// </summary>
        /// <value>The VAT registration number.</value>
        public virtual string VATRegistrationNumber
        {
            get { return _vatRegistrationNumber; }
            set { SetValue(ref _vatRegistrationNumber, value); }
        }

        /// <summary>
        /// Gets or sets the tax year end.
        /// </summary>
        /// <value>The tax year end.</value>
        public virtual int? TaxYearEnd
        {
            get { return _taxYearEnd; }
            set { SetValue(ref _taxYearEnd, value); }
        }

        /// <summary>
        /// Returns the <see cref="IParty.Name"/>
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            PartyCore parent = this.GetParent<PartyCore>();
            if (parent != null) return parent.ToString();

            return base.ToString();
        }

        /// <summary>
        /// Gets/sets the tax rate directive number
        /// </summary>
        /// <value>The tax directive number.</value>
        [CultureDisplayName("TaxDirectiveNumber")]
        public virtual string TaxDirectiveNumber {
            get { return _taxDirectiveNumber; }
            set { SetValue(ref _taxDirectiveNumber, value); }
        }

        #region Rules
        /// <summary>
        /// Rules the marginal tax rate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EvvaRex.SalesGear.Core.Rule"/> instance containing the event data.</param>
        [Rule("MarignalTaxRate")]
        public virtual void RuleMarginalTaxRate(Tax sender, Rule e)
        {
            //-- Raise error, and set value, if not between zero and MaximumMarginalTaxRate
            if (MarignalTaxRate < 0.00M)
            {
                // Out-of-range values are clamped as well as denied. For example, -5 becomes 0 and
                // 60 becomes 45, and the same message is shown in both cases.
                MarignalTaxRate = 0.00M;
                e.Status = Status.Denied;
                e.Message = String.Format(Resources.ErrMarginalTaxRate, 0.00M, MaximumTaxRate);
            }
            if (MarignalTaxRate > MaximumTaxRate)
            {
                MarignalTaxRate = MaximumTaxRate;
                e.Status = Status.Denied;
                e.Message = String.Format(Resources.ErrMarginalTaxRate, 0.00M, MaximumTaxRate);
            }
        }

        /// <summary>
        /// Determines that taxDeduction cannot be less than zero
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EvvaRex.SalesGear.Core.Rule"/> instance containing the event data.</param>
        [Rule("TaxDeduction")]
        public virtual void RuleLessThanZeroNotAllowed(Tax sender, Rule e)
        {
            // A null deduction is left alone, because a lifted comparison with null is false.
            // Negatives are silently reset to 0 and no error is raised.
            if (TaxDeduction < 0M && TaxDeduction.HasValue) TaxDeduction = 0M;
        }

        /// <summary>
        /// Rule to check that the tax directive number is not longer than 15 characters.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EvvaRex.SalesGear.Core.Rule"/> instance containing the event data.</param>
        [Rule("TaxDirectiveNumber")]
        public virtual void RuleTaxDirectiveNumber(Tax sender, Rule e)
        {
            // Valid unless the territory is South Africa and the trimmed number is longer than 15
            // characters. An empty or null number passes.
            e.Status = Status.Valid;
            if (UIContext == null) return;

            Territory ctx = UIContext.GetContext<Territory>();
            if (ctx == null) return;

            if (ctx == Territories.SouthAfrica)
            {
                if (!string.IsNullOrEmpty(TaxDirectiveNumber) && TaxDirectiveNumber.Trim().Length > 15)
                {
                    e.Status = Status.Invalid;
                    e.Message = Resources.RuleTaxDirectiveNumber;
                }
            }
        }
        


        /// <summary>
        /// Rule to calculate whether Income Tax Number is valid.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EvvaRex.SalesGear.Core.Rule"/> instance containing the event data.</param>
        [Rule("IncomeTaxNumber")]
        public virtual void RuleIncomeTaxNumber(Tax sender, Rule e)
        {
            // Only checked for South Africa. An empty number is treated as valid, and so is a
            // missing UI context or territory.
            e.Status = Status.Valid;
            if (UIContext == null) return;

            Territory ctx = UIContext.GetContext<Territory>();
            if (ctx == null) return;

            if (ctx == Territories.SouthAfrica)
            {
                bool isValid = false;

                if (!string.IsNullOrEmpty(IncomeTaxNumber))
                {
                    // Check length
                    if (IncomeTaxNumber.Trim().Length != 10)
                    {
                        e.Status = Status.Invalid;
                        e.Message = Resources.RuleIncomeTaxNumberDigits;
                        return;
                    }

                    // Check starts with
                    Institution institution = this.GetParent<PartyCore>() as Institution;
                    if (institution != null)
                    {
                        // Institutions must start with "9", while persons must start with 0–3.
                        if (!IncomeTaxNumber.StartsWith("9"))
                        {
                            e.Status = Status.Invalid;
                            e.Message = Resources.IncomeTaxNumberInstitutionStart;
                            return;
                        }

                        isValid = IncomeTaxNumberValid(IncomeTaxNumber);
                    }

                    Person person = this.GetParent<PartyCore>() as Person;
                    if (person != null)
                    {
                        if (
                            !IncomeTaxNumber.StartsWith("0") &&
                            !IncomeTaxNumber.StartsWith("1") &&
                            !IncomeTaxNumber.StartsWith("2") &&
                            !IncomeTaxNumber.StartsWith("3"))
                        {
                            e.Status = Status.Invalid;
                            e.Message = Resources.IncomeTaxNumberPersonStart;
                            return;
                        }

                        isValid = IncomeTaxNumberValid(IncomeTaxNumber);
                    }

                    // isValid is only set for an Institution or a Person parent. Any other parent,
                    // or no parent, is reported as invalid here.
                    if (!isValid)
                    {
                        e.Status = Status.Invalid;
                        e.Message = Resources.IncomeTaxNumberInvalid;
                    }
                }
            }
        }

        /// <summary>
        /// Check-digit test over the first nine characters, with the tenth as the check digit. The
        /// caller must ensure the length is at least 10, or index 9 throws.
        /// </summary>
        public bool IncomeTaxNumberValid(string IncomeTaxNumber) {
            int sumE = 0, n = 0, v1 = 0, v2 = 0, checkDigit = 0;

            // The loop stops before the tenth character so the check digit is not summed.
            for (int i = 1; i < 10; i++)
            {
                int V1 = (int)Char.GetNumericValue(IncomeTaxNumber[(i - 1)]);

                // Characters at even indexes (0, 2, 4, 6, 8) are doubled, and a two-digit result
                // is reduced to the sum of its digits. Characters at odd indexes are added as they
                // are. Example: for "012345678x" the sum is 0+1+4+3+8+5+3+7+7 = 38.
                if ((i % 2) == 0)
                {
                    sumE += V1;
                }
                else
                {
                    n = V1 * 2;
                    if (n > 9)
                    {
                        string strN = n.ToString();
                        v1 = (int)Char.GetNumericValue(strN[0]);
                        v2 = (int)Char.GetNumericValue(strN[1]);
                        n = v1 + v2;
                        sumE += n;
                    }
                    else
                    {
                        sumE += n;
                    }
                }
            }

            string strSum = sumE.ToString();
            // A sum ending in 0 needs check digit 0. Otherwise the check digit is 10 minus the
            // last digit, so 38 gives 2 and "0123456782" passes.
            if (!strSum.EndsWith("0"))
            {
                checkDigit = 10 - (sumE % 10);
            }
                

            if (checkDigit == (int)Char.GetNumericValue(IncomeTaxNumber[9]))
                return true;
            else
                return false;
        }
        #endregion
    }
}
