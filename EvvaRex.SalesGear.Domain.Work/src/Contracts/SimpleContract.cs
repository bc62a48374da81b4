/*
 * A Contract subtype that adds no members, marked AllowParent.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Domain.Work.Contracts
{
    [AllowParent]
    public class SimpleContract : Contract
    {

    }
}
