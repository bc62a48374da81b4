/*
 * Lists the two kinds of party: a person or an institution.
 */
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Party
{
    public enum PartyKind
    {
        Person,
        Institution
    }
}
