/*
 * Pairs a bit width with how many rates use that width.
 */
namespace EvvaRex.SalesGear.Core.Codes
{
    public struct RateDetails
    {
        public int Size;
        public int Count;

        public RateDetails(int size, int count)
        {
            Size = size;
            Count = count;
        }
    }
}
