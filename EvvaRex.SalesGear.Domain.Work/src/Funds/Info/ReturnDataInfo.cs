/*
 * Holds a date with nullable one-, three- and five-year decimal values. Date can be set only from
 * this type or a subclass.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{

    public class ReturnDataInfo : ReferenceObject<int> 
    {

        public virtual DateTime Date { get; protected set; }


        public virtual decimal? OneYearly { get; set; }


        public virtual decimal? ThreeYearly { get; set; }


        public virtual decimal? FiveYearly { get; set; }

    }

}
