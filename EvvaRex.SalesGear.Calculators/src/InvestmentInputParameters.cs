/*
 * Holds the inputs of one investment calculation, set once through a constructor and read through
 * getter-only properties. Collections are kept as the references passed in, so a lazy enumerable
 * is evaluated again on each read. Two subclasses pass the shared values to the base constructor
 * and add their own: one adds a transfer's current tax year contribution, the other adds
 * scheduled-premium settings such as increase type, rate, date, frequency, term and stop order
 * levy. The one derived value, the upfront remuneration percentage, is looked up from the
 * remunerations on each read.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class InvestmentInputParameters
    {
        IProductCode _productCode;
        string _brandCode;
        decimal _investmentAmount;
        DateTime? _dateOfEntry = null;
        IEnumerable<IRemuneration> _remunerations;
        IEnumerable<IFund> _funds;

        IEnumerable<IFund> _withdrawalFunds;
        bool _useWithdrawalAmount;
        int _ageNextBirthday;
        int _ageLastBirthday;
        Gender _gender;

        public IProductCode ProductCode { get { return _productCode; } }
        public string BrandCode { get { return _brandCode; } }
        public decimal InvestmentAmount { get { return _investmentAmount; } }
        public DateTime? DateOfEntry { get { return _dateOfEntry; } }
        public IEnumerable<IRemuneration> Remunerations { get { return _remunerations; } }
        public IEnumerable<IFund> Funds { get { return _funds; } }

        public IEnumerable<IFund> WithdrawalFunds { get { return _withdrawalFunds; } }
        public bool UseWithdrawalAmount { get { return _useWithdrawalAmount; } }
        public int AgeNextBirthday { get { return _ageNextBirthday; } }
        public int AgeLastBirthday { get { return _ageLastBirthday; } }

        /// <summary>
        /// Returns the Percentage of the first remuneration whose code id is
        /// UpfrontRemunerationFee, or 0 when that Percentage is null or no remuneration has that
        /// code. Remunerations must not be null, since foreach over null throws
        /// NullReferenceException.
        /// </summary>
        public decimal UpfrontRemunerationPerc
        {
            get 
            {
                foreach (var rem in Remunerations)
                {
                    switch (rem.Code.Id)
                    {
                        case "UpfrontRemunerationFee":
                            return rem.Percentage ?? 0m;
                    }
                }

                return 0m;
            }
        }

        /// <summary>
        /// Arguments are stored without checks or copies; a null collection is accepted here and
        /// only fails when it is enumerated.
        /// </summary>
        public InvestmentInputParameters(IProductCode productCode, string brandCode,
            decimal investmentAmount, DateTime? dateOfEntry, IEnumerable<IRemuneration> remunerations, IEnumerable<IFund> funds,
            IEnumerable<IFund> withdrawalFunds, bool useWithdrawalAmount, int ageNextBirthday, int ageLastBirthday, Gender gender)
        {
            _productCode = productCode;
            _brandCode = brandCode;
            _investmentAmount = investmentAmount;
            _dateOfEntry = dateOfEntry;
            _remunerations = remunerations;
            _funds = funds;

            _withdrawalFunds = withdrawalFunds;
            _useWithdrawalAmount = useWithdrawalAmount;
            _ageNextBirthday = ageNextBirthday;
            _ageLastBirthday = ageLastBirthday;
            _gender = gender;
        }
        public Gender Gender { get { return _gender; } }
    }

    public class TransferInvestmentInputParameters : InvestmentInputParameters
    {
        decimal _trsfrCurrentTaxYearContribution;

        public decimal TrsfrCurrentTaxYearContribution { get { return _trsfrCurrentTaxYearContribution; } }

        /// <summary>
        /// trsfrCurrentTaxYearContribution comes right after investmentAmount, so the argument
        /// order differs from the base constructor's.
        /// </summary>
        public TransferInvestmentInputParameters(IProductCode productCode, string brandCode,
            decimal investmentAmount, decimal trsfrCurrentTaxYearContribution, DateTime? dateOfEntry, IEnumerable<IRemuneration> remunerations, IEnumerable<IFund> funds,
            IEnumerable<IFund> withdrawalFunds, bool useWithdrawalAmount, int ageNextBirthday, int ageLastBirthday, Gender gender)
            : base(productCode, brandCode, investmentAmount, dateOfEntry, remunerations, funds, withdrawalFunds, useWithdrawalAmount, ageNextBirthday, ageLastBirthday, gender)
        {
            _trsfrCurrentTaxYearContribution = trsfrCurrentTaxYearContribution;
        }
    }

    public class ScheduledInvestmentInputParameters : InvestmentInputParameters
    {
        PremiumIncrease _apiType;
        decimal _apiRate;
        Frequency _frequency;        
        DateTime? _apiDate = null;
        int _illustrativeTerm;

        public PremiumIncrease APIType { get { return _apiType; } }
        public decimal APIRate { get { return _apiRate; } }
        public Frequency Frequency { get { return _frequency; } }
        public DateTime? APIDate { get { return _apiDate; } }
        public int IllustrativeTerm { get { return _illustrativeTerm; } }
        /// <summary>
        /// Unlike the other values it is an auto-property with a private setter, set only by the
        /// constructor.
        /// </summary>
        public decimal StopOrderLevy { get; private set; }


        /// <summary>
        /// Argument order differs from the base: stopOrderLevy, ageNextBirthday, illustrativeTerm
        /// and ageLastBirthday follow the premium increase settings. The two ages and the term are
        /// all int, so swapped arguments compile without error.
        /// </summary>
        public ScheduledInvestmentInputParameters(IProductCode productCode, string brandCode,
            decimal investmentAmount, DateTime? dateOfEntry, IEnumerable<IRemuneration> remunerations, IEnumerable<IFund> funds,
                IEnumerable<IFund> withdrawalFunds, bool useWithdrawalAmount, PremiumIncrease apiType, decimal apiRate, Frequency frequency, DateTime? apiDate, 
                decimal stopOrderLevy, int ageNextBirthday, int illustrativeTerm, int ageLastBirthday, Gender gender)
            : base(productCode, brandCode, investmentAmount, dateOfEntry, remunerations, funds, withdrawalFunds, useWithdrawalAmount, ageNextBirthday, ageLastBirthday, gender)
        {
            _apiType = apiType;
            _apiRate = apiRate;
            _frequency = frequency;
            _apiDate = apiDate;
            _illustrativeTerm = illustrativeTerm;
            StopOrderLevy = stopOrderLevy;
        }
    }
}
