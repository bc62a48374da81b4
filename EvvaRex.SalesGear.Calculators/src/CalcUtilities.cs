using System;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public static class CalcUtilities
    {
        /// <summary>
        /// Short description of RaiseDecimalToPower
        /// </summary>
        public static decimal RaiseDecimalToPower(decimal baseNumber, decimal power)
        {
            double dblBaseNumber;
            double dblPower;
            double dblResult;

            // convert decimal values to double.
            dblBaseNumber = decimal.ToDouble(baseNumber);
            dblPower = decimal.ToDouble(power);

            // calculate result
            dblResult = System.Math.Pow(dblBaseNumber, dblPower);

            // convert result back to decimal.
            return (decimal)dblResult;
        }

        //-------------------------------
        // ADD VAT TO VALUE
        // This method takes the price of a product and adds VAT
        // taking into account the Territory object that carries
        // VAT information.
        //-------------------------------
        public static decimal AddVATToValue(Territory territory, decimal addVATToValue)
        {
            // VATRate is a percent value: with 15 VAT, 100 becomes 115. Throws if territory is
            // null.
            return addVATToValue * (1 + (territory.VATRate / 100));
        }

        /// <summary>
        /// This method handles the situation where one investment has a scheduled duration which extends past the existing investment
        /// </summary>
        public static int CalculateNumberOfMonthsScheduledStartsAfterSingle(int singleAgreementStartMonth, int scheduledAgreementStartMonth)
        {
            int MonthsAfterSingleStarts = 0;

            // Months are 1-12 and a scheduled month earlier in the year wraps into the next year:
            // single 10, scheduled 2 gives 2 + 12 - 10 = 4. A zero single start or equal months
            // gives 0.
            if (singleAgreementStartMonth > 0 && scheduledAgreementStartMonth != singleAgreementStartMonth) //wrap round the months
            {
                MonthsAfterSingleStarts = scheduledAgreementStartMonth < singleAgreementStartMonth ? scheduledAgreementStartMonth + 12 - singleAgreementStartMonth : scheduledAgreementStartMonth - singleAgreementStartMonth;
            }

            return MonthsAfterSingleStarts;
        }
    }
}
