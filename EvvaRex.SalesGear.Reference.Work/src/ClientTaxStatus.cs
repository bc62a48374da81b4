/*
 * Tax statuses whose values Bond multiplies by three to index rates.
 */
namespace EvvaRex.SalesGear.Reference.Work
{
    public enum ClientTaxStatus
    {
        UPF = 0,
        RPF = 1,
        IPF = 2,
        CPF = 3
    }
}
