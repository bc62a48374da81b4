/*
 * Holds a bond term and its month-by-month fixed bond projection items.
 */
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Calculators
{
    public class FixedBondProjectionOutput
    {
        public int BondTerm;
        public IList<FixedBondProjectionItemPerMonth> FixedBondProjections;



    }
}
