/*
 * Works out a monthly trail remuneration amount for either the standard fund group or the combined
 * Elite and All-In fee group. Fee percentages are read by fee code from the supplied
 * remunerations. The agreement constructor also builds two ApplicableFunds over the agreements:
 * one, weighted for trail averaging, sets the blended fee rate once during construction, and the
 * other is queried on each Elite/All-In calculation. CalculateTrailRemuneration dispatches on the
 * fund group, and each path turns an annual percentage into a one-month amount by dividing by 12.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    public class TrailRemuneration
    {
        private IEnumerable<IRemuneration> _remunerations;
        /// <summary>
        /// Answers the Elite and EliteOrAllInFee share queries; each GetApplicablePercentage call
        /// clears and refills its dictionary, so only the latest group's splits remain.
        /// </summary>
        private ApplicableFunds _applicableFunds;
        /// <summary>
        /// Splits in which scheduled agreements count as amount × frequency multiplier × 5;
        /// extracted once in the constructor and read only by CalcWeightedTrailRemunerationFeePerc.
        /// </summary>
        protected ApplicableFunds _applicableWeightedFunds;
        private IProductCode _productCode;
        private Channel _channel;
        private decimal _existingFundValue;
        /// <summary>
        /// The blended rate is computed only when this is EliteOrAllInFee, whatever group is later
        /// passed to CalculateTrailRemuneration.
        /// </summary>
        private FundGroups _fundGroup;
        private decimal _trailEliteRemunerationPerc;
        private decimal _trailStandardRemunerationPerc;
        private decimal _maxTrailStandardRemunerationPerc;
        private decimal _trailAllInFeeRemunerationPerc;
        protected decimal _trailWeightedRemunerationFeePercentage;
        public decimal TrailWeightedRemunerationFeePercentage
        {
            get { return _trailWeightedRemunerationFeePercentage; }
        }

        public decimal TrailEliteRemunerationPerc
        {
            get { return _trailEliteRemunerationPerc; }
        }

        public decimal TrailStandardRemunerationPerc
        {
            get { return _trailStandardRemunerationPerc; }
        }

        public decimal TrailAllInFeeRemunerationPerc
        {
            get { return _trailAllInFeeRemunerationPerc; }
        }

        private string _brandCode = string.Empty;

        public TrailRemuneration(IEnumerable<IRemuneration> remunerations, Channel channel, IProductCode productCode, string brandCode, decimal existingFundValue)
        {
            _remunerations = remunerations;
            _channel = channel;
            _productCode = productCode;
            _brandCode = brandCode;
            _existingFundValue = existingFundValue;

            ExtractRemunerations();
        }

        public TrailRemuneration(IEnumerable<CalcAgreementDetails> listOfAgreements, Channel channel, IProductCode productCode, string brandCode, decimal existingFundValue, FundGroups fundGroup)
        {
            _channel = channel;
            _productCode = productCode;
            _brandCode = brandCode;
            _existingFundValue = existingFundValue;
            _applicableFunds = new ApplicableFunds(listOfAgreements);
            _fundGroup = fundGroup;
            // Takes the remunerations of the first agreement whose list isn't null.
            foreach(CalcAgreementDetails agreement in listOfAgreements)
            {
                if(agreement.InputParameters.Remunerations != null)
                {
                    _remunerations = agreement.InputParameters.Remunerations;
                    break;
                }
            }
            ExtractRemunerations();
            // Both _applicableWeightedFunds and _fundGroup must be set before
            // CalcWeightedTrailRemunerationFeePerc, which checks them.
            _applicableWeightedFunds = new ApplicableFunds(listOfAgreements);
            _applicableWeightedFunds.ExtractApplicableFundsForAveragingTrailCharges(_fundGroup);
            CalcWeightedTrailRemunerationFeePerc();
        }

        /// <summary>
        /// Unknown codes are ignored, a null Percentage counts as 0, and when a code repeats, or
        /// both Elite codes appear, the last one in the list wins.
        /// </summary>
        private void ExtractRemunerations()
        {
            foreach (IRemuneration remuneration in _remunerations)
            {
                switch (remuneration.Code.Id)
                {
                    case "TrailRemunerationFee_STANDARD":
                        _trailStandardRemunerationPerc = ApplyAdjustmentToremunerationPercent(remuneration.Percentage ?? 0, remuneration.Code);
                        _maxTrailStandardRemunerationPerc = remuneration.MaximumPercent;
                        break;
                    case "TrailRemunerationFee_ALL_IN_Additional":
                        _trailAllInFeeRemunerationPerc = ApplyAdjustmentToremunerationPercent(remuneration.Percentage ?? 0, remuneration.Code);
                        break;
                    case "TrailRemunerationFee_ELITE_Additional":
                    case "TrailRemunerationFee_ELITE_Discount":
                        _trailEliteRemunerationPerc = ApplyAdjustmentToremunerationPercent(remuneration.Percentage ?? 0, remuneration.Code);
                        break;
                }
            }
        }

        /// <summary>
        /// Percentages are handled differently for additional and discount fees
        /// </summary>
        private decimal ApplyAdjustmentToremunerationPercent(decimal remunerationPercent, RemunerationCode remunerationCode)
        {
            // Negating the Additional codes means that subtracting their portion in
            // CalculateTrailEliteAndAllInFeeRemunerationAmount adds to the fee, while a Discount
            // is subtracted; an Additional 0.25 is stored as -0.25.
            switch (remunerationCode.Id)
            {
                case "TrailRemunerationFee_ELITE_Additional":
                case "TrailRemunerationFee_ALL_IN_Additional":
                    return remunerationPercent * (-1);
                default:
                    return remunerationPercent;
            }
        }

        /// <summary>
        /// Blends per-fund fee constants by each fund's share: the sum of value/100 × rate is
        /// divided by the total of the values and scaled by 100, giving a weighted average in the
        /// constants' own units. With values 30 and 20 the result is 0.6 × first rate + 0.4 ×
        /// second rate.
        /// </summary>
        private void CalcWeightedTrailRemunerationFeePerc()
        {
            decimal totalFundPercentages = 0;
            _trailWeightedRemunerationFeePercentage = 0;
            if (_applicableWeightedFunds != null && _fundGroup == FundGroups.EliteOrAllInFee)
            {
                foreach (KeyValuePair<IFund, decimal> fund in _applicableWeightedFunds.ApplicableFundList)
                {
                    totalFundPercentages += fund.Value;
                    // Matador funds get a South City rate, tested Allan Gray first, then Matador,
                    // then other; all other funds get the standard rate. IsFundApplicable reads
                    // only the fund, so the instance asked doesn't change the answer.
                    if (_applicableWeightedFunds.IsFundApplicable(fund.Key, FundGroups.Matador))
                    {
                        if (_applicableFunds.IsFundApplicable(fund.Key, FundGroups.SouthCityAllanGray))
                        {
                            _trailWeightedRemunerationFeePercentage += (fund.Value / 100) * CalculatorConstants.SOUTHCITY_ALLANGRAY_REMUNERATION_FEE_PERC;
                        }
                        else if (_applicableFunds.IsFundApplicable(fund.Key, FundGroups.SouthCityMatador))
                        {
                            _trailWeightedRemunerationFeePercentage += (fund.Value / 100) * CalculatorConstants.SOUTHCITY_MATADOR_REMUNERATION_FEE_PERC;
                        }
                        else
                        {
                            _trailWeightedRemunerationFeePercentage += (fund.Value/100) * CalculatorConstants.SOUTHCITY_OTHER_REMUNERATION_FEE_PERC;
                        }
                    }
                    else
                    {
                        _trailWeightedRemunerationFeePercentage += (fund.Value/100)*CalculatorConstants.STANDARD_REMUNERATION_FEE_PERC;
                    }
                }
            }
            // Dividing by the total re-bases the shares to the applicable funds, so they need not
            // sum to 100; when no funds were added the result stays 0.
            if (totalFundPercentages > 0) { _trailWeightedRemunerationFeePercentage /= totalFundPercentages; }
            _trailWeightedRemunerationFeePercentage *= 100;
        }

        /// <summary>
        /// The annual percentage applies to the value net of the asset management fee, then is
        /// divided by 12: gross 100000, fee 1000 and 0.5% give 99000 × 0.005 / 12 = 41.25.
        /// </summary>
        private decimal CalculateTrailStandardRemunerationAmount(decimal grossFundValueBeforeFeesAmount, decimal assetManagementFeeAmount)
        {
            decimal totalTrailRemunerationFeePercentage = Expenses.CalcTotalTrailRemunerationPercentage(this._trailStandardRemunerationPerc, this._maxTrailStandardRemunerationPerc, this._channel, grossFundValueBeforeFeesAmount, this._existingFundValue, _productCode, _brandCode);
            return ((grossFundValueBeforeFeesAmount - assetManagementFeeAmount) * (totalTrailRemunerationFeePercentage / 100)) / 12;
        }

        private decimal CalculateTrailEliteAndAllInFeeRemunerationAmount(decimal grossFundValueBeforeFeesAmount, decimal assetManagementFeeAmount)
        {
            // Share of all fund value held in Elite or All-In funds; when it is 0 the method
            // returns 0 before dividing by it.
            decimal elitePercentage = _applicableFunds.GetApplicablePercentage(FundGroups.EliteOrAllInFee);
            if (elitePercentage > 0)
            {
                // Elite funds' share of that portion, the rest being All-In; Elite 60 of 80 gives
                // elitePerc 75 and allInPerc 25.
                decimal elitePerc = ((_applicableFunds.GetApplicablePercentage(FundGroups.Elite)) / elitePercentage) * 100;
                decimal allInPerc = 100 - elitePerc;
                decimal grossInvestmentAmount = grossFundValueBeforeFeesAmount - assetManagementFeeAmount;
                decimal elitePortion = grossInvestmentAmount * (elitePerc / 100) * (_trailEliteRemunerationPerc / 100);
                decimal allInPortion = grossInvestmentAmount * (allInPerc / 100) * (_trailAllInFeeRemunerationPerc / 100);
                // The blended rate applies to the value before the asset management fee, the
                // adjustments to the value after it. With gross 120000, no fee, blended rate 1,
                // elitePerc 75 and an Elite Additional stored as -0.25, elitePortion is -225 and
                // the result is (1200 + 225) / 12 = 118.75.
                decimal totalTrailRemunerationFeeAmount = ((grossFundValueBeforeFeesAmount * _trailWeightedRemunerationFeePercentage / 100) - elitePortion - allInPortion) / 12;
                return totalTrailRemunerationFeeAmount;
            }
            return 0;
        }

        /// <summary>
        /// Any group other than Standard or EliteOrAllInFee yields 0.
        /// </summary>
        public decimal CalculateTrailRemuneration(FundGroups fundGroup, decimal grossFundValueBeforeFeesAmount, decimal assetManagementFeeAmount)
        {
            switch (fundGroup)
            {
                case FundGroups.Standard:
                    return CalculateTrailStandardRemunerationAmount(grossFundValueBeforeFeesAmount, assetManagementFeeAmount);
                case FundGroups.EliteOrAllInFee:
                    return CalculateTrailEliteAndAllInFeeRemunerationAmount(grossFundValueBeforeFeesAmount, assetManagementFeeAmount);
                default:
                    return 0;
            }
        }
    }
}
