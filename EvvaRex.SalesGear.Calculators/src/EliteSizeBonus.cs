namespace EvvaRex.SalesGear.Calculators
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Calculators.Interfaces;
    using EvvaRex.SalesGear.Reference.Shared;

    /// <summary>
    /// Calculates Size Bonus for Elites.
    /// </summary>
    public class EliteSizeBonus
    {
        /// <summary>
        /// Private variable 'percentageOfEliteAndAllInFeeWhichIsElite'.
        /// </summary>
        private decimal _percentageOfEliteAndAllInFeeWhichIsElite;

        /// <summary>
        /// Private variable 'productCode'.
        /// </summary>
        private IProductCode _productCode;
        private string _brandCode = string.Empty;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EliteSizeBonus"/> class.
        /// </summary>
        /// <param name="listOfAgreements">The list of agreements.</param>
        public EliteSizeBonus(IProductCode productCode, string brandCode, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            this._productCode = productCode;
            this._brandCode = brandCode;

            // This object will allow to determine which percentage of the Agreements
            // That are Elite or All Fee is Elite
            ApplicableFunds applicableFunds = new ApplicableFunds(listOfAgreements);

            // Both shares come from the same ApplicableFunds instance, so the ratio compares like
            // with like across all agreements.
            decimal percentageOfEliteAndAllInFee = applicableFunds.GetApplicablePercentage(FundGroups.EliteOrAllInFee);
            decimal percentageOfElite = applicableFunds.GetApplicablePercentage(FundGroups.Elite);
            // With no Elite or All-In Fee share the ratio stays at its default of zero, which
            // avoids a division by zero and makes every size bonus zero.
            if (percentageOfEliteAndAllInFee > 0)
            {
                // Share of the Elite-or-All-In-Fee allocation that is Elite, as a percentage. For
                // example, 30 Elite out of 60 combined gives 50.
                _percentageOfEliteAndAllInFeeWhichIsElite = (percentageOfElite / percentageOfEliteAndAllInFee) * 100;
            }
        }

        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Calculates the elite size bonus amount. To get this the 
        /// Gross Fund Value Before Fees have Asset Management Amount subtracted
        /// and the result is multiplied by PercentageOfEliteAndAllInFeeWhichIsElite to give the Trail Amount
        /// The Trail Amount is multiplied by Size Bonus Percentage which is divided by 12,
        /// to provide the Size Bonus Amount.
        /// </summary>
        /// <param name="grossFundValueBeforeFeesAmount">The gross fund value before fees amount.</param>
        /// <param name="assetManagementFeeAmount">The asset management fee amount.</param>
        /// <returns></returns>
        public decimal CalculateEliteSizeBonusAmount(decimal grossFundValueBeforeFeesAmount, decimal assetManagementFeeAmount)
        {
            // Trail base is the fund value net of the asset management fee, scaled to the Elite
            // share. For example, (10000 - 100) * (50 / 100) gives 4950.
            decimal trailAmount = (grossFundValueBeforeFeesAmount - assetManagementFeeAmount)
                * (_percentageOfEliteAndAllInFeeWhichIsElite / 100);

            // The value returned here is annual, so the monthly amount is derived on the next
            // line.
            decimal elitesizeBonus = Expenses.CalcTrailSizeBonusAmount(trailAmount, _productCode,_brandCode);

            // It is a monthly amount so will have to divide the AnualSizeBonus by 12
            return elitesizeBonus / 12;
        }

        #endregion
    }
}
