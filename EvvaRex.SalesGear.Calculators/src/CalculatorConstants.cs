using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using System.Linq;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Calculators
{
    public static class CalculatorConstants
    {
        /// <summary>
        /// A fractional year count; it is a double, unlike most of the amount constants, which are
        /// decimal.
        /// </summary>
        public const double WEIGHTYEARS_RECURRING = 5.0;

        /// <summary>
        /// Constants here are static readonly rather than const, so other assemblies read the
        /// current value at run time and do not bake it in when they compile.
        /// </summary>
        public static readonly int NUMBER_ILLUSTRATIVE_YEARS = 10;

        public static readonly int ANNUITY_NUMBER_ILLUSTRATIVE_YEARS = 15;

        /// <summary>
        /// CPQ restriction charge, currently defined one single constant, this value comes from
        /// AVAN-17496 and might change in future when more charges required.
        /// </summary>
        public static readonly decimal CPQ_RATE_PERCENTAGE = 10.00M; // 10%

        /// <summary>
        /// This is the constant used for the charge on a consolidation, currently 0.75%
        /// </summary>
        public static readonly decimal CONSOLIDATION_CHARGE_PERCENTAGE = 0.75M; // 0.75%

        /// <summary>
        /// This is the constant used for the name of the NAM upfront fee discount
        /// </summary>
        public static readonly decimal NAM_UPFRONT_ADMIN_DISCOUNT = 0.46M; // 46%

        /// <summary>
        /// Default SA Upfront Admin Fee
        /// </summary>
        public static readonly decimal SA_UPFRONT_ADMIN_FEE_CUTTOFF = 1.00M;

        /// <summary>
        /// Default NAM Upfront Admin Fee Cuttoff
        /// </summary>
        public static readonly decimal NAM_UPFRONT_ADMIN_FEE_CUTTOFF = 1250000.00M;

        /// <summary>
        /// The minimum investment amount to qualify for elite allocation fee
        /// </summary>
        public static readonly decimal SA_ELITE_ALLOCATION_MINIMUM = 250000.00M;

        /// <summary>
        /// The stanard admin fee
        /// </summary>
        public static readonly decimal STANDARD_ADMIN_FEE_PERC = 0.8625M; // 0.8625%

        /// <summary>
        /// The standard remuneration fee
        /// </summary>
        public static readonly decimal STANDARD_REMUNERATION_FEE_PERC = 0.8625M; // 0.8625%

        /// <summary>
        /// The southcity allan gray admin
        /// </summary>
        public static readonly decimal SOUTHCITY_ALLANGRAY_ADMIN_FEE_PERC = 0.57M; // 0.57%

        /// <summary>
        /// The southcity allan gray remuneration
        /// </summary>
        public static readonly decimal SOUTHCITY_ALLANGRAY_REMUNERATION_FEE_PERC = 0.855M; // 0.855%

        /// <summary>
        /// The southcity matador admin fee perc
        /// </summary>
        public static readonly decimal SOUTHCITY_MATADOR_ADMIN_FEE_PERC = 0.71M; // 0.71%

        /// <summary>
        /// The southcity matador remuneration fee perc
        /// </summary>
        public static readonly decimal SOUTHCITY_MATADOR_REMUNERATION_FEE_PERC = 1.00M; // 1%

        /// <summary>
        /// The southcity admin fee perc
        /// </summary>
        public static readonly decimal SOUTHCITY_OTHER_ADMIN_FEE_PERC = 0.57M; // 0.57%

        /// <summary>
        /// The southcity remuneration
        /// </summary>
        public static readonly decimal SOUTHCITY_OTHER_REMUNERATION_FEE_PERC = 1.14M; // 1.14%

        /// <summary>
        /// Hard Coded Allan Gray Balance Fund
        /// </summary>
        public static readonly int ALLANGRAY_BALANCED_FUND_B_CLASS_MANAGED_PORTFOLIO = 831;

        /// <summary>
        /// Hard Coded Allan Gray Equity Fund
        /// </summary>
        public static readonly int ALLANGRAY_EQUITY_FUND_B_CLASS_MANAGED_PORTFOLIO = 832;

        /// <summary>
        /// Hard Coded Allan Gray Stable Fund
        /// </summary>
        public static readonly int ALLANGRAY_STABLE_FUND_B_CLASS_MANAGED_PORTFOLIO = 833;

        /// <summary>
        /// Hard Coded Matador Balance Fund
        /// </summary>
        public static readonly int MATADOR_BALANCED_FUND_C = 344;

        /// <summary>
        /// Hard Coded Defensive Fund
        /// </summary>
        public static readonly int MATADOR_DEFENSIVE_FUND_OF_FUNDS_C = 343;

        /// <summary>
        /// Hard Coded Equity Fund
        /// </summary>
        public static readonly int MATADOR_EQUITY_FUND_OF_FUNDS_C = 345;

        /// <summary>
        /// Hard Coded Fixed Interest Fund
        /// </summary>
        public static readonly int MATADOR_FIXED_INTEREST_FUND_OF_FUND = 346;

        public static readonly decimal RIY_SEARCH_FACTOR = 0.5M;

        /// <summary>
        /// The number used to round calculator results
        /// </summary>
        public static readonly int CALC_ROUND_TO = 7;

        /// <summary>
        /// Used for UI display
        /// </summary>
        public static readonly int DISPLAY_ROUND_TO = 2;

        /// <summary>
        /// The number used to round calculator amounts
        /// </summary>
        public static readonly int CALC_ROUND_TO_AMOUNT = 2;

        /// <summary>
        /// A month count; 60 months is five years.
        /// </summary>
        public static readonly int TERM_BONUS_ADD_MONTH = 60;

        public static readonly double MAX_RAND_ADMIN_CHARGE = 0.00;
        public static readonly double MAX_POLICY_FEE_ESCALTION_RATE = 0.05;

        /// <summary>
        /// Rates here are fractions, e.g. 0.06 is 6%, unlike the percent-valued decimal fees above.
        /// </summary>
        public static readonly double COMM_ACCOUNT_INTEREST = 0.06;
        public static readonly double FPF_BACKEND_CHARGE = 0.006;
        public static readonly double FPF_MAXIMUM = 3833.33;
        public static readonly double TAX_FREE_MAXIMUM = 46000;

        public static readonly double ELDALIX_ANNUAL_REFUND_HURDLE = 33000;
        public static readonly double ELDALIX_AUM_REFUND_HURDLE = 1000000;
        public static readonly double ELDALIX_PREMIUM_CHARGE_HURDLE = 400;
    }
}
