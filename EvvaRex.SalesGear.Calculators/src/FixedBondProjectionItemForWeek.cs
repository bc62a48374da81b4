/*
 * One row of a fixed bond projection as returned by
 * FixedBondProjection.PerformFixedBondProjectionForWeek; amounts and rates are doubles except
 * AdviserFeeAmount, which is decimal.
 */
using System;

namespace EvvaRex.SalesGear.Calculators
{
    public class FixedBondProjectionItemForWeek
    {
        public DateTime DateOfEntry { get; set; }
        public double GrossInvestment { get; set; }
        public double PercentSplit { get; set; }
        public double NettInvestment { get; set; }
        public decimal AdviserFeeAmount { get; set; }
        public double AdjustedGrossRate { get; set; }
        public double GuaranteedRate { get; set; }
        public DateTime GuaranteedDate { get; set; }
        public double IRR { get; set; }
        public double MaturityValue { get; set; }
    }
}
