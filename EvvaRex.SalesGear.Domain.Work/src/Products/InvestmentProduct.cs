/*
 * Holds the investment-product state of a contract or work item and enforces the annual limit
 * checks for the SA_LIFE_TELRIVIO and SA_LIFE_TELRIVIO_TRF product codes. When the parent is set,
 * funds and remunerations that the primary intermediary may not use are removed from the
 * agreements. Defaults seeds values from the product Info and creates one withdrawal per allowed
 * withdrawal info. Tax-year helpers feed GetTaxFreeCalcValues, which reads the single, recurring
 * and transfer agreements of the matching product. DoTaxFreeMaxCalc and GetTaxFreeNetAmount build
 * on those values, and UpdateCalcScreen and RuleCheckifProdMaxedOut turn their results into
 * calculated properties or validation messages.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products
{
    using System;
    using System.Linq;
    using BranoMex.Hydra;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.Agreements;
    using EvvaRex.SalesGear.Domain.Work.Remunerations;
    using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using EvvaRex.SalesGear.Domain.Work.Funds;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Reference.Work;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Calculators;
    using Unity;

    /// <summary>
    /// The code below fetches each of these parents with GetParent, and several methods return
    /// early or skip their work when the parent they need is null.
    /// </summary>
    [AllowParent(typeof(Contract), typeof(WorkItem))]
    public abstract class InvestmentProduct : Product
    {
        /// <summary>
        /// Used only by RuleCombinedTransferSingleValue: the combined single and transfer payment
        /// is checked against it, and a transfer payment below it is raised to it when no single or
        /// recurring agreement is included.
        /// </summary>
        private const decimal CombinedPay = 5000;

        /// <summary>
        /// Called when ParentInitialized method is called.
        /// </summary>
        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();

            // Fund pruning needs a WorkItem parent with a primary intermediary; when either is
            // missing the first pass is skipped and only the remuneration pass below can still
            // run.
            var workItem = GetParent<WorkItem>();
            if (workItem != null && workItem.PrimaryIntermediary != null)
            {
                foreach (var agreement in Agreements.Where(agreement => agreement.Funds != null))
                {
                    // Walks the list backwards so that RemoveAt never shifts an unvisited fund
                    // into an index already passed; removing index 3 of 5 leaves indices 0 to 2,
                    // still to be visited, where they were.
                    for (var i = agreement.Funds.Count - 1; i >= 0; i--)
                    {
                        var fund = agreement.Funds[i];
                        // FundAllowed judges the fund against the intermediary's Profile; a
                        // rejected fund is also removed from every InvestmentWithdrawal, so no
                        // withdrawal keeps a fund the agreement no longer holds.
                        if (!agreement.Info.FundAllowed(fund.Info, workItem.PrimaryIntermediary.Profile))
                        {
                            agreement.Funds.RemoveAt(i);
                            foreach (var w in Withdrawals)
                            {
                                // Withdrawals of any other class give null from the as cast and
                                // are left alone.
                                var iw = w as InvestmentWithdrawal;

                                if (iw != null)
                                {
                                    iw.RemoveFund(fund);
                                }
                            }
                        }
                    }
                }
            }

            // The second pass repeats the parent lookup and needs both the intermediary's Profile
            // and its sales office Channel; if any of these is missing it returns and the
            // remunerations stay as they are.
            var wrkItem = GetParent<WorkItem>();

            if (wrkItem == null)
                return;

            var intermediary = this.GetParent<WorkItem>().PrimaryIntermediary;

            if (intermediary == null)
                return;

            var profile = intermediary.Profile;
            var channel = intermediary.SalesOffice.Channel;

            if (profile == null || channel == null)
                return;

            foreach (var agreement in Agreements)
            {
                // Backward iteration again keeps RemoveAt from skipping entries; a remuneration is
                // dropped when GetRemunerationAllowed rejects its agreement info for this profile
                // and channel.
                for (var i = agreement.Remunerations.Count - 1; i >= 0; i--)
                {
                    var remuneration = agreement.Remunerations[i];

                    if (!agreement.Info.GetRemunerationAllowed(remuneration.RemunerationAgreementInfo, profile, channel))
                    {
                        agreement.Remunerations.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets SourceOfMoney.
        /// </summary>
        public virtual SourceOfMoney SourceOfMoney
        {
            get
            {
                return _SourceOfMoney;
            }

            set
            {
                SetValue(ref _SourceOfMoney, value);
            }
        }
        private EvvaRex.SalesGear.Domain.Work.Products.Info.SourceOfMoney _SourceOfMoney;

        /// <summary>
        /// Gets or sets CMATopUpMonth.
        /// </summary>
        [CultureDisplayName("CMATopUpMonth")]
        public virtual CMATopUpMonth CMATopUpMonth
        {
            get
            {
                return _CMATopUpMonth;
            }

            set
            {
                SetValue(ref _CMATopUpMonth, value);
            }
        }
        private EvvaRex.SalesGear.Reference.Shared.CMATopUpMonth _CMATopUpMonth;

        /// <summary>
        /// Gets or sets FundRedistribution.
        /// </summary>
        [CultureDisplayName("FundRedistribution")]
        public virtual FundRedistribution FundRedistribution
        {
            get
            {
                return _FundRedistribution;
            }

            set
            {
                SetValue(ref _FundRedistribution, value);
            }
        }
        private EvvaRex.SalesGear.Domain.Work.Products.Info.FundRedistribution _FundRedistribution;

        public virtual bool CalculatedMaxOutLS
        {
            get
            {
                return _CalculatedMaxOutLS;
            }

            set
            {
               SetValue(ref _CalculatedMaxOutLS, value);
            }
        }
        private bool _CalculatedMaxOutLS;

        /// <summary>
        /// UpdateCalcScreen passes this flag to DoTaxFreeMaxCalc as MaxoutOnSchedule, which selects
        /// between that method's two formula branches; Defaults starts it as false.
        /// </summary>
        public virtual bool CalculatedMaxOutSch
        {
            get
            {
                return _CalculatedMaxOutSch;
            }

            set
            {
                SetValue(ref _CalculatedMaxOutSch, value);
            }
        }
        private bool _CalculatedMaxOutSch;

        /// <summary>
        /// Holds the LS amount written by UpdateCalcScreen from DoTaxFreeMaxCalc; it is rounded
        /// down to two decimal places there, and Defaults resets it and the Sch amount to zero.
        /// </summary>
        public virtual decimal CalculatedLSInvestmentAmt
        {
            get
            {
                return _CalculatedLSInvestmentAmt;
            }
            set
            {
                SetValue(ref _CalculatedLSInvestmentAmt, value);
            }
        }
        private decimal _CalculatedLSInvestmentAmt;

        public virtual decimal CalculatedSchInvestmentAmt
        {
            get
            {
                return _CalculatedSchInvestmentAmt;
            }
            set
            {
                SetValue(ref  _CalculatedSchInvestmentAmt, value);
            }
        }
        private decimal _CalculatedSchInvestmentAmt;

        public virtual decimal CalculatedMaxedLSInvestmentAmt
        {
            get
            {
                return _CalculatedMaxedLSInvestmentAmt;
            }
            set
            {
                SetValue(ref _CalculatedMaxedLSInvestmentAmt, value);
            }
        }
        private decimal _CalculatedMaxedLSInvestmentAmt;

        public virtual decimal CalculatedMaxedSchInvestmentAmt
        {
            get
            {
                return _CalculatedMaxedSchInvestmentAmt;
            }
            set
            {
                SetValue(ref _CalculatedMaxedSchInvestmentAmt, value);
            }
        }
        private decimal _CalculatedMaxedSchInvestmentAmt;


        /// <summary>
        /// The overflow pair is also written by UpdateCalcScreen; unlike the amounts it is not
        /// rounded, but values between 0 and 1 are zeroed and other small overflows are raised to a
        /// floor of 1000 for LS and 100 for Sch.
        /// </summary>
        public virtual decimal CalculatedOverflowLSInvestmentAmt
        {
            get
            {
                return _CalculatedOverflowLSInvestmentAmt;
            }
            set
            {
                SetValue(ref _CalculatedOverflowLSInvestmentAmt, value);
            }
        }
        private decimal _CalculatedOverflowLSInvestmentAmt;

        public virtual decimal CalculatedOverflowSchInvestmentAmt
        {
            get
            {
                return _CalculatedOverflowSchInvestmentAmt;
            }
            set
            {
                SetValue(ref  _CalculatedOverflowSchInvestmentAmt, value);
            }
        }
        private decimal _CalculatedOverflowSchInvestmentAmt;


        /// <summary>
        /// RuleCheckifProdMaxedOut names this property, together with Included, in its Rule
        /// attribute.
        /// </summary>
        public virtual bool MaxedOut
        {
            get
            {
                return _MaxedOut;
            }

            set
            {
                SetValue(ref _MaxedOut, value);
            }
        }
        private bool _MaxedOut;

        /// <summary>
        /// Gets or sets HasExistingEldaLixPlan.
        /// </summary>
        public virtual bool? HasExistingEldaLixPlan
        {
            get
            {
                return _HasExistingEldaLixPlan;
            }

            set
            {
                SetValue(ref _HasExistingEldaLixPlan, value);
            }
        }
        /// <summary>
        /// Three-state answer: null means not yet answered. For an included EldaLix product,
        /// RuleCompleteHasExistingEldaLixPlan reports Incomplete for both null and true, and only
        /// false passes.
        /// </summary>
        private bool? _HasExistingEldaLixPlan;


        /// <summary>
        /// Gets the product info.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]        
        public virtual InvestmentProductInfo Info 
        {
            get
            {
                // The cast throws InvalidCastException if the base Info is not an
                // InvestmentProductInfo; JsonIgnore keeps this typed view out of Newtonsoft
                // serialisation.
                return (InvestmentProductInfo)base.Info;
            }
        }



        /// <summary>
        /// Sets all default values.
        /// </summary>
        public override void Defaults()
        {
            base.Defaults();

            // The three selectable values come from Info defaults, so the product configuration
            // decides the initial choice.
            SourceOfMoney = Info.DefaultSourceOfMoney;
            CMATopUpMonth = Info.DefaultCMATopUpMonth;
            FundRedistribution = Info.DefaultFundRedistribution;

            // Starts with the LS flag on, the Sch flag off and zero calculated amounts; the
            // overflow and maxed amount properties are not reset here.
            CalculatedMaxOutLS = true;
            CalculatedMaxOutSch = false;
            CalculatedLSInvestmentAmt = 0;
            CalculatedSchInvestmentAmt = 0;
            
            // AddWithdrawals appends without clearing, so each Defaults call adds another set of
            // withdrawals to whatever the collection already holds.
            AddWithdrawals();

            // Reset to unanswered, which RuleCompleteHasExistingEldaLixPlan reports as Incomplete
            // while an EldaLix product is included.
            HasExistingEldaLixPlan = null;
        }

        /// <summary>
        /// Gets Entities.
        /// </summary>
        [ResetId]
        public virtual IEntityCollection<Withdrawal> Withdrawals
        {
            get
            {
                return GetValue(ref _Withdrawals);
            }

            set
            {
                SetValue(ref _Withdrawals, value);
            }
        }
        private IEntityCollection<Withdrawal> _Withdrawals;

        public virtual Withdrawal CreateWithdrawal(WithdrawalInfo info)
        {
            // The concrete withdrawal class is resolved from the Unity container by name, using
            // the string form of info.ClassType; resolution fails if no registration has that
            // name.
            Withdrawal withdrawal = IocContainer.Resolve<Withdrawal>(info.ClassType.ToString());

            // Info is assigned only after resolution, so the caller receives a withdrawal whose
            // Info is set but whose defaults have not yet been applied.
            withdrawal.Info = info;

            return withdrawal;
        }

        public virtual void AddWithdrawals()
        {
            // One withdrawal per entry in Info.AllowedWithdrawals, in that order; Defaults runs on
            // each one after it has been added to Withdrawals.
            foreach (var item in Info.AllowedWithdrawals)
            {
                Withdrawal withdrawal = CreateWithdrawal(item);

                Withdrawals.Add(withdrawal);
                withdrawal.Defaults();
            }
        }

        /// <summary>
        /// The tax year here starts on 1 March. A date in January or February belongs to the year
        /// that began on 1 March of the previous calendar year, and any later month belongs to the
        /// year that began on 1 March of its own year; a February date in year N gives 1 March of
        /// N−1, and a March date gives 1 March of N.
        /// </summary>
        private DateTime GetTaxYearStart(DateTime parDate)
        {
            DateTime start;

            if(parDate.Month <= 2)
            {
                // The date is built by parsing text with the invariant culture, so the day and
                // month order does not depend on the machine's locale.
                start = DateTime.ParseExact("01/03/"+(parDate.Year - 1).ToString()+" 00:00:00", "dd/MM/yyyy hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                start = DateTime.ParseExact("01/03/" + parDate.Year.ToString() + " 00:00:00", "dd/MM/yyyy hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture); 
            }

            return start;

        }

        /// <summary>
        /// Ends one second before the next tax year starts, so the last moment of February is
        /// included and inclusive comparisons against start and end cover the whole year.
        /// </summary>
        private DateTime GetTaxYearEnd(DateTime parDate)
        {
            DateTime endDate;

            endDate = GetTaxYearStart(parDate);
            endDate = endDate.AddYears(1);

            return endDate.AddSeconds(-1);
        }

        /// <summary>
        /// Counts payments from parDate's month to the February end of its tax year, both months
        /// included. A May date gives 12 + 2 − 5 = 9 months, so monthly gives 10, quarterly 9/3+1 =
        /// 4 and half-yearly 9/6+1 = 2; any other frequency yields 1. A February date gives 0
        /// months and 1 payment for every frequency.
        /// </summary>
        private Int32 GetRemainingPayments(DateTime parDate, Frequency parFreq)
        {
            DateTime dtEnd;
            Int32 monthDiff;
            Int32 result=0;

            dtEnd = GetTaxYearEnd(parDate);

            monthDiff = ((dtEnd.Year - parDate.Year) * 12) + dtEnd.Month - parDate.Month;
            
            if (parFreq == Frequencies.Monthly)
            {
                result = monthDiff + 1;
            }
            else if (parFreq == Frequencies.Quarterly)
            {
                result = (monthDiff / 3) + 1;
            }
            else if (parFreq == Frequencies.HalfYearly)
            {
                result = (monthDiff / 6) + 1;
            }
            else
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Fills the caller's variables from the first product on the parent Contract with either
        /// EldaLix code, provided that product is included; otherwise nothing is written and the
        /// caller's presets stand. Only some outputs are reset when the product is found:
        /// ls_Payment, sch_Payment, sch_APIDate, sch_APIperc, sch_RemPayments and the transfer date
        /// and flag keep the caller's values unless a matching included agreement overwrites them.
        /// </summary>
        private void GetTaxFreeCalcValues(ref decimal ls_Payment, ref decimal sch_Payment, ref DateTime ls_DateOfEntry, ref DateTime sch_DateOfEntry, ref DateTime sch_APIDate, ref decimal sch_APIperc, ref decimal ls_AsAndWhenRemun, ref decimal sch_AsAndWhenRemun, ref decimal sch_FPF, ref bool sch_FPFonPremium, ref int sch_RemPayments, ref Frequency frequency, ref bool ls_Included, ref bool sch_Included, ref bool trf_Included, ref DateTime trf_DateOfEntry, ref decimal trf_CurrentYearContributions)
        {
            Contract cnt;
            Product prod;

            cnt = GetParent<Contract>();

            if (cnt != null)
            {
                // The product found may be this one or a sibling on the same contract;
                // FirstOrDefault takes the first in Products order when both codes are present.
                prod = cnt.Products.FirstOrDefault(p => p.Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO || p.Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF);
                if ((prod != null) && (prod.Included))
                {
                    // Resets for the found product: entry dates of now, zero remuneration
                    // fractions, no fee, monthly frequency, and the LS and Sch flags cleared until
                    // the loop finds included agreements.
                    ls_DateOfEntry = DateTime.Now;
                    sch_DateOfEntry = DateTime.Now;
                    ls_AsAndWhenRemun = 0;
                    sch_AsAndWhenRemun = 0;
                    sch_FPF = 0;
                    sch_FPFonPremium = false;
                    frequency = Frequencies.Monthly;
                    ls_Included = false;
                    sch_Included = false;
                    trf_CurrentYearContributions = 0;

                    // Each included agreement type re-reads the first agreement of that type with
                    // FirstOrDefault, so if two agreements share a type, the first one's values
                    // are used even when only the second is included.
                    foreach (var agreement in prod.Agreements)
                    {
                        if ((agreement.Included) && (agreement.Info.Type == AgreementType.Transfer))
                        {
                            var m_Trf = prod.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Transfer) as TransferAgreement;
                            // A null CurrentYearContribution counts as 0; DateOfEntry.Value throws
                            // InvalidOperationException when the transfer has no entry date.
                            trf_CurrentYearContributions = m_Trf.CurrentYearContribution ?? 0;
                            trf_DateOfEntry = m_Trf.DateOfEntry.Value;
                            trf_Included = true;
                        }
                        else if ((agreement.Included) && (agreement.Info.Type == AgreementType.Single))
                        {
                            var m_Sng = prod.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single);
                            ls_DateOfEntry = m_Sng.DateOfEntry.Value;
                            // Payment and DateOfEntry are read with .Value, so a single agreement
                            // missing either one throws.
                            ls_Payment = m_Sng.Payment.Value;
                            ls_Included = true;

                            foreach (var remun in m_Sng.Remunerations)
                            {
                                // CalculatedPercentage is divided by 100 into a fraction, so 3
                                // becomes 0.03; if several remunerations carry this code, the last
                                // one wins.
                                if (remun.RemunerationAgreementInfo.Info.Code.Id == "AsAndWhenRemuneration")
                                {
                                    ls_AsAndWhenRemun = (remun.CalculatedPercentage.Value / 100);
                                }
                            }

                        }
                        else if ((agreement.Included) && (agreement.Info.Type == AgreementType.Recurring))
                        {
                            var m_Rec = prod.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring);

                            sch_DateOfEntry = m_Rec.DateOfEntry.Value;
                            // The recurring agreement is cast to RecurringAgreement for its
                            // increase date, increase rate and frequency; the rate becomes a
                            // fraction in the same way as the remuneration percentages.
                            sch_APIDate = ((RecurringAgreement)m_Rec).PremiumIncreaseDate.Value;
                            sch_APIperc = ((RecurringAgreement)m_Rec).PremiumIncreaseRate.Value / 100;
                            frequency = ((RecurringAgreement)m_Rec).Frequency;
                            sch_Payment = m_Rec.Payment.Value;
                            sch_Included = true;

                            foreach (var remun in m_Rec.Remunerations)
                            {
                                if (remun.RemunerationAgreementInfo.Info.Code.Id == "AsAndWhenRemuneration")
                                {
                                    sch_AsAndWhenRemun = (remun.CalculatedPercentage.Value / 100);
                                }
                                if (remun.RemunerationAgreementInfo.Info.Code.Id == "FinancialPlanningFee")
                                {
                                    // A FinancialPlanningFee remuneration supplies the fee amount
                                    // and whether it applies on the premium; both are read with
                                    // .Value.
                                    sch_FPF = remun.FinancialPlanningFee.Value;
                                    sch_FPFonPremium = remun.FPFPremiumOption.Value;
                                }
                            }

                            // Remaining payments are counted from the recurring entry date to the
                            // end of its tax year, using the frequency read just above.
                            sch_RemPayments = GetRemainingPayments(sch_DateOfEntry, frequency);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the limit calculation in the mode chosen by CalculatedMaxOutSch and copies the four
        /// results into the calculated properties. The locals start at zero, so when there is no
        /// Contract parent or no included EldaLix product the properties are set to zero rather
        /// than left as they were.
        /// </summary>
        public virtual void UpdateCalcScreen()
        {
            decimal LSAmt = 0;
            decimal SchAmt = 0;
            decimal LSOver = 0;
            decimal SchOver = 0;

            DoTaxFreeMaxCalc(ref LSAmt, ref SchAmt, ref LSOver, ref SchOver, CalculatedMaxOutSch);

            CalculatedLSInvestmentAmt = LSAmt;
            CalculatedSchInvestmentAmt = SchAmt;
            CalculatedOverflowLSInvestmentAmt = LSOver;
            CalculatedOverflowSchInvestmentAmt = SchOver;

        }

        /// <summary>
        /// Works out how much of the single (LS) and recurring (Sch) payments fits under the annual
        /// limit, and returns the fitting amounts and the overflows through the ref parameters. If
        /// the Contract parent or an included EldaLix product is missing, none of the ref
        /// parameters is written, so callers see what they passed in.
        /// </summary>
        public virtual void DoTaxFreeMaxCalc(ref decimal parLSResult, ref decimal parSchResult, ref decimal parLSOverflow, ref decimal parSchOverflow, bool MaxoutOnSchedule)
        {
           Contract cnt;
            Product prod;

            cnt = GetParent<Contract>();

            if (cnt != null)
            {
                prod = cnt.Products.FirstOrDefault(p => p.Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO || p.Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF);
                if ((prod != null) && (prod.Included))
                {
                    //Local Variables
                    DateTime m_LSDoE;
                    DateTime m_SchDoE;
                    DateTime m_APIDt;
                    decimal m_SchAPI;
                    decimal m_LS_AAW;
                    decimal m_Sch_AAW;
                    decimal m_Sch_FPF;
                    bool fpfOnPrem;
                    Int32 m_Remaining;
                    Frequency m_Freq;
                    bool m_IsSched;
                    bool m_IsLS;
                    bool m_IsTrf;
                    DateTime m_trf_SchDate;
                    decimal m_trf_CurYear;

                    //Recalc variables
                    m_LSDoE = DateTime.Now;
                    m_SchDoE = DateTime.Now;
                    m_APIDt = DateTime.Now.AddYears(1);
                    m_SchAPI = 0;
                    m_LS_AAW = 0;
                    m_Sch_AAW = 0;
                    m_Sch_FPF = 0;
                    fpfOnPrem = false;
                    m_Remaining = 12;
                    m_Freq = Frequencies.Monthly;
                    m_IsSched = false;
                    m_IsLS = false;
                    m_IsTrf = false;
                    m_trf_SchDate = DateTime.Now;
                    m_trf_CurYear = 0;

                    //Initial Value
                    decimal LSPayment = 0;
                    decimal SchPayment = 0;
                    decimal FormLSAmt = 0;
                    decimal FormSchAmt = 0;
                    decimal FormLSOver = 0;
                    decimal FormSchOver = 0;

                    // The presets above survive only where GetTaxFreeCalcValues does not write:
                    // LSPayment and SchPayment stay 0 without matching agreements, m_APIDt stays a
                    // year ahead and m_Remaining stays 12.
                    GetTaxFreeCalcValues(ref LSPayment, ref SchPayment, ref m_LSDoE, ref m_SchDoE, ref m_APIDt, ref m_SchAPI, ref m_LS_AAW, ref m_Sch_AAW, ref m_Sch_FPF, ref fpfOnPrem, ref m_Remaining, ref m_Freq, ref m_IsLS, ref m_IsSched, ref m_IsTrf, ref m_trf_SchDate, ref m_trf_CurYear);

                    int curYear = 0;
                    int nxtYear = 0;
                    int noPays = 0;

                    // Both counts use the recurring frequency: schRem counts from the increase
                    // date and feeds curYear, and lsRem counts from the LS entry date less one and
                    // is used in the first-year overflow formula.
                    int schRem = GetRemainingPayments(m_APIDt, m_Freq);
                    int lsRem = GetRemainingPayments(m_LSDoE, m_Freq) - 1;


                    // isSchCalc is true when a recurring agreement is included and its entry date
                    // falls in the same tax year as the LS entry date.
                    bool isSchCalc = ((m_IsSched) && (m_SchDoE != null) &&(m_SchDoE >= GetTaxYearStart(m_LSDoE)) && (m_SchDoE <= GetTaxYearEnd(m_LSDoE)));

                    // isFstYearOverflow covers a recurring entry in an earlier tax year than the
                    // LS entry. It forces the MaxoutOnSchedule branch for this call only, because
                    // the parameter is passed by value.
                    bool isFstYearOverflow = ((m_IsSched) && (m_SchDoE != null) && (!isSchCalc) && (m_LSDoE > m_SchDoE));

                    if (isFstYearOverflow)
                    {
                        MaxoutOnSchedule = true;
                    }

                    // Starting limit, the same figure TaxFreeMaxAnnualLimit begins with.
                    decimal taxFreeComp = 46000;

                    //Combined TRF cater for previous transfer amount
                    if (Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
                    {
                        // For the TRF code, diffValue is what remains of the limit after this
                        // year's transfer contribution, never below zero: 10000 leaves 36000 and
                        // 50000 leaves 0. It replaces the limit in MaxoutOnSchedule mode when the
                        // LS entry date is in the transfer's tax year, and otherwise when the
                        // recurring entry date is.
                        decimal diffValue = Math.Max(0, taxFreeComp - m_trf_CurYear);
                        bool isSchThisYear = (m_IsSched) && (m_SchDoE >= GetTaxYearStart(m_trf_SchDate)) && (m_SchDoE <= GetTaxYearEnd(m_trf_SchDate));
                        bool isTfrThisYear = (m_IsTrf) && (m_LSDoE >= GetTaxYearStart(m_trf_SchDate)) && (m_LSDoE <= GetTaxYearEnd(m_trf_SchDate));

                        if (MaxoutOnSchedule)
                        {
                            if (isTfrThisYear)
                            {
                                taxFreeComp = diffValue;
                            }
                        }
                        else
                        {
                            if (isSchThisYear)
                            {
                                taxFreeComp = diffValue;
                            }
                        }
                    }

                    // noPays is the full number of payments in a year for the frequency: 12, 4 or
                    // 2, and 1 for any other frequency.
                    if (m_Freq == Frequencies.Monthly)
                    {
                        noPays = 12;
                    }
                    else if (m_Freq == Frequencies.Quarterly)
                    {
                        noPays = 4;
                    }
                    else if (m_Freq == Frequencies.HalfYearly)
                    {
                        noPays = 2;
                    }
                    else
                    {
                        noPays = 1;
                    }

                    // curYear and nxtYear are non-zero only when the recurring entry is in a
                    // different tax year and later than the LS entry; for a monthly frequency with
                    // 9 payments left from the increase date, curYear = 12 − 9 = 3.
                    if ((!isSchCalc) && (m_SchDoE > m_LSDoE))
                    {
                        curYear = noPays - schRem;
                        nxtYear = noPays - lsRem;
                    }
                    else
                    {
                        curYear = 0;
                        nxtYear = 0;
                    }

                    // The recurring payment is capped at 3833.33 before any formula uses it, and
                    // the Sch overflow below is measured against this capped value.
                    SchPayment = Math.Min(SchPayment, new decimal(3833.33));

                    // Grosses the limit up for the recurring remuneration fraction: a limit of
                    // 46000 and a fraction of 0.08 give 46000 / 0.92 = 50000.
                    decimal frmSchGrossPayment = taxFreeComp / (1 - m_Sch_AAW);
                    decimal frmLsPayment;

                    // frmLsPayment is the per-payment amount that fits the limit. Without a
                    // positive recurring payment or a fee on premium, the limit is spread over
                    // noPays net payments, so quarterly with no remuneration gives 46000 / 4 =
                    // 11500. With a fee on premium and one payment a year it is the limit plus
                    // SchPayment; otherwise the smaller of the two bounds below is used.
                    if ((SchPayment <= 0) || (!fpfOnPrem))
                    {
                        frmLsPayment = taxFreeComp / (noPays * (1 - m_LS_AAW));
                    }
                    else if (noPays == 1)
                    {
                        frmLsPayment = taxFreeComp + SchPayment;
                    }
                    else
                    {
                        frmLsPayment = Math.Min((taxFreeComp / ((noPays - 1) * (1 - m_LS_AAW))), ((taxFreeComp + SchPayment) / (((noPays - 1) * (1 - m_LS_AAW)) + 1)));
                    }

                    // In this mode nothing is assigned unless a transfer is included; without one,
                    // both fitting amounts stay 0, so the whole LS payment and the capped
                    // recurring payment become overflow before the adjustments below.
                    if (MaxoutOnSchedule)
                    {
                        // Transfer without a recurring agreement: the per-payment figure is
                        // reported on the Sch side and FormLSAmt stays 0.
                        if ((m_IsTrf) && (!m_IsSched))
                        {
                            FormSchAmt = frmLsPayment;
                        }

                        if (m_IsTrf)
                        {
                            if (m_IsSched)
                            {
                                // First-year overflow: Sch gets the limit less min(SchPayment,
                                // frmLsPayment) times curYear + (noPays − curYear)·(lsRem + 1)
                                // payments net of the LS fraction, grossed up by the recurring
                                // fraction and clamped between 0 and SchPayment; LS gets
                                // min(SchPayment, frmLsPayment).
                                if (isFstYearOverflow)
                                {
                                    FormSchAmt = (taxFreeComp - Math.Min(SchPayment, frmLsPayment) * ((curYear) + (noPays - curYear) * (lsRem + 1)) * (1 - m_LS_AAW)) / (1 - m_Sch_AAW);

                                    FormSchAmt = Math.Max(Math.Min(FormSchAmt, SchPayment), 0);

                                    FormLSAmt = Math.Min(SchPayment, frmLsPayment);
                                }
                                else if ((SchPayment <= 0) || (!fpfOnPrem))
                                {
                                    // Without a fee on premium, LS spreads the limit over noPays
                                    // net payments; when the recurring entry shares the LS tax
                                    // year, the net recurring payment is deducted from the limit
                                    // first.
                                    if (isSchCalc)
                                    {
                                        FormLSAmt = (taxFreeComp - SchPayment * (1 - m_Sch_AAW)) / (noPays  * (1 - m_LS_AAW));
                                    }
                                    else
                                    {
                                        FormLSAmt = taxFreeComp / (noPays * (1 - m_LS_AAW));
                                    }
                                }
                                else
                                {
                                    // With a fee on premium, the frmLsPayment split applies, with
                                    // the net recurring payment deducted from the limit when both
                                    // entries share a tax year. Afterwards Sch is the smaller of
                                    // SchPayment and the grossed-up limit, and LS is floored at
                                    // zero.
                                    if (noPays == 1)
                                    {
                                        if (isSchCalc)
                                        {
                                            FormLSAmt = taxFreeComp - SchPayment * (1 - m_Sch_AAW) + SchPayment;
                                        }
                                        else
                                        {
                                            FormLSAmt = taxFreeComp + SchPayment;
                                        }
                                    }
                                    else
                                    {
                                        if (isSchCalc)
                                        {
                                            FormLSAmt = Math.Min(((taxFreeComp - SchPayment * (1 - m_Sch_AAW)) / ((noPays - 1) * (1 - m_LS_AAW))), ((taxFreeComp - SchPayment * (1 - m_Sch_AAW) + SchPayment) / (((noPays - 1) * (1 - m_LS_AAW))+1)));
                                        }
                                        else
                                        {
                                            FormLSAmt = Math.Min((taxFreeComp / ((noPays - 1) * (1 - m_LS_AAW))), ((taxFreeComp + SchPayment) / (((noPays - 1) * (1 - m_LS_AAW)) + 1)));
                                        }
                                    }

                                    FormSchAmt = Math.Min(SchPayment, frmSchGrossPayment);
                                    FormLSAmt = Math.Max(FormLSAmt, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In the other mode with no transfer, only the recurring side is sized, at
                        // the full grossed-up limit, and FormLSAmt stays 0.
                        if (!m_IsTrf)
                        {
                            if (m_IsSched)
                            {
                              FormSchAmt = frmSchGrossPayment;
                            }
                        }

                        if (m_IsTrf)
                        {
                            if (m_IsSched)
                            {
                                // With a transfer, Sch receives what the LS payments leave of the
                                // limit, grossed up by the recurring fraction; with a fee on
                                // premium, the first LS payment counts as frmLsPayment −
                                // SchPayment and the rest count net.
                                if ((SchPayment <= 0) || (!fpfOnPrem))
                                {
                                    FormSchAmt = (taxFreeComp - noPays * (1 - m_LS_AAW) * frmLsPayment) / (1 - m_Sch_AAW);
                                }
                                else
                                {
                                    FormSchAmt = (taxFreeComp - (frmLsPayment - SchPayment + (noPays - 1) * (1 - m_LS_AAW) * frmLsPayment)) / (1 - m_Sch_AAW);
                                }

                                // In a shared tax year the computed value is kept, floored at 0;
                                // otherwise Sch gets the whole grossed-up limit. LS then takes the
                                // smaller of frmLsPayment and that limit.
                                if (isSchCalc)
                                {
                                    FormSchAmt = Math.Max(FormSchAmt, 0);
                                }
                                else
                                {
                                    FormSchAmt = frmSchGrossPayment;
                                }

                                FormLSAmt = Math.Min(frmLsPayment, frmSchGrossPayment);
                            }
                        }
                    }
                    
                    decimal LSTotalOver;
                    decimal SchTotalOver;

                    {
                        // Overflow is the part of each payment above its fitting amount, and it is
                        // never negative.
                        LSTotalOver = Math.Max((LSPayment - FormLSAmt),0);
                        SchTotalOver = Math.Max((SchPayment - FormSchAmt),0);

                        // we will not worry about LS payment lower than 1000 and Sch payment lower than 500
                        // this logic is to add LS payment lower than 1000 over and add it to the overflow
                        if (FormLSAmt < 1000)
                        {
                            // FormLSAmt 800 with LSPayment 2000 gives an overflow of 1200 + 800 =
                            // 2000 and an LS result of 0; with no LS payment, the 800 alone
                            // becomes overflow.
                            LSTotalOver = LSTotalOver + FormLSAmt;
                            FormLSAmt = 0;
                        }

                        // Sch amounts under 500 are handled the same way: FormSchAmt 400 with
                        // SchPayment 3000 gives an overflow of 2600 + 400 = 3000 and a Sch result
                        // of 0.
                        if (FormSchAmt < 500)
                        {
                            SchTotalOver = SchTotalOver+FormSchAmt;
                            FormSchAmt = 0;
                        }


                        #region MaxAmounts
                        // LS overflow below 1 is dropped and any other overflow under 1000 is
                        // raised to 1000, so 0.40 becomes 0 and 250 becomes 1000.
                        if (LSTotalOver > 0 && LSTotalOver < 1)
                        {
                            LSTotalOver = 0;
                        }
                        else if (LSTotalOver >= 1 && LSTotalOver < 1000)
                        {
                            LSTotalOver = 1000;
                        }

                        // Same adjustment on the Sch side with a floor of 100: 0.5 becomes 0 and
                        // 40 becomes 100.
                        if (SchTotalOver > 0 && SchTotalOver < 1)
                        {
                            SchTotalOver = 0;
                        }
                        else if (SchTotalOver >= 1 && SchTotalOver < 100)
                        {
                            SchTotalOver = 100;
                        }
                        #endregion

                        // Only the fitting amounts go through CalcRounding.RoundDown to two
                        // places; the overflow values are returned as adjusted above.
                        parLSResult = CalcRounding.RoundDown(FormLSAmt, 2);
                        parSchResult = CalcRounding.RoundDown(FormSchAmt, 2);
                        parLSOverflow = LSTotalOver;
                        parSchOverflow = SchTotalOver;
                    }                    
                        
                    }
            }
        }

        
        /// <summary>
        /// Applies a fractional remuneration to an amount: 10000 at 0.03 gives 9700. The percentage
        /// must already be a fraction, not a whole number.
        /// </summary>
        private decimal GetLumpSumNetAmount(decimal amount, decimal percentage)
        {
            return amount * (1 - percentage);
        }

        
        //Scheduled premium aggregated by payment frequency and tax year
        //Lumpsum in same year as recurring add recurring for year and lumpsum
        private decimal GetTaxFreeNetAmount(DateTime parDateOfEntry, bool IncludeLSInCalc)
        {
            // Sums the net amounts that count toward the limit, split into a bucket for the
            // current tax year (by DateTime.Now) and one for other years, and returns the bucket
            // that parDateOfEntry selects. Returns 0 when there is no Contract parent or no
            // included EldaLix product.
            decimal funcResult = 0;

            Contract cnt;
            Product prod;

            cnt = GetParent<Contract>();

            if (cnt != null)
            {
                prod = cnt.Products.FirstOrDefault(p => p.Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO || p.Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF);
                if ((prod != null) && (prod.Included))
                {
                    //Local Variables
                    DateTime m_LSDoE;
                    DateTime m_SchDoE;
                    DateTime m_APIDt;
                    decimal m_SchAPI;
                    decimal m_LS_AAW;
                    decimal m_Sch_AAW;
                    decimal m_Sch_FPF;
                    bool fpfOnPrem;
                    Int32 m_Remaining;
                    Frequency m_Freq;
                    bool m_IsSched;
                    bool m_IsLS;
                    bool m_IsTrf;
                    DateTime m_trf_SchDate;
                    decimal m_trf_CurYear;

                    //Recalc variables
                    m_LSDoE = DateTime.Now;
                    m_SchDoE = DateTime.Now;
                    m_APIDt = DateTime.Now.AddYears(1);
                    m_SchAPI = 0;
                    m_LS_AAW = 0;
                    m_Sch_AAW = 0;
                    m_Sch_FPF = 0;
                    fpfOnPrem = false;
                    m_Remaining = 12;
                    m_Freq = Frequencies.Monthly;
                    m_IsSched = false;
                    m_IsLS = false;
                    m_IsTrf = false;
                    m_trf_SchDate = DateTime.Now;
                    m_trf_CurYear = 0;

                    //Initial Value
                    decimal LSPayment = 0;
                    decimal SchPayment = 0;

                    GetTaxFreeCalcValues(ref LSPayment, ref SchPayment, ref m_LSDoE, ref m_SchDoE, ref m_APIDt, ref m_SchAPI, ref m_LS_AAW, ref m_Sch_AAW, ref m_Sch_FPF, ref fpfOnPrem, ref m_Remaining, ref m_Freq, ref m_IsLS, ref m_IsSched, ref m_IsTrf, ref m_trf_SchDate, ref m_trf_CurYear);

                    decimal funcThisYear = 0;
                    decimal funcNextYear = 0;

                    int curYear = 0;
                    int nxtYear = 0;
                    int noPays = 0;


                    decimal LSAmt = 0;
                    decimal SchAmt = 0;
                    decimal curYrSchAmt = 0;
                    decimal nxtYrSchAmt = 0;

                    // The net LS amount goes into this year's bucket when its entry date is in the
                    // current tax year, and otherwise into next year's bucket, including for an
                    // entry date in an earlier year.
                    if (m_IsLS)
                    {
                        if (IncludeLSInCalc)
                        {
                            LSAmt = GetLumpSumNetAmount(LSPayment, m_LS_AAW);

                            if ((m_LSDoE >= GetTaxYearStart(DateTime.Now)) && (m_LSDoE <= GetTaxYearEnd(DateTime.Now)))
                            {
                                funcThisYear = LSAmt;
                            }
                            else
                            {
                                funcNextYear = LSAmt;
                            }
                        }
                    }

                    if (m_IsSched)
                    {
                        curYear = 0;
                        nxtYear = 0;
                        // Without an LS agreement, the count is the payments left from the
                        // increase date to the end of its tax year; with one, a full year's count
                        // replaces it.
                        noPays = GetRemainingPayments(m_APIDt, m_Freq);
                        bool isStdSchCalc = false;

                        if(m_IsLS)
                        {
                            if(m_Freq == Frequencies.Monthly)
                            {
                                noPays = 12;
                            }
                            else if (m_Freq == Frequencies.Quarterly)
                            {
                                noPays = 4;
                            }
                            else if (m_Freq == Frequencies.HalfYearly)
                            {
                                noPays = 2;
                            }
                            else
                            {
                                noPays = 1;
                            }

                            // When the recurring entry is in another tax year and after the LS
                            // entry, curYear becomes GetRemainingPayments from the recurring entry
                            // date, because noPays − (noPays − x) equals x; nxtYear stays 0
                            // throughout.
                            isStdSchCalc = (m_SchDoE >= GetTaxYearStart(m_LSDoE)) && (m_SchDoE <= GetTaxYearEnd(m_LSDoE));
                            if(!isStdSchCalc && (m_SchDoE > m_LSDoE))
                            {
                                curYear = noPays -( noPays-GetRemainingPayments(m_SchDoE, m_Freq));
                            }
                        }

                        // Net recurring total for a year: monthly, with 1000 a payment and an LS
                        // fraction of 0.02, gives 1000 × 0.98 × 12 = 11760. With a fee on premium,
                        // the first payment counts as SchPayment less the fee instead.
                        if ((SchPayment <= 0) || (!fpfOnPrem))
                        {
                            curYrSchAmt = SchPayment * (1 - m_LS_AAW) + SchPayment * (noPays - 1) * (1 - m_LS_AAW);
                        }
                        else
                        {
                            curYrSchAmt = SchPayment - m_Sch_FPF + SchPayment * (noPays - 1) * (1 - m_LS_AAW);
                        }

                        // The next-year amount covers only the curYear payments, net of the LS
                        // fraction.
                        nxtYrSchAmt = (curYear * SchPayment + nxtYear * SchPayment) * (1 - m_LS_AAW);

                        // If the LS entry falls after the current tax year, the whole recurring
                        // total moves to next year's bucket.
                        if (m_LSDoE > GetTaxYearEnd(DateTime.Now))
                        {
                            nxtYrSchAmt = curYrSchAmt;
                            curYrSchAmt = 0;
                        }

                    }


                    // parDateOfEntry only chooses which bucket is returned, by comparing it with
                    // the current tax year.
                    if ((parDateOfEntry >= GetTaxYearStart(DateTime.Now)) && (parDateOfEntry <= GetTaxYearEnd(DateTime.Now)))
                    {
                        funcResult = funcThisYear + curYrSchAmt;
                    }
                    else
                    {
                        funcResult = funcNextYear + nxtYrSchAmt;
                    }
                }
            }

            return funcResult;
        }

        /// <summary>
        /// How much is still available for investment
        /// </summary>
        public virtual decimal TaxFreeMaxAnnualLimit(DateTime parDateOfEntry)
        {
            // The limit starts at 46000 whatever parDateOfEntry is; only the TRF code can reduce
            // it.
            decimal taxFreeComp = 46000;

            if (Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                // The first Transfer agreement of this product is used, and its contribution
                // counts only when its entry date is in the tax year of parDateOfEntry; a null
                // entry date makes both comparisons false, so there is no reduction. A
                // contribution of 30000 leaves 16000.
                var trfAgr = Agreements.FirstOrDefault(agreement => agreement.Info.Type == Reference.Shared.AgreementType.Transfer) as TransferAgreement;

                if (trfAgr != null)
                {
                    //A current-year transfer reduces the available lump sum amount (this amount cannot become negative).
                    if ((trfAgr.DateOfEntry >= GetTaxYearStart(parDateOfEntry)) && (trfAgr.DateOfEntry <= GetTaxYearEnd(parDateOfEntry)))
                    {
                        taxFreeComp = Math.Max(taxFreeComp - (trfAgr.CurrentYearContribution ?? 0), 0);
                    }
                }
            }

            return taxFreeComp;
        }
      
        /// <summary>
        /// Check if current future investments exceed 46000
        /// </summary>
        public virtual bool IsTaxFreeOverflow(DateTime parDateOfEntry, bool IncludeLSInCalc)
        {
            // Overflow means the net amount exceeds the limit by more than a cent: against 46000,
            // a net of 46000.01 is not an overflow but 46000.02 is.
            decimal FrmNetAmt = GetTaxFreeNetAmount(parDateOfEntry, IncludeLSInCalc);
            return FrmNetAmt > (TaxFreeMaxAnnualLimit(parDateOfEntry) + 0.01M);
        }

        /// <summary>
        /// Check if current future investments are 95% of 46000
        /// </summary>
        public virtual bool IsTaxFreeMaxed(DateTime parDateOfEntry, bool IncludeLSInCalc)
        {
            // Maxed means at least 95% of the limit, which is 43700 for a limit of 46000, so any
            // overflowing amount is also maxed.
            decimal FrmNetAmt = GetTaxFreeNetAmount(parDateOfEntry, IncludeLSInCalc);
            return FrmNetAmt >= (0.95M * TaxFreeMaxAnnualLimit(parDateOfEntry));
        }


        [Rule("Included")]
        public virtual void RuleInstitutionNotAllowed(InvestmentProduct sender, Rule e)
        {
            // cnt is used without a null check, so the rule needs a Contract parent to run.
            Contract cnt = GetParent<Contract>();
            var isEldaLix = Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO || Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF;
            // For EldaLix codes, a change notification for Party is raised on the first CP role;
            // the rule never sets e.Status.
            var m_Role = cnt.Roles.FirstOrDefault(itm => itm.Info.Type == EvvaRex.SalesGear.Domain.Work.Roles.Info.RoleType.CP);

            if (m_Role != null)
            {
                if (isEldaLix)
                {
                    m_Role.OnPropertyChanged("Party");
                }
            }
        }

        //####################################AGREEMENTS############################################

        [CollectionRule("Agreements","Payment")]
        public virtual void RuleCombinedTransferSingleValue(object sender, Rule e)
        {
            // Applies only to the TRF code, and only when the product has single, recurring and
            // transfer agreements.
            if (Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
            {
                var m_Sng = Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Single);
                var m_Rec = Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Recurring);
                var m_Trf = Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Transfer);

                if ((m_Sng != null) && (m_Rec != null) && (m_Trf != null))
                {
                    if ((m_Trf.Included) && (m_Sng.Included))
                    {
                        // Adding two nullable payments gives null if either is null; the
                        // comparison is then false and the rule reports Valid. A total of 2000 +
                        // 2500 = 4500 is below 5000, so without an included recurring agreement
                        // the rule is Incomplete; an included recurring agreement makes any total
                        // Valid.
                        var payAmt = m_Sng.Payment + m_Trf.Payment;

                        if ((payAmt < CombinedPay) && (payAmt != null) && (!m_Rec.Included))
                        {
                            e.Message = Work.Properties.Resources.Transfer_Lumpsum_Combined_Value;
                            e.Status = Status.Incomplete;
                            return;
                        }
                        else
                        {
                            e.Status = Status.Valid;
                            return;
                        }
                           
                    }
                    else if (!m_Sng.Included && !m_Rec.Included)
                    {
                        // When neither the single nor the recurring agreement is included, a
                        // transfer payment below 5000 is raised to 5000 and the rule is Valid;
                        // every other combination leaves e.Status as it was.
                        if (m_Trf.Payment < CombinedPay && m_Trf.Payment != null)
                        {
                            m_Trf.Payment = CombinedPay;
                            e.Status = Status.Valid;
                        }
                    }
                }            
            }
        }

        [CollectionRule("Agreements", new string[] { "Included", "Payment", "DateOfEntry" })]
        [Rule("MaxedOut", "Included")]
        public virtual void RuleCheckifProdMaxedOut(object sender, Rule e)
        {
            // Decides whether the EldaLix agreements break the annual limit; it returns with
            // e.Status untouched when there is no Contract parent or the code is not an EldaLix
            // code.
            Contract cnt = GetParent<Contract>();
            if (cnt == null)
            {
                return;
            }

            if ((Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO) || (Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF))
            {
                // oServ_* flags mark an overflow past the limit and oMax_* flags mark reaching 95%
                // of it; bMaxSch tests the recurring agreement without the LS amount, and bMaxLs
                // tests whether the net LS payment alone reaches 46000.
                bool oServ_Ls = false;
                bool oServ_Sch = false;
                bool bMaxLs = false;
                bool bMaxSch = false;
                bool oMax_Ls = false;
                bool oMax_Rec = false;
                bool oServ_Trf = false;
                bool oMax_Trf = false;
                decimal adminPerc = 0;
                decimal calcTtlValue = 0;

                // The first agreement of each type is used; an as cast gives null for an agreement
                // of another class, and the isPos flags treat that as absent.
                SingleAgreement prod_SngAgreement = Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single) as SingleAgreement;
                RecurringAgreement prod_RecAgreement = Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring) as RecurringAgreement;
                TransferAgreement prod_TrfAgreement = Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Transfer) as TransferAgreement;

                bool isPosTrf = ((prod_TrfAgreement != null) && (prod_TrfAgreement.Included));
                bool isPosSng = ((prod_SngAgreement != null) && (prod_SngAgreement.Included));
                bool isPosSch = ((prod_RecAgreement != null) && (prod_RecAgreement.Included));

                if ((Included))
                {
                    if (isPosTrf)
                    {
                        // A null contribution compares as false.
                        oServ_Trf = prod_TrfAgreement.CurrentYearContribution >= 46000;
                    }

                    if (isPosSng)
                    {
                        // The (DateTime) casts throw InvalidOperationException if the included
                        // agreement has no entry date.
                        oServ_Ls = IsTaxFreeOverflow((DateTime)prod_SngAgreement.DateOfEntry, true);
                        oMax_Ls = IsTaxFreeMaxed((DateTime)prod_SngAgreement.DateOfEntry, true);


                        // The AsAndWhenRemuneration percentage becomes a fraction; without such a
                        // remuneration, adminPerc stays 0 and the whole payment counts. A payment
                        // of 50000 at 4 gives 48000, which sets bMaxLs.
                        var sngRmns = prod_SngAgreement.Remunerations.FirstOrDefault(rem => rem.RemunerationAgreementInfo.Info.Code == Reference.Shared.RemunerationCodes.AsAndWhenRemuneration);

                        if (sngRmns != null)
                        {
                            adminPerc = (decimal)(sngRmns.CalculatedPercentage / 100);
                        }

                        calcTtlValue = GetLumpSumNetAmount(prod_SngAgreement.Payment ?? 0, adminPerc);

                        bMaxLs = (calcTtlValue >= 46000);

                    }

                    if (isPosSch)
                    {
                        oServ_Sch = IsTaxFreeOverflow((DateTime)prod_RecAgreement.DateOfEntry, true);
                        // bMaxSch repeats the overflow test with the LS amount left out, so it
                        // flags a recurring agreement that exceeds the limit on its own.
                        bMaxSch = IsTaxFreeOverflow((DateTime)prod_RecAgreement.DateOfEntry, false);
                        oMax_Rec = IsTaxFreeMaxed((DateTime)prod_RecAgreement.DateOfEntry, true);

                    }
                    
                    
                    if(isPosTrf && isPosSng)
                    {
                        // oMax_Trf adds this year's transfer contribution to the net LS amount, so
                        // 30000 plus a net 16000 reaches 46000; a null contribution gives false.
                        oMax_Trf = ((prod_TrfAgreement.CurrentYearContribution + calcTtlValue) >= 46000);
                    }
                }

                if (!Included || (!oMax_Ls && !oMax_Rec))
                {
                    // Below code is to remove validation error on maxed out premium product  If  3C Dealsheet current processed
                    foreach (var item in cnt.Products)
                    {
                        // For each included product with the SA_LISP_TELRIVIO code, a recurring
                        // payment below 500 times the frequency's Divider gets a Payment
                        // notification and skips the single check; otherwise a single payment
                        // below 5000 with no recurring agreement included gets one.
                        bool isCMA = (item.Info.ProductCode == Reference.Shared.ProductCodes.SA_LISP_TELRIVIO);
                        if (isCMA && item.Included)
                        {

                            if (prod_RecAgreement.Included)
                            {
                                if (prod_RecAgreement.Payment < (500 * (int)prod_RecAgreement.Frequency.Divider))
                                {
                                    prod_RecAgreement.OnPropertyChanged("Payment");
                                    continue;
                                }
                            }

                            if (prod_SngAgreement.Included)
                            {
                                if (prod_SngAgreement.Payment < 5000 && prod_SngAgreement.Payment != null)
                                {
                                    if (prod_RecAgreement.Included == false)
                                    {
                                        prod_SngAgreement.OnPropertyChanged("Payment");
                                    }
                                }
                            }
                        }
                    }
                }

                // Valid is the default from here on; only the messages below can change it to
                // Incomplete.
                e.Status = Status.Valid;

                bool m_IsCurrentYearLS = false;
                bool m_IsCurrentYearSch = false;
                bool m_IsCurrentYearBoth = false;

                if (Included)
                {
                    // The current-year flags compare the LS and recurring entry dates with the
                    // transfer's tax year; they stay false without an included transfer.
                    if (isPosTrf)
                    {
                        m_IsCurrentYearLS = (isPosSng) && (prod_SngAgreement.DateOfEntry >= GetTaxYearStart((DateTime)prod_TrfAgreement.DateOfEntry)) && (prod_SngAgreement.DateOfEntry <= GetTaxYearEnd((DateTime)prod_TrfAgreement.DateOfEntry));
                        m_IsCurrentYearSch = (isPosSch) && (prod_RecAgreement.DateOfEntry >= GetTaxYearStart((DateTime)prod_TrfAgreement.DateOfEntry)) && (prod_RecAgreement.DateOfEntry <= GetTaxYearEnd((DateTime)prod_TrfAgreement.DateOfEntry));
                        m_IsCurrentYearBoth = m_IsCurrentYearLS && m_IsCurrentYearSch;
                    }
                }

                if (Included)
                {
                    // Once the transfer alone has reached the limit, a transfer-only product
                    // returns Valid, and one whose LS or recurring entry shares the transfer's tax
                    // year is Incomplete.
                    if ((isPosTrf) && (oServ_Trf))
                    {
                        bool isTrfOnly = !isPosSng && !isPosSch;

                        if (isTrfOnly)
                        {
                            return;
                        }

                        if (m_IsCurrentYearLS || m_IsCurrentYearSch)
                        {
                            e.Message = Work.Properties.Resources.agree_TELRIVIO_TRF_MaxedOut;
                            e.Status = Status.Incomplete;
                            return;
                        }
                    }
                }

                // The overflow message is built only when one of the four overflow flags is set.
                if (Included && (oServ_Sch || oServ_Ls || bMaxSch || bMaxLs))
                {
                    DateTime m_LSDoE = DateTimeService.CurrentDate;
                    DateTime m_SchDoE = DateTimeService.CurrentDate;

                    decimal m_LSExcess = 0M;
                    decimal m_SchExcess = 0M;
                    decimal m_LSAmt = 0M;
                    decimal m_SchAmt = 0M;
                    decimal m_overLSAmt = 0;
                    decimal m_overSchAmt = 0;
                    decimal calcFPF = 0;

                    decimal maxTrfOver = 0;

                    bool m_IsLSoverflow = false;
                    bool m_IsSchOverflow = false;
                    // DoTaxFreeMaxCalc runs twice and calcFPF is scratch. The first call, not in
                    // MaxoutOnSchedule mode, leaves its Sch result in calcFPF, which is kept as
                    // maxTrfOver. The second call writes its LS result into calcFPF and its Sch
                    // result into m_SchAmt, and its overflows replace those of the first call.
                    DoTaxFreeMaxCalc(ref m_LSAmt, ref calcFPF, ref m_overLSAmt, ref m_overSchAmt, false);
                    maxTrfOver = calcFPF;
                    DoTaxFreeMaxCalc(ref calcFPF, ref m_SchAmt, ref m_overLSAmt, ref m_overSchAmt, true);

                    if (isPosSng)
                    {
                        // Excess is the entered payment minus the fitting amount; .Value throws if
                        // the payment or the entry date is missing.
                        m_LSExcess = prod_SngAgreement.Payment.Value - m_LSAmt;
                        m_LSDoE = prod_SngAgreement.DateOfEntry.Value;
                        m_IsLSoverflow = true;
                    }

                    if (isPosSch)
                    {
                        m_SchExcess = prod_RecAgreement.Payment.Value - m_SchAmt;
                        m_SchDoE = prod_RecAgreement.DateOfEntry.Value;
                        m_IsSchOverflow = true;
                    }

                    string overflowMessage = "";

                    // The two overflow flags only mirror which agreements are included, so this
                    // branch handles the case where both LS and recurring are present.
                    if ((m_IsSchOverflow) && (m_IsLSoverflow))
                    {
                        // Both entries in the transfer's tax year: the recurring line depends on
                        // oMax_Trf, and an LS line then reports the balance left after the
                        // transfer.
                        if (m_IsCurrentYearBoth)
                        {
                            if (bMaxSch || oMax_Rec)
                            {
                                if (oMax_Trf)
                                {
                                    // maxTrfOver is the Sch result of the first calculation: 0 or
                                    // less gives the zero message, and otherwise it is shown when
                                    // bMaxSch is set.
                                    if (maxTrfOver <= 0)
                                    {
                                        overflowMessage = Work.Properties.Resources.agree_TELRIVIO_TRF_SchZero;
                                    }
                                    else if (bMaxSch)
                                    {
                                        overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_TRF_SchMaxed, maxTrfOver);
                                    }
                                }
                                else if ((m_SchExcess > 0))
                                {
                                    overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_TRF_Overflow, "regular", m_SchAmt);
                                }
                            }

                            if ((bMaxLs) || (oMax_Trf))
                            {
                                // Balance after the transfer: 46000 − 40000 = 6000 is reported,
                                // while 45500 leaves 500, which is below 1000, counts as 0 and
                                // selects the zero message.
                                decimal? calcTrfBalAmt = 46000 - prod_TrfAgreement.CurrentYearContribution;
                                if (calcTrfBalAmt < 1000)
                                {
                                    calcTrfBalAmt = 0;
                                }

                                if (overflowMessage != "")
                                {
                                    overflowMessage = overflowMessage + "\r\n";
                                }

                                if (calcTrfBalAmt <= 0)
                                {
                                    overflowMessage = overflowMessage + Work.Properties.Resources.agree_TELRIVIO_TRF_LSZero;
                                }
                                else
                                {
                                    overflowMessage = overflowMessage + string.Format(Work.Properties.Resources.agree_TELRIVIO_TRF_LSMaxed, calcTrfBalAmt);
                                }
                            }

                            if (overflowMessage != "")
                            {
                                // The heading is put in front only when some line was produced.
                                overflowMessage = Work.Properties.Resources.agree_TELRIVIO_TRF_Combo_Head + "\r\n" + overflowMessage;
                            }
                        }
                        else
                        {
                            // Otherwise the LS entry date is checked against the recurring entry's
                            // tax year.
                            bool m_IsLSCalc = ((m_IsLSoverflow) && (m_LSDoE != null) && (m_LSDoE >= GetTaxYearStart(m_SchDoE)) && (m_LSDoE <= GetTaxYearEnd(m_SchDoE)));
                            if (!m_IsLSCalc)
                            {
                                // LS in a later tax year: the recurring overflow is reported when
                                // the recurring side is maxed, and the LS line gives next year's
                                // excess over the limit for the LS entry date.
                                if (m_LSDoE > m_SchDoE)
                                {
                                    if (oMax_Rec && m_SchExcess > 0)
                                    {
                                        overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_Overflow, "regular", m_SchAmt);
                                    }

                                    if (oServ_Ls && m_LSExcess > 0)
                                    {
                                        if (overflowMessage != "")
                                        {
                                            overflowMessage = overflowMessage + "\r\n";
                                        }

                                        // m_overflow is the net amount for the LS entry date minus
                                        // the limit at that date, so it is net of remuneration,
                                        // unlike m_LSExcess.
                                        decimal m_overflow = GetTaxFreeNetAmount(m_LSDoE, true) - TaxFreeMaxAnnualLimit(m_LSDoE);
                                        overflowMessage = overflowMessage + string.Format(Work.Properties.Resources.agree_TELRIVIO_CombOverflow_LSNextYear, m_overflow);
                                    }
                                }
                                else
                                {
                                    // LS in an earlier tax year: each side with an excess gets its
                                    // own overflow line.
                                    if (m_SchExcess > 0)
                                    {
                                        overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_Overflow, "regular", m_SchAmt);
                                    }

                                    if (m_LSExcess > 0)
                                    {
                                        if (overflowMessage != "")
                                        {
                                            overflowMessage = overflowMessage + "\r\n";
                                        }

                                        overflowMessage = overflowMessage + string.Format(Work.Properties.Resources.agree_TELRIVIO_Overflow, "lump sum", m_LSAmt);
                                    }
                                }
                            }
                            else if ((m_LSExcess > 0) && (m_SchExcess > 0))
                            {
                                //Message to raise lumpsum is overflow due to overflow combination transfer
                                string trfString = "";

                                // Same tax year with both sides in excess: one combined message,
                                // prefixed with the transfer text when a transfer is included.
                                if (isPosTrf)
                                {
                                    trfString = "transfer, ";
                                }

                                overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_CombinedOverflow, trfString, m_SchAmt, m_LSAmt);
                            }
                        }
                    }
                    else if (!m_IsLSoverflow)
                    {
                        // Only the recurring agreement is included.
                        if (m_SchExcess > 0)
                        {
                            overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_Overflow, "regular", m_SchAmt);
                        }
                    }
                    else if (!m_IsSchOverflow && m_LSExcess > 0)
                    {
                        // Only the single agreement is included.
                        overflowMessage = string.Format(Work.Properties.Resources.agree_TELRIVIO_Overflow, "lump sum", m_LSAmt);
                    }

                    // An empty message leaves the Valid status set earlier.
                    if (overflowMessage != "")
                    {
                        e.Status = Status.Incomplete;
                        e.Message = overflowMessage;
                    }
                }
            }

        }


        [Rule("HasExistingEldaLixPlan")]
        [Extra("Included")]
        public virtual void RuleCompleteHasExistingEldaLixPlan(Product sender, Rule e)
        {
            // Valid unless the product is included with an EldaLix code and the answer is null or
            // true; an answer of false passes.
            e.Status = Status.Valid;
            if (Included)
            {
                var isEldaLix = Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO || Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF;

                if (isEldaLix)
                {
                    if (HasExistingEldaLixPlan == null)
                    {
                        e.GroupTitle = ToString();
                        e.Title = Work.Properties.Resources.prod_EldaLixProdDetails;
                        e.Message = Work.Properties.Resources.prod_SpecifyHasExistingEldaLix;
                        e.Status = Status.Incomplete;
                    }
                    else if (HasExistingEldaLixPlan == true)
                    {
                        // A yes answer is Incomplete, with the message chosen by whether the code
                        // is SA_LIFE_TELRIVIO or the TRF variant.
                        e.GroupTitle = ToString();
                        e.Title = Work.Properties.Resources.prod_EldaLixProdDetails;
                        if (Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO)
                        {
                            e.Message = Work.Properties.Resources.prod_OnlyOneEldaLix;
                        }
                        else
                        {
                            e.Message = Work.Properties.Resources.prod_OnlyOneEldaLixTRF;
                        }
                        e.Status = Status.Incomplete;
                    }
                }
            }
        }


        [State("SourceOfMoney")]
        public virtual void StateSourceOfMoney(Product sender, PropertyState e)
        {
            // The field states come straight from Info, so the product configuration decides how
            // each of these fields is presented.
            e.State = Info.StateSourceOfMoney;
        }

        [State("CMATopUpMonth")]
        public virtual void StateCMATopUpMonth(Product sender, PropertyState e)
        {
            e.State = Info.StateCMATopUpMonth;
        }

        [State("FundRedistribution")]
        public virtual void StateFundRedistribution(Product sender, PropertyState e)
        {
            e.State = Info.StateFundRedistribution;
        }

        [State("Roles")]
        public virtual void StateRoles(Product sender, PropertyState e)
        {
            // Roles is ReadOnly when Info does not require a product role; otherwise it is
            // Mandatory with tab headings for an included product and Hidden for an excluded one.
            e.State = State.ReadOnly;

            if (!Info.AtLeastOneProductRoleRequired)
                return;

            if (Included)
            {
                e.GroupTitle = ToString();
                e.Title = Work.Properties.Resources.prod_TabHeading;
                e.DisplayName = (string)Info.RoleText;
                e.State = State.Mandatory;
            }
            else
            {
                e.State = State.Hidden;
            }
        }

        [State("HasExistingEldaLixPlan")]
        public virtual void StateHasExistingEldaLixPlan(Product sender, PropertyState e)
        {
            // ReadOnly for codes that are not EldaLix; for EldaLix codes, Info supplies the state
            // while the product is included, and Optional applies otherwise.
            e.State = State.ReadOnly;
            var isEldaLix = Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO || Info.ProductCode == Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF;

            if (isEldaLix)
            {
                e.State = Included == true ? Info.StateExistingEldaLixPlan : State.Optional;
            }
        }
    }
}
