/*
 * Gathers the inputs one fund needs for a fee and commission calculation: the transfer, lump sum
 * and recurring splits and payments, their entry dates, the payment increase settings, the
 * territory and the fee percentages. Splits and payments are doubles, while percentages and the
 * planning fee amount are decimals, so callers that mix them must convert. Commission percentages
 * are kept as lists rather than single values.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators.Funds
{
    public class FundCalcInfo
    {
        /// <summary>
        /// The four lists are created with the object and never replaced, so they are never null
        /// and start empty.
        /// </summary>
        private IList<decimal> _TransferUpfrontComms = new List<decimal>();
        private IList<decimal> _LumpSumUpfrontComms = new List<decimal>();
        private IList<decimal> _RecurringUpfrontComms = new List<decimal>();
        private IList<decimal> _TrailComms = new List<decimal>();

        public int CoreFundId { get; set; }
        public double TransferSplit { get; set; }
        public double LumpSumSplit { get; set; }
        public double RecurringSplit { get; set; }
        public string BrandCode { get; set; }
        public IProductCode ProductCode { get; set; }
        public DateTime? TransferDateOfEntry { get; set; }
        public DateTime? LumpSumDateOfEntry { get; set; }
        public DateTime? RecurringDateOfEntry { get; set; }
        public DateTime? PaymentIncreaseDate { get; set; }
        public decimal PaymentIncreasePercent { get; set; }
        public double LumpSumPayment { get; set; }
        public double TransferPayment { get; set; }
        public double RecurringPayment { get; set; }
        public double StopOrderLevy { get; set; }
        public Territory Territory { get; set; }
        public int RecurringFrequency { get; set; }

        /// <summary>
        /// The getter returns the backing list itself, so callers fill it in place with Add; there
        /// is no setter to swap in another list.
        /// </summary>
        public IList<decimal> TransferUpfrontCommissionPercentages
        {
            get { return _TransferUpfrontComms; }
        }

        public IList<decimal> LumpSumUpfrontCommissionPercentages
        {
            get { return _LumpSumUpfrontComms; }
        }

        public IList<decimal> RecurringUpfrontCommissionPercentages
        {
            get { return _RecurringUpfrontComms; }
        }

        public IList<decimal> TrailCommissionPercentages
        {
            get { return _TrailComms; }
        }
        public decimal UpfrontDistributionPercent { get; set; }   
        public decimal FinancialPlanningFeeAmount { get; set; }
        public bool FPFFromFirstPremium { get; set; }
        public decimal UnitTrustPercent { get; set; }
        public decimal GuaranteePercent { get; set; }
        public decimal AssetManagementPercent { get; set; }
        public decimal OpenArchitecturePercent { get; set; }
        public decimal TERandTCPercent { get; set; }
        public decimal RebatePercent { get; set; }
    }
}
