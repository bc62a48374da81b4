/*
 * Carries one quarterly date together with its decimal Perc value.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{

    public class QuarterlyReturnDataInfo
    {

        public virtual System.DateTime QuarterlyDate { get; set; }


        public virtual decimal Perc { get; set; }

    }

}
