/*
 * Pairs a nullable income amount with a nullable month to pay; Item1 and Item2 are read-only once
 * built.
 */
using System;

namespace EvvaRex.SalesGear.Calculators
{
    public class IncomeAmountMonthToPay : Tuple<decimal?, int?>
    {
        public IncomeAmountMonthToPay(decimal? incomeAmount, int? monthToPay)
            : base(incomeAmount, monthToPay)
        {
        }
    }
}
