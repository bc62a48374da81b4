/*
 * Holds a high, average and low JSE total return value under an integer identity.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class JSETotalReturn : Core.ReferenceObject<int>
    {
        public virtual decimal High { get; set; }
        public virtual decimal Average { get; set; }
        public virtual decimal Low { get; set; }
    }
}
