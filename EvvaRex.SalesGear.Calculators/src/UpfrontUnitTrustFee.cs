namespace EvvaRex.SalesGear.Calculators
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Calculators.Interfaces;
    using EvvaRex.SalesGear.Reference.Shared;

    public class UpfrontUnitTrustFee
    {
        private IProductCode _productCode;
        private FundGroups _fundGroup;
        private IDictionary<IFund, decimal> _applicableFundsList;
        private decimal _weightedUpfrontUnitTrustFeePercent;

        public decimal WeighteUpfrontlUnitTrustFeePercent
        {
            get
            {
                return this._weightedUpfrontUnitTrustFeePercent;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpfrontUnitTrustFee"/> class.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="fundGroup">The fund group.</param>
        /// <param name="listOfAgreements">The list of agreements.</param>
        public UpfrontUnitTrustFee(IProductCode productCode, 
                                    FundGroups fundGroup, 
                                    IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            this._productCode = productCode;
            this._fundGroup = fundGroup;
            ApplicableFunds applicableFunds = new ApplicableFunds(listOfAgreements);
            applicableFunds.ExtractApplicableFunds(fundGroup);
            this._applicableFundsList = applicableFunds.ApplicableFundList;
            this.CalcWeightedInitialUnitTrustFeePerc();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpfrontUnitTrustFee"/> class.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="fundGroup">The fund group.</param>
        /// <param name="applicableFunds">The applicable funds.</param>
        public UpfrontUnitTrustFee(IProductCode productCode,
                                   FundGroups fundGroup,
                                   IDictionary<IFund, decimal> applicableFunds)
        {
            this._productCode = productCode;
            this._fundGroup = fundGroup;
            this._applicableFundsList = applicableFunds;
            this.CalcWeightedInitialUnitTrustFeePerc();
        }

        /// <summary>
        /// Determines the initial upfront unit trust fee percentage, weighted over the 
        /// applicable funds. VAT is added to the trust rate of each fund.
        /// </summary>
        private void CalcWeightedInitialUnitTrustFeePerc()
        {
            decimal upfrontUnitTrustFeePercent = 0;
            decimal combinedPercentage = 0;
            foreach (KeyValuePair<IFund, decimal> fund in this._applicableFundsList)
            {
                // The dictionary values are the allocation weights, and they also serve as the
                // divisor below.
                combinedPercentage += fund.Value;
                // VAT is applied per fund to its weighted trust rate, so funds in different
                // territories are each taxed on their own share.
                upfrontUnitTrustFeePercent += CalcUtilities.AddVATToValue(fund.Key.CoreFundInfo.Territory,
                                                                                (fund.Value / 100) * fund.Key.ContractFundInfo.TrustRate);
            }

            // With no allocation weight the fee percentage stays zero instead of dividing by zero.
            if (combinedPercentage > 0)
            {
                // For example, funds weighted 60 and 40 with rates including VAT of 1.0 and 2.0
                // give (0.6 + 0.8) / 100 = 0.014, and multiplying by 100 below gives 1.4.
                upfrontUnitTrustFeePercent = upfrontUnitTrustFeePercent / combinedPercentage;
            }

            this._weightedUpfrontUnitTrustFeePercent = upfrontUnitTrustFeePercent * 100;
        }
        
        /// <summary>
        /// Calculates the upfront unit trust amount.
        /// </summary>
        /// <param name="applicableGrossInvesmentAmount">The applicable gross invesment amount.</param>
        /// <returns></returns>
        public decimal CalculateUpfrontUnitTrustAmount(decimal applicableGrossInvesmentAmount)
        {
            // This turns the weighted percentage back into a fraction of the gross amount.
            return (_weightedUpfrontUnitTrustFeePercent / 100) * applicableGrossInvesmentAmount;
        }
    }
}
