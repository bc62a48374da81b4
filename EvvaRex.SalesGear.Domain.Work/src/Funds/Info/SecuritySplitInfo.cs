/*
 * Pairs a SecurityInfo with a decimal Perc value.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class SecuritySplitInfo : EntityCore 
    {

        public virtual SecurityInfo Security { get; set; }


        public virtual decimal Perc { get; set; }

    }

}
