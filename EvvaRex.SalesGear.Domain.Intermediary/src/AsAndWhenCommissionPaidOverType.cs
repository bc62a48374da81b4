/*
 * Periods over which as-and-when commission is paid: the full term or five years.
 */
namespace EvvaRex.SalesGear.Domain.Intermediary
{
    public enum AsAndWhenCommissionPaidOverType
    {
        fullCommissionTerm,
        fiveYears
    }

}
