/*
 * Supplies the conditions and formatted values for an annuity quotation report built from a work
 * item, its contract and the product's withdrawals and funds. Methods that return a list of
 * ReportingContext act as conditions or repeaters: an empty list, one entry, or one entry per band
 * or projection year. Methods that take a context and a format string return display text.
 * InitializeReport must run first: it sets the age, transaction date, annuity type, escalation
 * rate, safe income percentage and drawdown threshold bands that most other methods read. WhenRISP
 * clears the RISP running totals. SafetyFeePerc then adds to them, and the average methods read
 * them, so they must be evaluated in that order.
 */
using System;
using System.Collections.Generic;
using System.Resources;

using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    /// <summary>
    /// Report provider for the three annuity products identified by product code. It keeps
    /// per-report state filled in by InitializeReport and by fund-level methods as they are
    /// evaluated.
    /// </summary>
    public class ULAReport : GalaxyCommonReport
    {
        ResourceManager resMgr;
        /// <summary>
        /// Age bands of drawdown thresholds, built once in InitializeReport and handed out one per
        /// context by ThresholdValues.
        /// </summary>
        IList<ThresholdDetails> _thresholdDetails;
        /// <summary>
        /// Static, so one helper is shared by every instance of this report; it is created lazily
        /// by the first InitializeReport call. SafetyFeePerCategory uses it directly and therefore
        /// depends on that call having happened.
        /// </summary>
        static SafetyIncomeCodeHelper _safetyIncomeCodeHelper;

        /// <summary>
        /// Count of funds whose safety fee has been emitted since WhenRISP reset it; it is the
        /// divisor in the trail fee averages.
        /// </summary>
        int _numberOfRISPFundsToAverage { get; set; }
        /// <summary>
        /// Safe income rate as a whole percentage (5 means 5%), looked up once from age, gender,
        /// annuity type and escalation.
        /// </summary>
        decimal _safeIncomePercentage { get; set; }
        DateTime _transactionDate { get; set; }
        int _ageOfContractingParty { get; set; }
        GuaranteedAnnuityType _annuityType { get; set; }
        decimal _escalationRate { get; set; }

        /// <summary>
        /// At most one of these three flags is true, because each compares the same product code
        /// against a different constant.
        /// </summary>
        bool _isULA;
        bool _isNULA;
        bool _isRISP;

        public ULAReport(WorkItem rootEntity, Contract contract, string culture, Territory territory)
            : base(rootEntity, contract, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
            _thresholdDetails = new List<ThresholdDetails>();
        }

        /// <summary>
        /// Initialise report variables for efficiency
        /// </summary>
        protected override void InitializeReport()
        {
            // The base initialisation runs first because the agreement, product, contracting party
            // and cpGender read below come from it.
            base.InitializeReport();

            if (_safetyIncomeCodeHelper == null)
                _safetyIncomeCodeHelper = new SafetyIncomeCodeHelper();

            // Age is taken at the single payment agreement's entry date, not today's date, so
            // every figure in the report is keyed to that date; a missing DateOfEntry makes .Value
            // throw.
            _transactionDate = GalaxySinglePaymentAgreement.DateOfEntry.Value;
            _ageOfContractingParty = NaturalContractingParty.AgeLastBirthday(_transactionDate);
            _escalationRate = 0;

            _isULA = GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_ULA01_ANNUITY;
            _isNULA = GalaxyProduct.Info.ProductCode == ProductCodes.NAM_LISP_ULN01_ANNUITY;
            _isRISP = GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_ISP01_ANNUITY;

            // Every GuaranteedWithdrawal overwrites the two fields, so the last one in the list
            // wins. With none, _annuityType stays null and _escalationRate stays 0, and the
            // lookups below receive those values.
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal is GuaranteedWithdrawal)
                {
                    _annuityType = (withdrawal as GuaranteedWithdrawal).GuarType;
                    _escalationRate = (withdrawal as GuaranteedWithdrawal).EscalationRate ?? 0;
                }
            }
            _safeIncomePercentage = _safetyIncomeCodeHelper.GetSafeIncome(_ageOfContractingParty, cpGender,
                                                                          _annuityType, _escalationRate) ?? 0;

            // Builds threshold bands by walking each age from the current age to 120. A band
            // closes when the threshold rises, when it falls to zero after being positive, or at
            // age 120. Example with thresholds 5, 5, 6, 0 for ages 65 to 68: at 67 the rise closes
            // band 65–66 at 5. At 68 the drop to zero closes band 67–68 at 6 and the method
            // returns. A fall that stays above zero does not split a band.
            decimal currentThreshold = 0;
            decimal previousThreshold = 0;
            int _minimumAge = _ageOfContractingParty; 

            const int _lastAge = 120;
            for (int age = _ageOfContractingParty; age <= _lastAge; age++)
            {
                currentThreshold = _safetyIncomeCodeHelper.GetDrawdownThresholdForReport(age, cpGender,
                                                                          _annuityType, _escalationRate) ?? 0;
                // The previousThreshold != 0 test keeps the first age from opening a band, since
                // previousThreshold starts at 0.
                if (currentThreshold > previousThreshold && previousThreshold != 0)
                {
                    ThresholdDetails details = new ThresholdDetails(_minimumAge, age-1, previousThreshold);
                    _thresholdDetails.Add(details);
                    _minimumAge = age;
                }
                
                // The closing band records previousThreshold, not the current value. At the zero
                // drop the current value is 0; at age 120 the value looked up for 120 is never
                // stored. If every lookup is 0, a single band from the start age to 120 with 0 is
                // added.
                if (currentThreshold == 0 && previousThreshold > 0 || age == _lastAge)
                {
                    ThresholdDetails details = new ThresholdDetails(_minimumAge, age, previousThreshold);
                    _thresholdDetails.Add(details);
                    // Returning here ends InitializeReport, so nothing may be placed after the
                    // loop expecting to run.
                    return;
                }

                previousThreshold = currentThreshold;
            }
        }

        /// <summary>
        /// Condition: one entry only for the ULA or RISP product whose source of money is Dir135;
        /// NULA never qualifies here.
        /// </summary>
        public IList<ReportingContext> WhenDirective135(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            bool directive135 = GalaxyProduct.SourceOfMoney == SourceOfMonies.Dir135;
            if (_isULA || _isRISP)
            {
                if (directive135)
                {
                    toReturn.Add(context);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Complement of WhenDirective135, except that NULA is also accepted when its source of
        /// money is not Dir135.
        /// </summary>
        public IList<ReportingContext> WhenNotDirective135(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            if (_isULA || _isRISP || _isNULA)
            {
                if (GalaxyProduct.SourceOfMoney != SourceOfMonies.Dir135)
                {
                    toReturn.Add(context);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Condition: one entry when the party's marginal tax rate is below the minimum average
        /// rate from GetMinimumTaxRate. Both are whole percentages, so they compare directly. With
        /// no natural contracting party the list is empty.
        /// </summary>
        public IList<ReportingContext> WhenTaxRateBelowLegal(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            if (NaturalContractingParty != null)
            {
                decimal _cpMarginalTaxRate = NaturalContractingParty.Tax.MarignalTaxRate;
                decimal _minimumTaxRate = GetMinimumTaxRate();
                if (_cpMarginalTaxRate < _minimumTaxRate)
                {
                    toReturn.Add(context);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Wraps the agreement found by CheckOnFundType in a typed context, so the nested section
        /// can reach that agreement; a null result yields an empty list.
        /// </summary>
        public IList<ReportingContext> WhenNamFundPresent(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            Agreement agreement = CheckOnFundType(FundTypeCheck.NamFundPresent);
            if (agreement != null)
            {
                toReturn.Add(new TypedReportingContext<Agreement>(agreement, context));
            }

            return toReturn;
        }

        public IList<ReportingContext> WhenRSAFundPresent(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            Agreement agreement = CheckOnFundType(FundTypeCheck.RSAFundPresent);
            if (agreement != null)
            {
                toReturn.Add(new TypedReportingContext<Agreement>(agreement, context));
            }

            return toReturn;
        }

        /// <summary>
        /// Adds the same context once per included withdrawal that uses CMA, so two such
        /// withdrawals give two entries.
        /// </summary>
        public IList<ReportingContext> WhenCMAIncomeOption(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if(withdrawal != null && withdrawal.Included && withdrawal.UseCMA)
                {
                    toReturn.Add(context);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Condition for the ULA and NULA products; RISP is excluded and has its own WhenRISP.
        /// </summary>
        public IList<ReportingContext> WhenRIP(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            if (_isULA || _isNULA)
            {
                toReturn.Add(context);
            }

            return toReturn;
        }

        /// <summary>
        /// Besides acting as the RISP condition, this resets the fee accumulators. It must be
        /// evaluated before SafetyFeePerc and the average fee methods, or totals from an earlier
        /// section would carry over.
        /// </summary>
        public IList<ReportingContext> WhenRISP(ReportingContext context)
        {
            AMFPercentage = 0;
            TrailRemunerationFeePerc = 0;
            TotalTrailFeePerc = 0;
            _numberOfRISPFundsToAverage = 0;

            List<ReportingContext> toReturn = new List<ReportingContext>();

            if (_isRISP)
            {
                toReturn.Add(context);
            }

            return toReturn;
        }

        public IList<ReportingContext> WhenJointLife(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            if (_annuityType != null && _annuityType == GuaranteedAnnuityTypes.JointLife)
            {
                toReturn.Add(context);
            }

            return toReturn;
        }

        /// <summary>
        /// Marginal tax rate scaled from a whole percentage to a fraction, so a format like "P0"
        /// prints 40 as "40%".
        /// </summary>
        public string TaxRate(ReportingContext context, string formatStr)
        {
            return (GetTaxRate() / 100).ToString(formatStr);
        }

        /// <summary>
        /// Returns 0 when there is no natural contracting party; GetProjections and the tax amount
        /// methods use this value as their tax rate.
        /// </summary>
        protected decimal GetTaxRate()
        {
            decimal _cpMarginalTaxRate = 0;

            if (NaturalContractingParty != null)
            {
                _cpMarginalTaxRate = NaturalContractingParty.Tax.MarignalTaxRate;
            }
            return _cpMarginalTaxRate;
        }

        /// <summary>
        /// Uses the VAT rate of the first fund whose core fund territory is South Africa, scaled to
        /// a fraction. Returns an empty string if no fund matches.
        /// </summary>
        public string VATPerc(ReportingContext context, string formatStr)
        {
            foreach (Fund fund in GalaxySinglePaymentAgreement.Funds)
            {
                if (fund.Info.ContractGroupFundInfo.CoreFund.Territory == Territories.SouthAfrica)
                {
                    decimal _vatRatePer = (fund.Info.ContractGroupFundInfo.CoreFund.Territory.VATRate / 100);
                    return _vatRatePer.ToString(formatStr);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Maps the primary intermediary's sales channel id to a label: ids 1, 2 and 9 share one
        /// label, and any unlisted id gives an empty string. formatStr is not used.
        /// </summary>
        public string IntermediaryTypeLong(ReportingContext context, string formatStr)
        {
            int _intermediaryType = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id;
            switch (_intermediaryType)
            {
                case 5 :
                    return ReportingResources.MandatedAgent;
                case 0 :
                    return ReportingResources.Broker;
                case 1 : 
                    return ReportingResources.FinancialAdviser;
                case 9 : 
                    return ReportingResources.FinancialAdviser;
                case 2 : 
                    return ReportingResources.FinancialAdviser;
                default :
                    return String.Empty;
            }
        }

        /// <summary>
        /// The zero check only skips a division that would leave 0 unchanged; the result is always
        /// a fraction for percentage formatting.
        /// </summary>
        public string MinimumTaxRate(ReportingContext context, string formatStr)
        {
            decimal _taxRate = GetMinimumTaxRate();
            if (_taxRate != 0)
            {
                _taxRate = _taxRate / 100;
            }
            return _taxRate.ToString(formatStr);
        }

        /// <summary>
        /// Only the first included withdrawal is used. A null Percentage is shown as 0, and a
        /// positive one is scaled, so 7.5 becomes 0.075.
        /// </summary>
        public string IncomePerc(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    decimal _incPer = withdrawal.Percentage ?? 0;
                    if (_incPer > 0)
                    {
                        _incPer = _incPer / 100;
                    }
                    return _incPer.ToString(formatStr);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Same as IncomePerc but skips included withdrawals that are not InvestmentWithdrawal, so
        /// a guaranteed withdrawal earlier in the list is passed over.
        /// </summary>
        public string RISPIncomePerc(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included && withdrawal is InvestmentWithdrawal)
                {
                    InvestmentWithdrawal investmentWithdrawal = withdrawal as InvestmentWithdrawal;
                    decimal _incPer = investmentWithdrawal.Percentage ?? 0;
                    if (_incPer > 0)
                    {
                        _incPer = _incPer / 100;
                    }
                    return _incPer.ToString(formatStr);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The first included withdrawal that either uses CMA (resource label) or is an
        /// InvestmentWithdrawal (its allocation type name) decides the text. Included withdrawals
        /// matching neither are skipped.
        /// </summary>
        public string IncomeOption(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    if (withdrawal.UseCMA)
                    {
                        return ReportingResources.IncOpt_CMA;
                    }
                    else if (withdrawal is InvestmentWithdrawal)
                    {
                        InvestmentWithdrawal invWithdrawal = withdrawal as InvestmentWithdrawal;
                        return invWithdrawal.FundAllocationType.Name;
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns the allocation type name only for an included investment withdrawal that also
        /// uses CMA; otherwise empty.
        /// </summary>
        public string TopUpOption(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included && withdrawal is InvestmentWithdrawal)
                {
                    InvestmentWithdrawal invWithdrawal = withdrawal as InvestmentWithdrawal;
                    if (invWithdrawal.UseCMA)
                    {
                        return invWithdrawal.FundAllocationType.Name;
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Every included withdrawal overwrites the value, so the last one's minimum wins; with
        /// none the result is 0.
        /// </summary>
        public string MinIncomePercentage(ReportingContext context, string formatStr)
        {
            decimal _minPercentage = 0;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if(withdrawal != null && withdrawal.Included)
                {
                    _minPercentage = (withdrawal.Info.MinPerc / 100);
                }
            }
            return _minPercentage.ToString(formatStr);
        }

        /// <summary>
        /// Same rule as MinIncomePercentage applied to MaxPerc: the last included withdrawal
        /// decides.
        /// </summary>
        public string MaxIncomePercentage(ReportingContext context, string formatStr)
        {
            decimal _maxPercentage = 0;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    _maxPercentage = (withdrawal.Info.MaxPerc / 100);
                }
            }
            return _maxPercentage.ToString(formatStr);
        }

        /// <summary>
        /// Takes the first GuaranteedWithdrawal whether or not it is Included, while
        /// InitializeReport keeps the annuity type of the last one. The joint life party may itself
        /// be null.
        /// </summary>
        public Person GetPartner()
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal is GuaranteedWithdrawal)
                {
                    GuaranteedWithdrawal guarWithdrawal = withdrawal as GuaranteedWithdrawal;
                    return guarWithdrawal.JointLifeParty;
                }
            }

            return null;
        }

        public string PartnerName(ReportingContext context, string formatStr)
        {
            Person person = GetPartner();
            if (person != null)
            {
                return person.FullNameByFirstName;
            }

            return string.Empty;
        }

        /// <summary>
        /// formatStr is applied to the date here, for example "dd/MM/yyyy", not to a number.
        /// </summary>
        public string PartnerDOB(ReportingContext context, string formatStr)
        {
            Person person = GetPartner();
            if (person != null)
            {
                if (person.DateOfBirth != null)
                {
                    return person.DateOfBirth.Value.ToString(formatStr);
                }
            }

            return string.Empty;
        }

        public string PartnerGender(ReportingContext context, string formatStr)
        {
            Person person = GetPartner();
            if (person != null)
            {
                return person.Gender.Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// Risk category of the fund in the typed context; used both for display and as the key for
        /// the safety fee lookup.
        /// </summary>
        public int GetFundRiskGategory(TypedReportingContext<Fund> context)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.RiskCategory;
        }

        public string FundRiskCategory(TypedReportingContext<Fund> context, string formatStr)
        {
            return GetFundRiskGategory(context).ToString();
        }

        /// <summary>
        /// Emits one fund's safety fee and records it, with the fund's split, in the shared
        /// weighted-average list while raising the RISP fund count. Evaluating it twice for the
        /// same fund counts that fund twice in AverageSafetyFeePerc and the trail averages. It uses
        /// a fresh local helper rather than the static one.
        /// </summary>
        public string SafetyFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            int _riskCategory = GetFundRiskGategory(context);
            decimal _safetyFeePercentage = 0;
            SafetyIncomeCodeHelper _safetyIncomeCodeHelper = new SafetyIncomeCodeHelper();
            _safetyFeePercentage = _safetyIncomeCodeHelper.GetSafetyFee(_ageOfContractingParty, cpGender, _annuityType,
                _escalationRate, _riskCategory) ?? 0;
            FundDetailsForWeightedAverages fundDetailsForWeightedAverages =
                new FundDetailsForWeightedAverages(context.Entity.Split ?? 0, _safetyFeePercentage, 0);
            _fundDetailsForWeightedAveragesSP.Add(fundDetailsForWeightedAverages);
            _numberOfRISPFundsToAverage++;

            return ConvertToCorrectPercentageFormat(_safetyFeePercentage).ToString(formatStr);
        }

        /// <summary>
        /// Weighted sum over the entries recorded by SafetyFeePerc: splits 60 and 40 with fees 1.0
        /// and 1.5 give 0.6 + 0.6 = 1.2, shown as 0.012. The splits are whole percentages and are
        /// not renormalised, so they should total 100.
        /// </summary>
        public string AverageSafetyFeePerc(ReportingContext context, string formatStr)
        {
            decimal _averageSafetyFeePercentage = 0;
            foreach (FundDetailsForWeightedAverages fundDetailsForWeightedAverages in _fundDetailsForWeightedAveragesSP)
            {
                decimal _split = fundDetailsForWeightedAverages.FundSplit;
                decimal _safetyFeePercentage = fundDetailsForWeightedAverages.SafetyFee;
                _averageSafetyFeePercentage += ((_split / 100) * _safetyFeePercentage);
            }

            return (_averageSafetyFeePercentage / 100).ToString(formatStr);
        }

        /// <summary>
        /// Falls back to the recurring payment agreement when there is no single payment one. Each
        /// fund must have a Split, or .Value throws. The split-weighted AMF is stored in
        /// AMFPercentage for AverageStandard_TotalTrailFeePerc, so this must run first.
        /// </summary>
        public string AverageAMFPerc(ReportingContext context, string formatStr)
        {
            Agreement agreement = GalaxySinglePaymentAgreement != null ? (Agreement)GalaxySinglePaymentAgreement : GalaxyRecurringPaymentAgreement;
            decimal _split = 0;
            decimal _amf = 0;
            decimal _averageAMFPercentage = 0;
            foreach (Fund fund in agreement.Funds)
            {
                _split = fund.Split.Value;
                _amf = fund.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
                _averageAMFPercentage += ((_split / 100) * _amf);
            }

            AMFPercentage = _averageAMFPercentage;
            return (_averageAMFPercentage / 100).ToString(formatStr);
        }

        /// <summary>
        /// Divides the accumulated trail fee by the number of funds counted by SafetyFeePerc. At
        /// least one fund must have been counted since WhenRISP reset the count, because decimal
        /// division by zero throws.
        /// </summary>
        public string AverageTrailRemunerationFee(ReportingContext context, string formatStr)
        {
            return ((TrailRemunerationFeePerc / _numberOfRISPFundsToAverage) / 100).ToString(formatStr);
        }

        public string AverageStandard_TotalTrailFeePerc(ReportingContext context, string formatStr)
        {
            // By operator precedence only the trail fee is averaged: AMF 1.0 plus trail 1.5 over 3
            // funds gives 1.0 + 0.5 = 1.5, shown as 0.015.
            decimal _totalTrailFee = (AMFPercentage + TrailRemunerationFeePerc / _numberOfRISPFundsToAverage);
            return (_totalTrailFee / 100).ToString(formatStr);
        }

        /// <summary>
        /// Keys on the annuity type's Id string; a null type or any other id falls back to the
        /// single life label.
        /// </summary>
        public string JointLifeOption(ReportingContext context, string formatStr)
        {
            switch (_annuityType != null ? _annuityType.Id : null)
            {
                case "SingleLife" :
                    return ReportingResources.SingleLife;
                case "JointLife" :
                    return ReportingResources.JointLife;
                default : 
                    return ReportingResources.SingleLife;
            }
        }

        /// <summary>
        /// Applies the safe income percentage from InitializeReport to the single payment net
        /// investment, at the base report's investment withdrawal frequency.
        /// </summary>
        public string SafeIncomeAmt(ReportingContext context, string formatStr)
        {
            return CalcWrapper.CalcFrequentialSafeIncomeAmount(NettInvestmentAmountSP, _safeIncomePercentage,
                InvestmentWithdrawalFrequency)
                .ToString(formatStr);
        }

        public string SafeIncomePerc(ReportingContext context, string formatStr)
        {
            return (_safeIncomePercentage / 100).ToString(formatStr);
        }

        public string SafeCapitalAmt(ReportingContext context, string formatStr)
        {
            return NettInvestmentAmountSP.ToString(formatStr);
        }

        public string EscalationRatePerc(ReportingContext context, string formatStr)
        {
            decimal _escalationRatePer = 0;
            if (_escalationRate > 0)
            {
                _escalationRatePer = _escalationRate / 100;
            }
            return _escalationRatePer.ToString(formatStr);
        }

        /// <summary>
        /// Gives the Friday of the current week from the system clock, not the stored transaction
        /// date, which this local hides. Wednesday adds two days, and Saturday and Sunday step back
        /// to the previous Friday. The default branch cannot be reached because all seven days are
        /// listed.
        /// </summary>
        public string LastBusinessDayOfWeek(ReportingContext context, string formatStr)
        {
            DateTime _transactionDate = DateTime.Now;

            switch (_transactionDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return DateTime.Now.AddDays(+4).ToString(formatStr);
                case DayOfWeek.Tuesday:
                    return DateTime.Now.AddDays(+3).ToString(formatStr);
                case DayOfWeek.Wednesday:
                    return DateTime.Now.AddDays(+2).ToString(formatStr);
                case DayOfWeek.Thursday:
                    return DateTime.Now.AddDays(+1).ToString(formatStr);
                case DayOfWeek.Friday:
                    return DateTime.Now.ToString(formatStr);
                case DayOfWeek.Saturday:
                    return DateTime.Now.AddDays(-1).ToString(formatStr);
                case DayOfWeek.Sunday:
                    return DateTime.Now.AddDays(-2).ToString(formatStr);
                default:
                    return DateTime.Now.ToString(formatStr);
            }
        }

        /// <summary>
        /// One context per threshold band, each carrying its ThresholdDetails in ContextObject for
        /// ThresholdMinAge, ThresholdMaxAge and ThresholdPerc.
        /// </summary>
        public IList<ReportingContext> ThresholdValues(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            foreach (ThresholdDetails details in _thresholdDetails)
            {
                ReportingContext value = new ReportingContext(context);
                value.ContextObject = details;
                toReturn.Add(value);
            }

            return toReturn;
        }

        /// <summary>
        /// Uses GetDrawdownThreshold rather than the ForReport lookup that built the bands, at the
        /// party's current age, with a local helper.
        /// </summary>
        public string InitialThresholdPerc(ReportingContext context, string formatStr)
        {
            SafetyIncomeCodeHelper _safetyIncomeCodeHelper = new SafetyIncomeCodeHelper();
            decimal _thresholdPercentage = _safetyIncomeCodeHelper.GetDrawdownThreshold(_ageOfContractingParty, cpGender,
                                                                      _annuityType, _escalationRate) ?? 0;
            return (_thresholdPercentage / 100).ToString(formatStr);
        }

        public string ThresholdMinAge(ReportingContext context, string formatStr)
        {
            // The context must come from ThresholdValues, or the cast gives null and the property
            // access throws.
            ThresholdDetails details = context.ContextObject as ThresholdDetails;

            return details.MinimumAge.ToString(formatStr);
        }

        public string ThresholdMaxAge(ReportingContext context, string formatStr)
        {
            ThresholdDetails details = context.ContextObject as ThresholdDetails;
            int _minAge = details.MinimumAge;
            int _maxAge = details.MaximumAge;

            // Open-ended bands print "+": a single-age band, or one reaching age 120. Otherwise
            // the upper bound follows a dash, so band 65–66 prints " - 66".
            if (_minAge == _maxAge || _maxAge == 120)
            {
                return "+";
            }
            else 
            {
                return " - " + _maxAge.ToString(formatStr);
            }
        }

        public string ThresholdPerc(ReportingContext context, string formatStr)
        {
            ThresholdDetails details = context.ContextObject as ThresholdDetails;
            decimal _thresholdPercentage = details.ThresholdPercentage;

            // Unlike the other percentage values, this one is not divided by 100, so it is
            // formatted exactly as the helper returned it.
            return _thresholdPercentage.ToString(formatStr);
        }

        /// <summary>
        /// The second argument carries a risk category as text, not a format. Convert.ToInt32
        /// throws on non-numeric input, and the result is always formatted as "P2".
        /// </summary>
        public string SafetyFeePerCategory(ReportingContext context, string fundRiskCategory)
        {
            int _fundRiskCategory = System.Convert.ToInt32(fundRiskCategory);
            decimal _safetyFeePercentage = _safetyIncomeCodeHelper.GetSafetyFee(_ageOfContractingParty, cpGender,
                                                                   _annuityType, _escalationRate,
                                                                   _fundRiskCategory) ?? 0;
            decimal _safetyFeePer = _safetyFeePercentage / 100;
            return _safetyFeePer.ToString("P2");
        }

        public string AnnuityWithdrawalPerc(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            decimal _percentage = GetAnnuityWithdrawalPercentage(context);
            _percentage /= 100;
            return _percentage.ToString(formatStr);
        }

        /// <summary>
        /// Returns the fund withdrawal's split only when it is included and positive; otherwise 0,
        /// which zeroes that fund's amounts.
        /// </summary>
        private static decimal GetAnnuityWithdrawalPercentage(TypedReportingContext<FundWithdrawal> context)
        {
            decimal _percentage = 0;
            if (context.Entity.Included && context.Entity.Split > 0 && context.Entity.Split != null)
            {
                _percentage = context.Entity.Split ?? 0;
            }
            return _percentage;
        }

        public string GrossFreqWithdrawalAmt(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            return GetGrossFreqWithdrawalAmount(context).ToString(formatStr);
        }

        /// <summary>
        /// Shares the total gross frequential income across funds using this fund's split
        /// percentage.
        /// </summary>
        private decimal GetGrossFreqWithdrawalAmount(TypedReportingContext<FundWithdrawal> context)
        {
            decimal _grossWithdrawalAmount = GetTotalGrossFrequencialWithdrawalAmount();
            decimal _realPercentage = GetAnnuityWithdrawalPercentage(context);
            decimal _grossWithdrawalAmountPerFund = General.CalcGrossWithdrawalAmountPerFund(_realPercentage, _grossWithdrawalAmount);
            return _grossWithdrawalAmountPerFund;
        }

        public string FreqWithdrawalTaxAmt(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            return GetTaxOnFrequentialWithdrawalAmount(context).ToString(formatStr);
        }

        /// <summary>
        /// The tax is computed from the context's fund, not the loop item. The loop only decides
        /// whether any included withdrawal exists, so with none the tax is 0.
        /// </summary>
        private decimal GetTaxOnFrequentialWithdrawalAmount(TypedReportingContext<FundWithdrawal> context)
        {
            decimal _taxOnIncomeAmount = 0;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    decimal _incomeAmount = GetGrossFreqWithdrawalAmount(context);
                    decimal _taxRate = GetTaxRate();
                    _taxOnIncomeAmount = General.CalcTaxPayableAmount(_incomeAmount, _taxRate);
                }
            }
            return _taxOnIncomeAmount;
        }

        public string NetFreqWithdrawalAmt(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            decimal _incomeAmount = GetGrossFreqWithdrawalAmount(context);
            decimal _incomeAmountTax = GetTaxOnFrequentialWithdrawalAmount(context);
            return General.CalcNettFrequentialIncomeRequiredAmount(_incomeAmount, _incomeAmountTax)
                                                                    .ToString(formatStr);
        }

        /// <summary>
        /// Gross income for the withdrawal frequency, as a report-wide total rather than a per-fund
        /// amount.
        /// </summary>
        public string TotalGrossFreqWithdrawalAmt(ReportingContext context, string formatStr)
        {
            return GetTotalGrossFrequencialWithdrawalAmount().ToString(formatStr);
        }

        /// <summary>
        /// Each included withdrawal overwrites the result, so the last one decides; amounts are not
        /// summed. An annual-percent withdrawal is turned into an annual amount first: net
        /// investment 1,000,000 at 5 gives 50,000. That amount is then converted for the withdrawal
        /// frequency.
        /// </summary>
        private decimal GetTotalGrossFrequencialWithdrawalAmount()
        {
            decimal _incomeAmount = 0;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    decimal _amount = 0;
                    if (withdrawal.AllocationType == AllocationTypes.AnnualIncomePercent)
                    {
                        decimal _nettInvestmentAmount = GetNettInvestmentAmount(GalaxySinglePaymentAgreement);
                        _amount = (_nettInvestmentAmount * (withdrawal.Percentage ?? 0) / 100);
                    }
                    else
                    {
                        _amount = withdrawal.Amount ?? 0;
                    }
                    _incomeAmount = General.CalcGrossFrequentialIncomeRequiredAmount(_amount, withdrawal.WithdrawalFrequency);
                }
            }
            return _incomeAmount;
        }

        public string TotalTaxOnFreqWithdrawalAmt(ReportingContext context, string formatStr)
        {
            return GetTotalTaxOnFrequentialWithdrawalAmount().ToString(formatStr);
        }

        /// <summary>
        /// As in the per-fund version, the loop only tests for an included withdrawal; the tax is
        /// applied to the overall gross amount.
        /// </summary>
        private decimal GetTotalTaxOnFrequentialWithdrawalAmount()
        {
            decimal _taxOnIncomeAmount = 0;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    decimal _incomeAmount = GetTotalGrossFrequencialWithdrawalAmount();
                    decimal _taxRate = GetTaxRate();
                    _taxOnIncomeAmount = General.CalcTaxPayableAmount(_incomeAmount, _taxRate);
                }
            }
            return _taxOnIncomeAmount;
        }

        /// <summary>
        /// Net income is gross less tax, both computed through the same last-included-withdrawal
        /// rule.
        /// </summary>
        public string TotalNetFreqWithdrawalAmt(ReportingContext context, string formatStr)
        {
            decimal _incomeAmount = GetTotalGrossFrequencialWithdrawalAmount();
            decimal _incomeAmountTax = GetTotalTaxOnFrequentialWithdrawalAmount();
            return General.CalcNettFrequentialIncomeRequiredAmount(_incomeAmount, _incomeAmountTax)
                                                                        .ToString(formatStr);
        }

        /// <summary>
        /// Uses age next birthday at the entry date, whereas InitializeReport uses age last
        /// birthday, with monthly income defaulting to 0. Returns 0 when there is no natural
        /// contracting party.
        /// </summary>
        public decimal GetMinimumTaxRate()
        {

            if (NaturalContractingParty != null)
            {
                int _age;
                decimal _averageMonthlyIncome;
                _age = NaturalContractingParty.AgeNextBirthday(GalaxySinglePaymentAgreement.DateOfEntry.Value);
                _averageMonthlyIncome = NaturalContractingParty.MonthlyIncome ?? 0;

                return General.CalcMinimumAverageTaxRatePercentage(_age, _averageMonthlyIncome, true, GalaxyProduct.Info);
            }

            return 0;
        }

        /// <summary>
        /// One context per projected year, numbered from 1 in the "Term" parameter that PVTerm
        /// reads back.
        /// </summary>
        public IList<ReportingContext> ProjectedValues(ReportingContext context)
        {
            List<ReportingContext> toReturn = new List<ReportingContext>();

            IList<HiLowProjection> projections = GetProjections();

            int i = 1;
            foreach (HiLowProjection projection in projections)
            {
                ReportingContext value = new ReportingContext(context);
                value.ContextObject = projection;
                value.Parameters["Term"] = i++;
                toReturn.Add(value);
            }

            return toReturn;
        }

        /// <summary>
        /// Runs the projection calculator twice over 120 months, once at the low and once at the
        /// high rate, with the same inputs. It folds each twelve months into one HiLowProjection
        /// row.
        /// </summary>
        private IList<HiLowProjection> GetProjections()
        {
            decimal ProjectionRate = GalaxyContract.Info.LowProjectionRate;
            decimal TaxRate = GetTaxRate();
            int Months = 120;

            List<HiLowProjection> ProjectedValues = new List<HiLowProjection>();

            Frequency Frequency = Frequencies.NA;
            decimal Income = 0;

            // The last included withdrawal sets frequency and income. A fixed amount is converted
            // to a percentage of net investment: 4,000 on 100,000 gives 4. When net investment is
            // not positive, the income stays 0.
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal != null && withdrawal.Included)
                {
                    Frequency = withdrawal.WithdrawalFrequency;
                    Income = withdrawal.Percentage ?? 0;
                    if (withdrawal.Percentage == null && withdrawal.Amount != null)
                    {
                        decimal _nettInvestmentAmount = GetNettInvestmentAmount(GalaxySinglePaymentAgreement);
                        if (_nettInvestmentAmount > 0)
                        {
                            Income = withdrawal.Amount.Value * 100 / _nettInvestmentAmount;
                        }
                    }
                }
            }

            IList<Calculators.Projection> projectionsLow = CalcWrapper.CalcProjections(GalaxyContract.Info.Brand.ToString(), ProjectionRate, TaxRate, Months, Frequency, Income, GalaxySinglePaymentAgreement);
            ProjectionRate = GalaxyContract.Info.HighProjectionRate;
            IList<Calculators.Projection> projectionsHigh = CalcWrapper.CalcProjections(GalaxyContract.Info.Brand.ToString(), ProjectionRate, TaxRate, Months, Frequency, Income, GalaxySinglePaymentAgreement);

            int x = 0;
            decimal SumLowGross = 0;
            decimal SumLowNet = 0;
            decimal SumHiGross = 0;
            decimal SumHiNet = 0;
            int IncomeMonths = 0;

            // The high list is read by the same index as the low list, so it must be at least as
            // long.
            foreach (Calculators.Projection projectionLow in projectionsLow)
            {
                Calculators.Projection projectionHi = projectionsHigh[x++];

                SumLowGross += projectionLow.GrossIncomeAmount;
                SumLowNet += projectionLow.NettIncomeAmount;
                SumHiGross += projectionHi.GrossIncomeAmount;
                SumHiNet += projectionHi.NettIncomeAmount;

                // Only months with positive low gross income count toward the divisor. A year with
                // none makes the averages below divide by zero, which throws for decimal.
                if (projectionLow.GrossIncomeAmount > 0)
                {
                    IncomeMonths++;
                }

                // At every twelfth month a row takes that month's projected amounts and the year's
                // average incomes, and the sums restart. Months past the last full year produce no
                // row.
                if (x % 12 == 0)
                {
                    HiLowProjection valuePair = new HiLowProjection(projectionLow.ProjectedAmount, projectionHi.ProjectedAmount,
                        SumLowGross / IncomeMonths, SumLowNet / IncomeMonths, SumHiGross / IncomeMonths, SumHiNet / IncomeMonths);

                    ProjectedValues.Add(valuePair);

                    SumLowGross = 0;
                    SumLowNet = 0;
                    SumHiGross = 0;
                    SumHiNet = 0;
                    IncomeMonths = 0;
                }
            }

            return ProjectedValues;
        }

        public string PVTerm(ReportingContext context, string formatStr)
        {
            // The unboxing cast requires "Term" to hold an int, as ProjectedValues stores it.
            int _pvTerm = (int)context.Parameters["Term"];

            return _pvTerm.ToString(formatStr);
        }

        public string PVAmtLow(ReportingContext context, string formatStr)
        {
            HiLowProjection projection = context.ContextObject as HiLowProjection;
            return projection.LowPV.ToString(formatStr);
        }

        public string PVLowIncBeforeTax(ReportingContext context, string formatStr)
        {
            HiLowProjection projection = context.ContextObject as HiLowProjection;
            return projection.LowAvgIncomeBeforeTax.ToString(formatStr);
        }


        public string PVLowIncAfterTax(ReportingContext context, string formatStr)
        {
            HiLowProjection projection = context.ContextObject as HiLowProjection;
            return projection.LowAvgIncomeAfterTax.ToString(formatStr);
        }


        public string PVAmtHigh(ReportingContext context, string formatStr)
        {
            HiLowProjection projection = context.ContextObject as HiLowProjection;
            return projection.HiPV.ToString(formatStr);
        }

        public string PVHighIncBeforeTax(ReportingContext context, string formatStr)
        {
            HiLowProjection projection = context.ContextObject as HiLowProjection;
            return projection.HiAvgIncomeBeforeTax.ToString(formatStr);
        }

        public string PVHighIncAfterTax(ReportingContext context, string formatStr)
        {
            HiLowProjection projection = context.ContextObject as HiLowProjection;
            return projection.HiAvgIncomeAfterTax.ToString(formatStr);
        }

        /// <summary>
        /// One projected year: the year-end fund values at the low and high rates and the average
        /// monthly income before and after tax for each.
        /// </summary>
        private class HiLowProjection
        {
            public HiLowProjection(decimal lowPV, decimal hiPV, decimal lowAvgIncBeforeTax,
                decimal lowAvgIncAfterTax, decimal hiAvgIncBeforeTax, decimal hiAvgIncAfterTax)
            {
                LowPV = lowPV;
                HiPV = hiPV;
                LowAvgIncomeBeforeTax = lowAvgIncBeforeTax;
                LowAvgIncomeAfterTax = lowAvgIncAfterTax;
                HiAvgIncomeBeforeTax = hiAvgIncBeforeTax;
                HiAvgIncomeAfterTax = hiAvgIncAfterTax;
            }

            public Decimal LowPV { get; set; }
            public Decimal HiPV { get; set; }
            public Decimal LowAvgIncomeBeforeTax { get; set; }
            public Decimal LowAvgIncomeAfterTax { get; set; }
            public Decimal HiAvgIncomeBeforeTax { get; set; }
            public Decimal HiAvgIncomeAfterTax { get; set; }
        }

        /// <summary>
        /// One age band of the drawdown threshold: the first and last age it covers and the
        /// threshold percentage for that band. It cannot be changed after construction; the
        /// parameterless constructor leaves every value at zero.
        /// </summary>
        public class ThresholdDetails
        {
            private int _minimumAge;
            private int _maximumAge;
            private decimal _thresholdPercentage;

            public ThresholdDetails()
            {
            }

            public ThresholdDetails(int minimumAge, int maximumAge,  decimal thresholdPercentage)
            {
                this._minimumAge = minimumAge;
                this._maximumAge = maximumAge;
                this._thresholdPercentage = thresholdPercentage;
            }

            /// <summary>
            /// Minimum age
            /// </summary>
            public int MinimumAge
            {
                get { return _minimumAge; }
            }

            /// <summary>
            /// Maximum Age
            /// </summary>
            public int MaximumAge
            {
                get { return _maximumAge; }
            }

            /// <summary>
            /// Percentage value of the threshold
            /// </summary>
            public decimal ThresholdPercentage
            {
                get { return _thresholdPercentage; }
            }
        }
    }
}
