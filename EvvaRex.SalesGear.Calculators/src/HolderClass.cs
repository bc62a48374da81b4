/*
 * An internal, empty class: it declares no members and holds no state.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    class HolderClass
    {
    }

}
