/*
 * Carries the address being edited, together with the party that owns it, as the single argument
 * and result of the address wizard.
 */
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class AddressParameters
    {
        public AddressParameters( Address address, PartyCore party)
        {
            Address = address;
            Party = party;
        }

        public Address Address { get; private set; }
        public PartyCore Party { get; private set; }
    }
}
