/*
 * Four product groups, numbered 0 to 3: investment, pre-retirement, post-retirement and risk.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    public enum ProductGroupType
    {
        Investment = 0,
        PreRetirement = 1,
        PostRetirement = 2,
        Risk = 3,
    }
}
