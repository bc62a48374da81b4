/*
 * MaxStatus values that an intermediary profile reports; None, which is zero, is the enum default.
 */
namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    public enum MaxStatus
    {
        None = 0,
        PLATINUM_BD = 1,
        PLATINUM_PFA = 2,
        GOLD_PFA = 3,
        HNW_BD = 4,
        NFP_BD = 5,
        GOLD_BD = 6,
        NAVIGATOR_BD = 7,
        PSG_BD = 8
    }
}
