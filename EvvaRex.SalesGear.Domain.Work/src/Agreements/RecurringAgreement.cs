/*
 * Models a recurring (regular) payment agreement that sits under a Product and extends the base
 * Agreement with frequency, premium-increase, illustrative-term, education-inflation and
 * stop-order settings. The State methods decide, per property, whether an input is Normal,
 * Disabled, Compulsory or NotRelevant, mostly from Included and flags on RecurringAgreementInfo.
 * The Rule methods react to the property names in their attributes: they clamp or rewrite values
 * and fill the Rule's Status and Message. Several rules read sibling agreements, the parent
 * Product or Contract, and push change notifications back to them. Properties store their values
 * through SetValue on private backing fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;

namespace EvvaRex.SalesGear.Domain.Work.Agreements
{
    [AllowParent(typeof(Product))]
    public class RecurringAgreement : Agreement, EvvaRex.SalesGear.Calculators.Interfaces.IRecurringAgreement
    {
        #region fields
        /// <summary>
        /// Backing fields for the properties below; each is written only through SetValue in the
        /// matching setter.
        /// </summary>
        private PremiumIncrease _PremiumIncrease;
        private decimal? _PremiumIncreaseRate;
        private int? _IllustrativeTerm;
        private DateTime? _PremiumIncreaseDate;
        private bool _PremiumIncreaseOnAnniversary;
        private Frequency _Frequency;
        private StopOrderInfo _stopOrderCompany;
        private bool _EducationInflation;
        #endregion

        #region state methods
        /// <summary>
        /// StateChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("IllustrativeTerm")]
        public virtual void StateIllustrativeTerm(RecurringAgreement sender, PropertyState e)
        {
            // When Info marks the term as not relevant, that wins over Included, so the field is
            // hidden even on an included agreement.
            if (Info.StateIllustrativeTerm == State.NotRelevant)
            {
                e.State = State.NotRelevant;
                return;
            }

            e.State = Included ? State.Normal : State.Disable;
        }

        /// <summary>
        /// StateChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("Frequency")]
        public virtual void StateFrequency(RecurringAgreement sender, PropertyState e)
        {
            e.State = Included ? State.Normal : State.Disable;
        }

        /// <summary>
        /// StateChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("PremiumIncrease")]
        public virtual void StatePremiumIncrease(RecurringAgreement sender, PropertyState e)
        {
            // For an included agreement the state comes straight from Info.StateCPI rather than
            // being fixed at Normal.
            e.State = Included ? Info.StateCPI : State.Disable;
        }

        /// <summary>
        /// StatePremiumIncrease Rate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("PremiumIncreaseRate", "EducationInflation")]
        public virtual void StatePremiumIncreaseRate(RecurringAgreement sender, PropertyState e)
        {
            // One handler serves two properties, so it branches on e.PropertyName;
            // EducationInflation is shown only when Info allows it, then enabled or disabled by
            // Included.
            if (e.PropertyName == "EducationInflation")
            {
                if (Info.EducationInflationApplicable)
                {
                    if (Included)
                    {
                        e.State = State.Normal;
                    }
                    else
                    {
                        e.State = State.Disable;
                    }
                }
                else
                {
                    e.State = State.NotRelevant;
                }
            }

            if (e.PropertyName == "PremiumIncreaseRate")
            {
                // The rate can only be typed when the increase type is neither CPI nor
                // EduInflation, because RulePremiumIncreaseCPI sets the rate itself for those two
                // types.
                if (Included && PremiumIncrease != PremiumIncreases.CPI && PremiumIncrease != PremiumIncreases.EduInflation)
                {
                    e.State = State.Normal;
                    return;
                }
                
                e.State = State.Disable;
                return;
            }
        }

        /// <summary>
        /// StatePremiumIncrease Date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("PremiumIncreaseDate")]
        public virtual void StatePremiumIncreaseDate(RecurringAgreement sender, PropertyState e)
        {
            // The date input is used only when Info does not work by month; when it does,
            // StatePremiumIncreaseMonth handles the month input instead.
            if (!Info.PremiumIncreaseWithMonth)
            {
                var prd = GetParent<Products.Product>();

                // For these two product codes the date is always disabled, because
                // RulePremiumIncreaseDateAddOneYear fixes it at one year after entry.
                if (prd.Info.ProductCode.Id == "SA_LIFE_TELRIVIO" || prd.Info.ProductCode.Id == "SA_LIFE_TELRIVIO_TRF")
                {
                    e.State = State.Disable;
                    return;
                }

                e.State = Included ? State.Normal : State.Disable;
                return;
            }

            e.State = State.NotRelevant;
        }

        /// <summary>
        /// PremiumIncrease month state change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("PremiumIncreaseOnAnniversary")]
        public virtual void StatePremiumIncreaseOnAnniversary(RecurringAgreement sender, PropertyState e)
        {
            if (Info.PremiumIncreaseWithOnAnniversary)
            {
                // Anniversary increases make sense only with a positive rate; a null rate fails
                // the lifted comparison and also disables the field.
                if (Included && PremiumIncreaseRate > 0)
                {
                    e.State = State.Normal;
                    return;
                }

                e.State = State.Disable;
                return;
            }

            e.State = State.NotRelevant;
        }

        /// <summary>
        /// PremiumIncrease month state change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("PremiumIncreaseMonth")]
        public virtual void StatePremiumIncreaseMonth(RecurringAgreement sender, PropertyState e)
        {
            if (Info.PremiumIncreaseWithMonth)
            {
                // The month is editable when included and either anniversary mode is not offered
                // at all, or it is offered but switched off while the rate is above zero.
                if (Included && ((this.PremiumIncreaseOnAnniversary == false && Info.PremiumIncreaseWithOnAnniversary && PremiumIncreaseRate > 0) || Info.PremiumIncreaseWithOnAnniversary == false))
                {
                    e.State = State.Normal;
                    return;
                }

                e.State = State.Disable;
                return;
            }

            e.State = State.NotRelevant;
        }

        /// <summary>
        /// StateChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [State("StopOrderCompany")]
        public virtual void StateStopOrderCompany(RecurringAgreement sender, PropertyState e)
        {
            // The employer field applies only to stop-order payments; otherwise it is hidden, and
            // RuleStopOrderCompany clears its value.
            if (PaymentMethod != Agreements.Info.PaymentMethodTypes.StopOrder)
            {
                e.State = State.NotRelevant;
                return;
            }

            if (Included)
            {
                e.State = State.Compulsory;
                // The caption is swapped for the employer text while the field is compulsory.
                e.DisplayName = Resources.agree_Employer;
                return;
            }

            e.State = State.Disable;
        }

        #endregion

        #region rule methods

        /// <summary>
        /// RuleChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Extra("Frequency", "Included")]
        public override void RuleValidMinMaxPayment(Agreement sender, Rule e)
        {
            // Without a parent Product and its Contract there is nothing to check against, so the
            // rule returns without calling the base rule.
            Products.Product product = GetParent<Products.Product>();

            if (product == null)
            {
                return;
            }

            Contract contract = product.GetParent<Contract>();

            if (contract == null)
            {
                return;
            }

            bool sap = false;

            // FirstOrDefault picks the first sibling of each type on the product; any of them may
            // be null.
            Agreement savingsAccount = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.SavingsAccount);
            Agreement lifeCover = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.LifeCover);
            Agreement investRider = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.InvestmentRider);

            if (savingsAccount != null)
            {
                // The savings-account flag passed to GetMinPayment is true only when that sibling
                // exists and is included.
                sap = savingsAccount.Included;
            }

            // The existing-fund argument is true only when an existing contract number is selected
            // and its fund value is above zero.
            decimal minPayment = Info.GetMinPayment(Info, contract.ExistingContractNumberSelected ? contract.ExistingFundValue > 0 : false, Frequency, sap);

            // Special case for Tax Free - May become invalid depending on the 
            // date and amount of tax free contributions already made.
            if (product.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO)
            {
                // Only the first contract product with the SA_LIFE_TELRIVIO code is used, and only
                // when it is an InvestmentProduct; otherwise the cast gives null and the special
                // case is skipped.
                var telrivio = contract.Products.FirstOrDefault(prd => prd.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO) as InvestmentProduct;

                if (telrivio != null && telrivio.Included && DateOfEntry != null && telrivio.IsTaxFreeMaxed(DateOfEntry.Value, true))
                {
                    // When that product's tax-free limit is reached at this entry date, the
                    // minimum becomes 100 times Frequency.Divider, replacing the value from
                    // GetMinPayment.
                    minPayment = 100 * Frequency.Divider;
                }
            }

            if (investRider != null && investRider.Included && product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                // If the investment rider were included and this was a transfer then the minimum payment would be 
                // R500.00 per month and a once off amount of R5000 would be paid directly to the investment rider
                if (!savingsAccount.Included && !lifeCover.Included)
                { 
                    minPayment = 500;
                    // Besides lowering this agreement's minimum, this sets the investment rider's
                    // own Payment to the fixed once-off amount.
                    investRider.Payment = 5000;
                }

            }

            // A null Payment counts as zero, so an empty amount is always raised to the minimum.
            if ((Payment ?? 0) < minPayment)
            {
                // The message appears only when the agreement is included, but the payment is
                // raised to the minimum either way.
                if (Included)
                {
                    e.Status = Status.Information;
                    e.Message = string.Format(Resources.agree_ValidMinRecurringPayment, Info.PaymentText, minPayment, Frequency.Name_Singular);
                }

                Payment = minPayment;
            }

            if (savingsAccount != null && savingsAccount.Included == true && Included == false)
            {
                // When this agreement is excluded but the savings account is included, a Payment
                // change is raised on the savings account so its own rules run again.
                savingsAccount.OnPropertyChanged("Payment");
            }

            // For TaxFree, Telrivio or Trad - Update financial planning fee 
            if (product.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                    product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                // Only the first remuneration whose info code is FinancialPlanningFee is
                // refreshed; if none exists nothing happens.
                var financePlanningFee = Remunerations.FirstOrDefault(r => r.RemunerationAgreementInfo.Info.Code.Id == "FinancialPlanningFee");

                if (financePlanningFee != null)
                {
                    financePlanningFee.OnPropertyChanged("FinancialPlanningFee");
                }
            }

            // The base min/max check runs last, on the payment as corrected above.
            base.RuleValidMinMaxPayment(sender, e);
        }

        /// <summary>
        /// Rule
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("DateOfEntry", "PremiumIncreaseOnAnniversary")]
        public virtual void RulePremiumIncreaseDateAndAnniversary(RecurringAgreement sender, Rule e)
        {
            // Set the premium increase date start on the anniversary
            if (DateOfEntry != null && Info.PremiumIncreaseWithMonth && PremiumIncreaseOnAnniversary)
            {
                // With month-based increases and anniversary mode on, the increase date is forced
                // to exactly one year after entry.
                PremiumIncreaseDate = DateOfEntry.Value.AddYears(1);
            }
        }
        
        /// <summary>
        /// Rule
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("DateOfEntry")]
        public virtual void RulePremiumIncreaseDateAddOneYear(RecurringAgreement sender, Rule e)
        {
            // GetParent<InvestmentProduct> returns null for other product types, which leaves the
            // date unchanged.
            var prd = GetParent<InvestmentProduct>();

            if (prd != null)
            {
                if (prd.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO ||
                    prd.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || 
                    prd.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                {
                    // For these three product codes the increase date always follows the entry
                    // date by one year, whatever the user entered.
                    PremiumIncreaseDate = DateOfEntry.Value.AddYears(1);
                }
            }
        }

        /// <summary>
        /// Rule Check PremiumIncreaseRate within bounds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("PremiumIncreaseRate")]
        public virtual void RuleMinMaxPremiumIncreaseRate(RecurringAgreement sender, Rule e)
        {
            // A null rate fails both lifted comparisons, so it passes unchanged; only a rate
            // outside [Min, Max] is corrected.
            if (PremiumIncreaseRate < Info.MinPremiumIncreaseRate || PremiumIncreaseRate > Info.MaxPremiumIncreaseRate)
            {
                e.Status = Status.Information;
                e.Message = string.Format(Resources.agree_ValidPremiumIncreaseRate, Info.PremiumIncreaseRateText, Info.MinPremiumIncreaseRate, Info.PremiumIncreaseRateText, Info.MaxPremiumIncreaseRate);
                // Out-of-range values snap to the nearer bound; with Min 0 and Max 20, a rate of
                // 25 becomes 20 and -1 becomes 0. A null bound is read as 0.
                PremiumIncreaseRate = PremiumIncreaseRate < (Info.MinPremiumIncreaseRate ?? 0) ? Info.MinPremiumIncreaseRate ?? 0 : Info.MaxPremiumIncreaseRate ?? 0;
            }
        }

        /// <summary>
        /// Switching the agreement on is refused for a voluntary investment product that already
        /// has an included investment-funded income withdrawal; Included is turned back to false
        /// with an information message.
        /// </summary>
        [Rule("Included")]
        public virtual void RuleNoWithdrawals(RecurringAgreement sender, Rule e)
        {
            if (Included)
            {
                // No withdrawals from voluntary premiums
                var product = GetParent<InvestmentProduct>();
                if (product != null && product.SourceOfMoney == Domain.Work.Products.Info.SourceOfMonies.Voluntary)
                {
                    var wdrl =
                        product.Withdrawals.FirstOrDefault(
                            w => w.Info.Type == WithdrawalType.InvestmentFundedIncome);

                    if (wdrl != null && wdrl.Included)
                    { 
                        e.Status = Status.Information;
                        e.Message = string.Format(
                            Resources.agree_NoWithdrawalsAllowed, Info.PaymentName,
                            wdrl.Info.DomainName);

                        Included = false;
                    }
                }
            }
        }

        /// <summary>
        /// PremiumIncreaseRate Changed, set PremiumIncrease to CPI or Inflation Type
        /// based on product territeroy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("PremiumIncrease", "EducationInflation")]
        public virtual void RulePremiumIncreaseCPI(RecurringAgreement sender, Rule e)
        {
            // prd is read before the switch because both rate branches depend on the product
            // territory.
            var prd = GetParent<Products.Product>();

            // Ticking EducationInflation selects the EduInflation type; clearing it falls back to
            // Other, except that an existing CPI choice is kept.
            if (e.PropertyName == "EducationInflation")
            {
                if (EducationInflation)
                {
                    PremiumIncrease = PremiumIncreases.EduInflation;
                }
                else
                {
                    if (!EducationInflation && PremiumIncrease != PremiumIncreases.CPI)
                    {
                        PremiumIncrease = PremiumIncreases.Other;
                    }
                }
            }

            // Only CPI and EduInflation set a rate; any other type keeps the rate the user
            // entered.
            switch (PremiumIncrease.Id)
            {
                case "CPI":
                    // CPI gives 4.00 whichever territory applies.
                    if (prd.Info.Territory == Territories.SouthAfrica)
                    {
                        PremiumIncreaseRate = 4.00M;
                    }
                    else
                    {
                        PremiumIncreaseRate = 4.00M;
                    }

                    // CPI can't be Edu inflation
                    EducationInflation = false;

                    break;
                case "EduInflation":
                    // EduInflation gives 6.00 for South Africa and 8.00 for every other territory.
                    if (prd.Info.Territory == Territories.SouthAfrica)
                    {
                        PremiumIncreaseRate = 6.00M;
                    }
                    else
                    {
                        PremiumIncreaseRate = 8.00M;
                    }
                    break;
            }
        }

        /// <summary>
        /// PremiumIncreaseRate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("PremiumIncreaseRate")]
        public virtual void RuleNoOnAnniversaryIfRateZero(RecurringAgreement sender, Rule e)
        {
            // A zero rate turns anniversary increases off, in line with
            // StatePremiumIncreaseOnAnniversary, which disables that field unless the rate is
            // positive.
            if (Included && PremiumIncreaseRate == 0)
            {
                PremiumIncreaseOnAnniversary = false;
            }
        }

        /// <summary>
        /// Rule for Illustrative Talms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("IllustrativeTerm")]
        public virtual void RuleIllustrativeTerm(RecurringAgreement sender, Rule e)
        {
            // An empty term starts at the minimum before the range check.
            if (IllustrativeTerm == null)
            {
                IllustrativeTerm = Info.MinIllustrativeTerm;
            }

            var maximum = GetMaximumIllustrativeTerm();

            // With no maximum, the upper bound falls back to the minimum, so only that one value
            // would be accepted.
            var maxValue = maximum ?? (int)Info.MinIllustrativeTerm;

            if (IllustrativeTerm < Info.MinIllustrativeTerm || IllustrativeTerm > maxValue)
            {
                e.Status = Status.Information;
                e.Message = string.Format(Resources.agree_ValidIllustrativeTerm, Info.MinIllustrativeTerm, maxValue);
                // Out-of-range terms snap to the nearer bound and produce an information message
                // naming the valid range.
                IllustrativeTerm = IllustrativeTerm < Info.MinIllustrativeTerm ? Info.MinIllustrativeTerm : maxValue;
            }
        }

        /// <summary>
        /// Rule for Premium Increase Date
        /// - And their date is still valid (Skip 'no-entry' months)
        /// - And the date is within two years from now
        /// - And The date is a month after the date of entry
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("PremiumIncreaseDate", "DateOfEntry", "Frequency")]
        public virtual void RuleMinMaxPremiumIncreaseDate(RecurringAgreement sender, Rule e)
        {
            // This rule covers date-based increases only; month-based increases are handled by
            // PremiumIncreaseMonth and RulePremiumIncreaseDateAndAnniversary.
            if (Info.PremiumIncreaseWithMonth)
            {
                return;
            }

            if (DateOfEntry == null)
            {
                return;
            }

            DateTime minimumDateOfEntry = CalcMinDateOfEntry();

            var maxDateOfEntry = CalcMaxDateOfEntry();

            // If the entry date itself is outside the range from CalcMinDateOfEntry to
            // CalcMaxDateOfEntry, the increase date is left alone, since another rule covers the
            // entry date.
            if (DateOfEntry < minimumDateOfEntry || DateOfEntry > maxDateOfEntry)
            {
                return;
            }

            // An empty increase date starts one year after entry before it is checked.
            if (PremiumIncreaseDate == null)
            {
                PremiumIncreaseDate = DateOfEntry.Value.AddYears(1);
            }

            bool changed = false;
            bool dt = false;

            DateTime? upDate = null;
            // changeDate is the earliest allowed increase date, one payment period after entry: 3
            // months for quarterly, 6 for bi-annual, 12 for annual, and 1 month for any other
            // frequency id.
            DateTime changeDate = DateOfEntry ?? DateTimeService.CurrentDate;

            switch (Frequency.Id)
            {
                case 2: // Quarterly
                    changeDate = DateOfEntry.Value.AddMonths(3);
                    break;
                case 3: // BiAnnual
                    changeDate = DateOfEntry.Value.AddMonths(6);
                    break;
                case 4: // Annual
                    changeDate = DateOfEntry.Value.AddYears(1);
                    break;
                default:
                    changeDate = DateOfEntry.Value.AddMonths(1);
                    break;
            }

            // The latest allowed increase date is two years after entry.
            DateTime maximumDate = DateOfEntry.Value.AddYears(2);

            // The increase day is aligned to the entry day, capped at the length of the target
            // month. Example: entry on the 15th, increase on the 20th of a 30-day month gives day
            // 15 and dt true. Entry on the 31st, increase on the 30th of a 30-day month gives day
            // 30 and dt false, so the date stays as it is.
            if (PremiumIncreaseDate.Value.Day != DateOfEntry.Value.Day)
            {
                int days = DateTime.DaysInMonth(PremiumIncreaseDate.Value.Year, PremiumIncreaseDate.Value.Month);
                int pday = Math.Min(days, DateOfEntry.Value.Day);

                if (pday == DateOfEntry.Value.Day || PremiumIncreaseDate.Value.Day < days)
                {
                    dt = true;
                }

                upDate = new DateTime(PremiumIncreaseDate.Value.Year, PremiumIncreaseDate.Value.Month, pday);
            }
            else
            {
                upDate = PremiumIncreaseDate;
            }

            // Exclude payment skip months
            if (Frequency != Frequencies.Monthly)
            {
                // ar collects the months in which a payment falls. Quarterly entry in month 11
                // gives {11, 2, 5, 8}; bi-annual gives {11, 5}; annual, and any other non-monthly
                // id, keeps only the entry month.
                List<int> ar = new List<int>();

                int m = DateOfEntry.Value.Month;

                ar.Add(m);

                switch (Frequency.Id)
                {
                    case 2: // Quarterly
                        for (int i = 1; i <= 12; i++)
                        {
                            m = m + 1 == 13 ? 1 : m + 1;
                            if (i == 3 || i == 6 || i == 9)
                            {
                                if (!ar.Contains(m))
                                {
                                    ar.Add(m);
                                }
                            }
                        }
                        break;
                    case 3: // BiAnnual
                        for (int i = 1; i <= 6; i++)
                        {
                            m = m + 1 == 13 ? 1 : m + 1;
                            if (i == 6)
                            {
                                if (!ar.Contains(m))
                                {
                                    ar.Add(m);
                                }
                            }
                        }
                        break;
                }

                int mm = upDate.Value.Month;

                // If the aligned date falls in a month with no payment, it steps back one month at
                // a time until it reaches a payment month; for example, month 7 with quarterly
                // months {11, 2, 5, 8} moves back to month 5.
                if (!ar.Contains(mm))
                {
                    changed = true;

                    while (!ar.Contains(mm))
                    {
                        upDate = upDate.Value.AddMonths(-1);
                        mm = upDate.Value.Month;
                    }
                }
            }

            // These bounds are tested against the stored PremiumIncreaseDate, not the adjusted
            // upDate; a date before changeDate or after maximumDate replaces upDate with that
            // bound.
            if (PremiumIncreaseDate < changeDate)
            {
                changed = true;
                upDate = changeDate;
            }
            else if (PremiumIncreaseDate > maximumDate)
            {
                changed = true;
                upDate = maximumDate;
            }

            // Any step-back or bound correction stores the new date and shows the allowed range
            // for the frequency.
            if (changed)
            {
                PremiumIncreaseDate = upDate;
                e.Status = Status.Information;
                e.Message = string.Format(Resources.agree_ValidPremiumIncreaseDate,
                    Frequency.Name_Singular, changeDate, maximumDate);
                return;
            }

            // A change caused only by day alignment is stored without a message.
            if (dt) // Don't prompt for this, just change it 
            {
                PremiumIncreaseDate = upDate;          
            }
        }

        /// <summary>
        /// Rule for Check 1st of month for Stop Order
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("DateOfEntry", "PaymentMethod")]
        public virtual void RuleStopOrderDateOfEntry1st(RecurringAgreement sender, Rule e)
        {
            // Status is reset first, so a warning from an earlier run clears once the date or
            // payment method becomes valid.
            e.Status = Status.NoInformation;

            if (Info.PremiumIncreaseWithMonth)
            {
                return;
            }

            if (DateOfEntry == null)
            {
                return;
            }

            DateTime minimumDateOfEntry = CalcMinDateOfEntry();
            Products.Product product = GetParent<Products.Product>();

            // For this transfer product with an included investment rider, the rider's entry date
            // becomes the lower bound instead of the calculated one.
            if (product != null && product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                var parentAgreement = product.Agreements
                    .FirstOrDefault(agreement => agreement.Info.Type == AgreementType.InvestmentRider);

                if (parentAgreement != null && parentAgreement.Included)
                {
                    var parentAgreementDateOfEntry = parentAgreement.DateOfEntry;
                    minimumDateOfEntry = (DateTime) parentAgreementDateOfEntry;
                }
            }

            var maxDateOfEntry = CalcMaxDateOfEntry();

            // Entry dates outside the allowed range are left to the other entry-date rules.
            if (DateOfEntry < minimumDateOfEntry || DateOfEntry > maxDateOfEntry)
            {
                // Date is out of the parent range, ignore
                return;
            }

            if (PaymentMethod == Agreements.Info.PaymentMethodTypes.StopOrder)
            {
                if (DateOfEntry.Value.Day != 1)
                {
                    // Display list of valid start dates
                    string strValidDays = "";
                    DateTime workingDate;

                    // The list of suggested dates starts at the minimum when that is the 1st,
                    // otherwise at the 1st of the following month. Example: a minimum on the 15th
                    // of month 4 and a maximum on the 10th of month 7 list the 1st of months 5, 6
                    // and 7.
                    if (minimumDateOfEntry.Day == 1)
                    {
                        workingDate = new DateTime(minimumDateOfEntry.Year, minimumDateOfEntry.Month, minimumDateOfEntry.Day);
                    }
                    else
                    {
                        workingDate = new DateTime(minimumDateOfEntry.Year, minimumDateOfEntry.Month, 1).AddMonths(1);
                    }
                    while (workingDate >= minimumDateOfEntry && workingDate <= maxDateOfEntry)
                    {
                        // Each date is added with a trailing comma and space; the last two
                        // characters are removed after the loop.
                        strValidDays = strValidDays + workingDate.ToString("dd/MM/yyyy") + ", ";
                        workingDate = new DateTime(workingDate.Year, workingDate.Month, 1).AddMonths(1);
                    }

                    // A day other than the 1st only gets a warning; the entry date is not changed.
                    e.Status = Status.Warning;
                    string msg = string.Format(Resources.agee_StopOrderDOE1st, Info.DateOfEntryText, Info.DateOfEntryText, minimumDateOfEntry,
                                                                               Info.DateOfEntryText, maxDateOfEntry);

                    // The list of valid dates is appended only when at least one 1st of the month
                    // falls within the range.
                    if (strValidDays.Length > 0)
                    {
                        if (strValidDays.IndexOf(",") > 0)
                        {
                            // Remove last comma and space
                            strValidDays = strValidDays.Remove(strValidDays.Length - 2);
                        }
                        msg = msg + string.Format(Resources.agee_StopOrderDOE1stValidDates, strValidDays);
                    }

                    e.Message = msg;
                }
            }
        }


        /// <summary>
        /// Rule for StopOrderCompany
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("StopOrderCompany")]
        [Extra("PaymentMethod")]
        public virtual void RuleStopOrderCompany(RecurringAgreement sender, Rule e)
        {
            // Leaving stop order clears the employer, so a stale value does not remain after a
            // change of payment method.
            if (PaymentMethod != Agreements.Info.PaymentMethodTypes.StopOrder)
            {
                StopOrderCompany = null;
            }
        }

        /// <summary>
        /// Rule for StopOrderCompany (Message)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("PaymentMethod")]
        public virtual void RuleStopOrderMsg(RecurringAgreement sender, Rule e)
        {
            if (PaymentMethod != Agreements.Info.PaymentMethodTypes.StopOrder)
            {
                return;
            }

            // The prompt appears only for stop orders with no employer chosen yet.
            if (StopOrderCompany != null)
            {
                return;
            }

            e.Message = Resources.agree_StopOrderMsg;
            e.GroupTitle = Resources.agree_StopOrderTitle;
            // CommitInformation is used only on the first execution of this rule; later runs set
            // NoInformation.
            e.Status = e.ExecutionCount == 0 ? Status.CommitInformation : Status.NoInformation;
        }


        /// <summary>
        /// Rule for Check for stop order and frequency monthly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("Frequency", "PaymentMethod")]
        public virtual void RuleStopOrderFreqMonthly(RecurringAgreement sender, Rule e)
        {
            // Status is reset first so the warning goes away once the frequency becomes monthly.
            e.Status = Status.NoInformation;

            if (PaymentMethod == Agreements.Info.PaymentMethodTypes.StopOrder)
            {
                // Stop orders expect a monthly frequency; any other frequency only gets a warning
                // and is kept.
                if (Frequency != Frequencies.Monthly)
                {
                    e.Status = Status.Warning;
                    e.Message = Resources.agree_StopOrderFreqMonthly;
                    return;
                }
            }
            else
            {
                // This clears the employer as well when the method is not a stop order, matching
                // RuleStopOrderCompany.
                StopOrderCompany = null;
            }
        }

        /// <summary>
        /// Rule - Check maximised out state within Product
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Rule("Frequency")]
        public virtual void RuleFreqCheckMaxedOut(RecurringAgreement sender, Rule e)
        {
            // A frequency change asks these products to re-evaluate MaxedOut; prd is used without
            // a null check.
            var prd = GetParent<Products.Product>();

            if (prd.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || prd.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                prd.OnPropertyChanged("MaxedOut");
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Sets defaults from Info before calling the base defaults. When both flags are set,
        /// EduInflation overrides CPI because it is applied second.
        /// </summary>
        public override void Defaults()
        {
            Frequency = Info.DefaultFrequency;
            PremiumIncreaseOnAnniversary = Info.DefaultPremiumIncreaseOnAnniversary;
            PremiumIncreaseRate = Info.DefaultPremiumIncreaseRate;
            PremiumIncrease = PremiumIncreases.Other;

            if (Info.PremiumIncreaseWithCPI)
            {
                PremiumIncrease = PremiumIncreases.CPI;
            }

            if (Info.PremiumIncreaseWithEduInflation)
            {
                PremiumIncrease = PremiumIncreases.EduInflation;
                // EducationInflation is set only in this branch, so it keeps its previous value
                // when the product has no education-inflation default.
                EducationInflation = Info.PremiumIncreaseWithEduInflation;
            }

            IllustrativeTerm = Info.DefaultIllustrativeTerm;

            base.Defaults();

            // This step comes after base.Defaults(), so it uses whatever DateOfEntry holds once
            // the base defaults have run; with no entry date the increase date keeps its value.
            if (DateOfEntry != null)
            {
                PremiumIncreaseDate = DateOfEntry.Value.AddYears(1);
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// Info wrapper
        /// </summary>
        [JsonIgnore]
        public new virtual RecurringAgreementInfo Info
        {
            get
            {
                // Casts the base Info to the recurring-specific type; new virtual hides the base
                // property for callers that hold a RecurringAgreement.
                return (RecurringAgreementInfo)base.Info;
            }
        }

        public new virtual PremiumIncrease PremiumIncrease 
        {
            get
            {
                return _PremiumIncrease;
            }
            set
            {
                SetValue(ref _PremiumIncrease, value);
            }
        } 

        public new virtual decimal? PremiumIncreaseRate 
        {
            get
            {
                return _PremiumIncreaseRate;
            }
            set
            {
                SetValue(ref _PremiumIncreaseRate, value);
            }
        } 

        public new virtual int? IllustrativeTerm 
        {
            get
            {
                return _IllustrativeTerm;
            }
            set
            {
                SetValue(ref _IllustrativeTerm, value);
            }
        } 

        /// <summary>
        /// Get maximum without ignoring ranges
        /// </summary>
        /// <returns></returns>
        public virtual int? GetMaximumIllustrativeTerm()
        {
            // The starting cap is Info.MaxIllustrativeTerm. It is narrowed only when a default
            // term exists, the parent is a RetirementProduct inside a Contract, and the CP role
            // holds a Person whose age is within the role's limits.
            int maximum = Info.MaxIllustrativeTerm;

            if (Info.DefaultIllustrativeTerm != null)
            {
                var contract = GetParent<Contract>();

                if (contract != null)
                {
                    var prd = GetParent<RetirementProduct>();

                    if (prd != null)
                    {
                        var cp = contract.Roles.FirstOrDefault(itm => itm.Info.Type == RoleType.CP);

                        if (cp != null && cp.Party is Person)
                        {
                            int cpage = cp.ANB(cp.Party);

                            if (cpage >= cp.Info.MinAgeNext && cpage <= cp.Info.MaxAgeNext)
                            {
                                // The term is capped so it ends by the role's maximum age: with
                                // MaxAgeNext 65 and age 40 this gives 65 + 1 - 40 = 26, further
                                // limited by MaxIllustrativeTerm.
                                maximum = Math.Min(Info.MaxIllustrativeTerm, (int)cp.Info.MaxAgeNext + 1 - cpage);
                            }
                        }
                    }
                }
            }

            return maximum;
        }

        /// <summary>
        /// The Extra attribute ties this property to PremiumIncreaseMonth, which reads and writes
        /// the same stored date.
        /// </summary>
        [Extra("PremiumIncreaseMonth")]
        public virtual DateTime? PremiumIncreaseDate
        {
            get
            {
                return _PremiumIncreaseDate;
            }
            set
            {
                SetValue(ref _PremiumIncreaseDate, value);
            }
        } 

        [JsonIgnore]
        public virtual int PremiumIncreaseMonth 
        {
            get
            {
                // Without a stored increase date, the month shown is the entry month; either path
                // requires DateOfEntry to have a value.
                return PremiumIncreaseDate == null ? DateOfEntry.Value.Month : PremiumIncreaseDate.Value.Month;
            }
            set
            {
                int vm = DateOfEntry.Value.Month;
                int vy = DateOfEntry.Value.Year;

                int v = value;

                // The month always lands after entry within the next 12 months. With entry in
                // month 5, a value of 5 gives the 1st of month 5 next year, and a value of 8 gives
                // the 1st of month 8 in the same year.
                if (v <= vm)
                {
                    vy = vy + 1;
                }

                // Setting the month always rewrites the whole stored date to the 1st of that
                // month.
                PremiumIncreaseDate = new DateTime(vy, v, 1);
            }
        }

        public virtual bool PremiumIncreaseOnAnniversary 
        {
            get
            {
                return _PremiumIncreaseOnAnniversary;
            }
            set
            {
                SetValue(ref _PremiumIncreaseOnAnniversary, value);
            }
        } 

        public new virtual Frequency Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                SetValue(ref _Frequency, value);
            }
        } 

        public virtual StopOrderInfo StopOrderCompany 
        {
            get
            {
                return _stopOrderCompany;
            }
            set
            {
                SetValue(ref _stopOrderCompany, value);
            }
        }

        /// <summary>
        /// UseEducationInflation
        /// </summary>
        public virtual bool EducationInflation
        {
            // Enabling this drives PremiumIncrease to EduInflation through RulePremiumIncreaseCPI.
            get { return _EducationInflation; }
            set { SetValue(ref _EducationInflation, value); }
        }

        #endregion

        /// <summary>
        /// Create a copy of this entity
        /// </summary>
        /// <param name="parentProduct"></param>
        /// <returns></returns>
        public override Agreement CloneAgreement(Products.Product parentProduct)
        {
            // The base clone is cast to RecurringAgreement, and the recurring fields are then
            // copied over.
            var newEntity = base.CloneAgreement(parentProduct) as RecurringAgreement;

            //override
            newEntity.Frequency = Frequency;
            newEntity.PremiumIncrease = PremiumIncrease;
            newEntity.PremiumIncreaseDate = PremiumIncreaseDate;
            // Assigning PremiumIncreaseMonth runs its setter, which rebuilds the date just copied
            // as the 1st of that month, based on the clone's DateOfEntry.
            newEntity.PremiumIncreaseMonth = PremiumIncreaseMonth;
            newEntity.PremiumIncreaseOnAnniversary = PremiumIncreaseOnAnniversary;
            newEntity.PremiumIncreaseRate = PremiumIncreaseRate;
            // The StopOrderInfo reference is assigned as it is, so the copy points to the same
            // object as the source.
            newEntity.StopOrderCompany = StopOrderCompany;
            
            return newEntity;
        }
    }
}
