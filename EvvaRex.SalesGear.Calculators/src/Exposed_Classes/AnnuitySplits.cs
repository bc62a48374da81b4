/*
 * Holds one result of splitting an annuity: full and reduced monthly amounts, a cash amount and an
 * age.
 */
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators.Exposed_Classes
{
    public class AnnuitySplits
    {
        public decimal FullMonthlyAnnuity { get; set; }
        public decimal ReducedMonthlyAnnuity { get; set; }
        public decimal Cash { get; set; }
        public int CeaseAge { get; set; }
    }
}
