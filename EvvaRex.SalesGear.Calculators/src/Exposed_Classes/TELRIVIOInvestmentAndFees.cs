/*
 * Holds the same kind of per-period fee breakdown as InvestmentAndFees, but keeps each amount up
 * to three times, under the LS, Rec and Trf suffixes, so the streams can be read side by side. It
 * is internal, so only code in this assembly can use it. It has no computed members, so every
 * total must be filled in by the caller. It has no unit trust, rebate, distribution, stop order or
 * rand admin fields.
 */
using System;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators.Exposed_Classes
{
    internal class TELRIVIOInvestmentAndFees
    {
        /// <summary>
        /// A public nullable field rather than a property, so a row can carry no period date.
        /// </summary>
        public DateTime? Period;

        public double GrossInvestmentLS { get; set; }
        public double GrossInvestmentRec { get; set; }
        public double GrossInvestmentTrf { get; set; }

        public double PaymentLS { get; set; }
        public double PaymentRec { get; set; }
        public double PaymentTrf { get; set; }

        public double UpfrontCommissionLS { get; set; }
        public double UpfrontCommissionRec { get; set; }
        public double UpfrontCommissionTrf { get; set; }

        /// <summary>
        /// UpfrontFPF and PremiumCharge exist only in a Rec form; no LS or Trf counterpart is kept.
        /// </summary>
        public double UpfrontFPFRec { get; set; }
        public double PremiumChargeRec { get; set; }

        public double PaymentAfterChargesLS { get; set; }
        public double PaymentAfterChargesRec { get; set; }
        public double PaymentAfterChargesTrf { get; set; }

        public double InvestmentPlusGrowthLS { get; set; }
        public double InvestmentPlusGrowthRec { get; set; }
        public double InvestmentPlusGrowthTrf { get; set; }

        /// <summary>
        /// Asset management fees have only LS and Rec forms, with no Trf field.
        /// </summary>
        public double AssetManagementFeeLS { get; set; }
        public double AssetManagementFeeRec { get; set; }

        public double TERandTCFeeLS { get; set; }
        public double TERandTCFeeRec { get; set; }
        public double TERandTCFeeTrf { get; set; }

        public double InvestmentBeforeChargesLS { get; set; }
        public double InvestmentBeforeChargesRec { get; set; }
        public double InvestmentBeforeChargesTrf { get; set; }

        public double GuaranteeFeeLS { get; set; }
        public double GuaranteeFeeRec { get; set; }
        public double GuaranteeFeeTrf { get; set; }

        public double TrailCommissionLS { get; set; }
        public double TrailCommissionRec { get; set; }
        public double TrailCommissionTrf { get; set; }

        public double TrailFPFLS { get; set; }
        public double TrailFPFRec { get; set; }
        public double TrailFPFTrf { get; set; }

        public double OpenArchitectureFeeLS { get; set; }
        public double OpenArchitectureFeeRec { get; set; }
        public double OpenArchitectureFeeTrf { get; set; }

        public double OverheadsFeeLS { get; set; }
        public double OverheadsFeeRec { get; set; }
        public double OverheadsFeeTrf { get; set; }

        public double OverheadsRefundLS { get; set; }
        public double OverheadsRefundRec { get; set; }
        public double OverheadsRefundTrf { get; set; }

        /// <summary>
        /// Stored exactly as set; nothing here derives them from the fee fields above.
        /// </summary>
        public double NettInvestmentLS { get; set; }
        public double NettInvestmentRec { get; set; }
        public double NettInvestmentTrf { get; set; }
    }
}
