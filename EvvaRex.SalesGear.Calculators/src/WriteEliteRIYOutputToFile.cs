/*
 * Extends the RIY CSV writer for elite outputs by adding a size bonus column and a term bonus
 * column to each monthly row. Both overrides call the base first, so the two new cells follow the
 * base columns in the same order as their headers.
 */
namespace EvvaRex.SalesGear.Calculators
{
    using System.Collections.Generic;
    using System.Globalization;

    using EvvaRex.SalesGear.Core;

    public class WriteEliteRIYOutputToFile<T> : WriteRIYOutputToFile<T> where T : EliteRIYCalculationOutput
    {
        #region Constructor / Destructor

        public WriteEliteRIYOutputToFile(string filePath, string prefix, decimal singleApplicableAmount, decimal scheduledApplicableAmount, decimal startGrossAnnualGrowthRatePercent, decimal riyTargetAmount, IList<T> riyCalculationOutputList, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList)
            : base(filePath, prefix, singleApplicableAmount, scheduledApplicableAmount, startGrossAnnualGrowthRatePercent, riyTargetAmount, riyCalculationOutputList, upfrontRIYCalculationOutputList)
        {
        }
        #endregion Constructor / Destructor

        #region Methods

        protected override void GetRepeatedRowHeader(IList<string> rowHeader)
        {
            // The base columns are added first, so these two headers line up with the two cells
            // added after the base details in GetRepeatedRowDetails.
            base.GetRepeatedRowHeader(rowHeader);

            rowHeader.Add("Size Bonus");
            rowHeader.Add("Term Bonus"); 
        }

        protected override void GetRepeatedRowDetails(IList<string> rowDetails, int month, T riyOutput, BaseRIYCalculationUpfrontOutput riyUpfrontOutput)
        {
            base.GetRepeatedRowDetails(rowDetails, month, riyOutput, riyUpfrontOutput);

            var eliteRIYOutput = (EliteRIYCalculationOutput)riyOutput;
            if (eliteRIYOutput != null)
            {
                // A null bonus amount adds a null entry, which the base joins as an empty cell
                // because concatenating null yields an empty string.
                rowDetails.Add(eliteRIYOutput.SizeBonusAmt?.ToString(CultureInfo.InvariantCulture));
                rowDetails.Add(eliteRIYOutput.TermBonusAmt?.ToString(CultureInfo.InvariantCulture));
            }
        }        

        #endregion Methods
    }
}
