/*
 * Carries a projected amount with gross and net income amounts, all decimals that start at zero.
 */
namespace EvvaRex.SalesGear.Calculators
{
    public  class Projection
    {
        public decimal ProjectedAmount { get; set; }
        public decimal GrossIncomeAmount { get; set; }
        public decimal NettIncomeAmount { get; set; }

        public Projection()
        {
        }

        ~Projection()
        {
        }

        public virtual void Dispose()
        {

        }
    }
}
