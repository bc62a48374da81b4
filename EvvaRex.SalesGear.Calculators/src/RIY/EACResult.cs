/*
 * One term's figures: the term in whole years, the rounded amount for each expense type, and their
 * total.
 */
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Calculators.RIY
{
    public class EACResult
    {
        public int Term { get; set; }

        public IDictionary<EACExpenseTypes, decimal> EACExpenseList { get; set; }

        public decimal TotalEAC { get; set; }
    }
}
