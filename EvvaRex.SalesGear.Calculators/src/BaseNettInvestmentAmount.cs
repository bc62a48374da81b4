/*
 * Declares an empty abstract base class that has only a protected constructor.
 */
namespace EvvaRex.SalesGear.Calculators
{
    public abstract class BaseNettInvestmentAmount
    {
        protected BaseNettInvestmentAmount()
        {
        }
    }
}
