/*
 * Bridges COM callers to an IPartyService. Lookups and creation return a PersonInterop or an
 * InstitutionInterop, chosen by the domain type. Save and AddAddress unwrap the given party back
 * to its PartyCore through IInterop.Class before calling the service or the party.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;

    using EvvaRex.SalesGear.Domain.Party.Info;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Interop.Core;

    public class PartyServiceInterop : IPartyServiceInterop
    {

        private readonly IPartyService _service;

        public PartyServiceInterop(IPartyService service)
        {
            _service = service;
        }

        public void Save(IPartyCoreInterop party)
        {
            // The interface is cast through object to IInterop to reach the wrapped PartyCore. A
            // party whose object does not implement IInterop throws InvalidCastException.
            _service.SaveChanges((PartyCore)((IInterop)(party as object)).Class);
        }

        public IPartyCoreInterop FindById(string id)
        {
            // The id must be Guid text; new Guid throws on malformed input.
            Guid itsId = new Guid(id);
            IPartyCoreInterop party;
            PartyCore partyCore = _service.GetById(itsId);

            if (partyCore == null)
                return null;

            // Any party that is not a Person is cast to Institution.
            if (partyCore is Person)
            {
                party = new PersonInterop(partyCore as Person);
            }
            else
                party = new InstitutionInterop((Institution)partyCore);

            return party;
        }

        public IPartyCoreInterop NewParty(PartyKind kind)
        {
            // Only PartyKind.Person yields a person; every other kind creates an institution.
            if (kind == PartyKind.Person)
                return new PersonInterop(_service.New<Person>());
            else
                return new InstitutionInterop(_service.New<Institution>());
        }


        public IPartyCoreInterop FindByExternalId(string system, string id)
        {
            // Only persons are looked up by external id. The result is passed to FindById as Guid
            // text, so the same wrapping choice applies.
            Person person = _service.GetByExternalId<Person>(system, id, true);

            return FindById(person.Id.ToString());

        }

        public IAddress AddAddress(IPartyCoreInterop party, string subType, string line1, string line2, string line3, string suburb, string city, string postalCode)
        {
            AddressSubType ti = AddressSubTypes.Items[subType];
            // City, suburb and postal code are resolved into an AddressInfo. The stored suburb,
            // city, box code and street code come from that result rather than from the raw
            // arguments.
            AddressInfo addressInfo = this._service.FindAddressInfo(ti, city, suburb, postalCode);
            PartyCore partyCore = (PartyCore)((IInterop)(party as object)).Class;
            Address address = partyCore.AddAddress(ti, line1, line2, line3, addressInfo.Suburb, addressInfo.City, addressInfo.BoxCode, addressInfo.StreetCode);
            return DynamicInterfaceWrapper.GetWrapper<IAddress, Address>(address);
        }

        public IPersonInterop FindPerson(string surname, string firstNames, DateTime dateOfBirth)
        {
            Person person = _service.FindPerson(surname, firstNames, dateOfBirth);
            if (person != null)
                return new PersonInterop(person);
            return null;
        }

        public IInstitutionInterop FindInstitution(string legalName, string registrationCode)
        {
            Institution inst = _service.FindInstitution(legalName, registrationCode);
            if (inst != null)
                return new InstitutionInterop(inst);
            return null;
        }
    }
}
