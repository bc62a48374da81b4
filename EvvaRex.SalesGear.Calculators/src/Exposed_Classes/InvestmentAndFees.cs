/*
 * Carries one period's breakdown of a payment as doubles: the gross amount, the upfront charges,
 * the ongoing fees and the resulting nett investment. The projections in GuaranteedProjections get
 * one of these per month from Expenses.CalcExpensesAndNettInvestment. They add
 * PaymentAfterCharges, NettInvestment, or PaymentAfterCharges less UnitTrustFee into a running
 * balance. The only logic here is the derived UnitTrustPercentage.
 */
using System;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators.Exposed_Classes
{
    public class InvestmentAndFees
    {
        /// <summary>
        /// A public nullable field rather than a property, so a row can carry no period date.
        /// </summary>
        public DateTime? Period;
        
        public double GrossInvestment { get; set; }
        public double Payment { get; set; }
        public double StopOrderFee { get; set; }

        public double UpfrontCommission { get; set; }
        public double UpfrontDistributionFee { get; set; }
        public double PremiumCharge { get; set; }
        public double PaymentAfterCharges { get; set; }

        public double UnitTrustFee { get; set; }
        public double InvestmentPlusGrowth { get; set; }
        public double AssetManagementFee { get; set; }

        public double TERandTCFee { get; set; }
        public double RebateFee { get; set; }
        public double InvestmentBeforeCharges { get; set; }

        public double GuaranteeFee { get; set; }
        public double TrailCommission { get; set; }
        public double DistributionFee { get; set; }

        public double OpenArchitectureFee { get; set; }
        public double OverheadsFee { get; set; }
        public double OverheadsRefund { get; set; }
        
        public double RandAdminCharge { get; set; }
        public double TrailFPF { get; set; }
        public double NettInvestment { get; set; }

        /// <summary>
        /// Gives UnitTrustFee as a fraction of PaymentAfterCharges rounded to two places, not
        /// multiplied by 100: a fee of 10 on 300 gives 0.03. A zero PaymentAfterCharges returns 0
        /// instead of dividing, because the infinite or NaN double would make Convert.ToDecimal
        /// throw.
        /// </summary>
        public decimal UnitTrustPercentage
        {
            get 
            {
                if (PaymentAfterCharges == 0)
                {
                    return 0;
                }

                return Convert.ToDecimal(Math.Round((UnitTrustFee / PaymentAfterCharges), 2));
            }
        }
    }
}
