/*
 * How a product is sold, from standalone through retirement, annuity and bond kinds, numbered 0 to
 * 11. Investment is another name for STANDALONE.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    public enum SellType
    {
        STANDALONE = 0,
        RA = 1,
        PRESPEN = 2,
        PRESPRO = 3,
        ANNUITY = 4,
        ACCELERATOR = 5,
        DividendMaximiser = 6,
        FixedBond = 7,
        SafeIncomePlus = 8,
        SaverRetirement = 9,
        RegularContributions = 10,
        StopExisting = 11,

        // Other names the callers give the same kinds.
        Investment = STANDALONE
    }
}
