/*
 * Entry point for party work from COM. It loads parties by id, by external id, by name and birth
 * date, or by legal name and registration code; it also creates parties, saves changes and adds
 * addresses. FindById, FindPerson and FindInstitution return null when nothing matches.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("D49C1B00-8EDA-49cf-B96F-519DA97CDC1F")]

    public interface IPartyServiceInterop
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        void Save(IPartyCoreInterop party);
        IPartyCoreInterop FindById(string id);
        IPartyCoreInterop NewParty(PartyKind kind);
        IPartyCoreInterop FindByExternalId(string system, string id);
        IAddress AddAddress(IPartyCoreInterop party, string subType, string line1, string line2, string line3, string suburb, string city, string postalCode);


        IPersonInterop FindPerson(string surname, string firstNames, DateTime dateOfBirth);

        IInstitutionInterop FindInstitution(string legalName, string registrationCode);

    }
}
