/*
 * Holds one rate row for a brand and territory: a calculation name, short lower and upper limits
 * in a stated unit, and a rate as an amount and as a percentage.
 */
namespace EvvaRex.SalesGear.Calculators
{
    using System;

    [Serializable]
    public class RatesBasedOnIntegerUnitLimitsPerBrand
    {
        public virtual string Brand { get; set; }

        public virtual string CalculationName { get; set; }

        public virtual string LimitUnit { get; set; }

        public virtual short LowerLimit { get; set; }

        public virtual decimal RateAmt { get; set; }

        public virtual decimal RatePerc { get; set; }

        public virtual string Territory { get; set; }

        public virtual short UpperLimit { get; set; }

        /// <summary>
        /// Both overrides defer to object, so two rows are equal only when they are the same
        /// instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
