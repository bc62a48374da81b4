using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using NHibernate;
using EvvaRex.SalesGear.Domain.Party.Info;
using System.Collections;
namespace EvvaRex.SalesGear.Domain.Party
{
    ///<summary>Service interface for PartyCore service</summary>
    public interface IPartyService : IService<PartyCore, Guid>
    {
        ///<summary>Creates an instance of the object</summary>
        T New<T>() where T : PartyCore;
        ///<summary>Creates an instance of the object</summary>
        PartyCore New(Type t);

        ///<summary>
        ///Gets all of the Party Entities of a specific Type, includes or Excludes External entities
        ///</summary>
        IEntityCollection<TParty> GetAll<TParty>(bool includeExternal) where TParty : PartyCore;
        ///<summary>
        ///Gets all of the Party Entities (Excludes External system entities)
        ///</summary>
        IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore;
        ///<summary>
        ///Gets a collection of clients with the specified system, 
        ///if system supports the feature of provinging all data in the call(online mode)
        ///<param name="system">the system we are targetting to search for the clients</param>
        ///<remarks>if it does not provide all the data in the call, this should be avoided</remarks> 
        ///</summary>
        IEntityCollection<TParty> GetAll<TParty>(string system) where TParty : PartyCore;
        ///<summary>
        ///Overlaoded by overriding the Client type to a common base (just PartyCore)
        ///Gets a collection of clients with the specified system, 
        ///if system supports the feature of provinging all data in the call(online mode)
        ///<param name="system">the system we are targetting to search for the clients</param>
        ///<remarks>if it does not provide all the data in the call, this should be avoided</remarks> 
        ///</summary>
        IEntityCollection<PartyCore> GetAll(string system);
        ///<summary>
        ///Gets the set of other plugins that support retrieval of all the clients.
        ///This way i can multi-thread showing all the clients in the search client
        ///</summary>
        IEntityCollection<PartyCore> GetAllSources();
        ///<summary>
        ///Gets the proxy to the service plugin, such that i can interact over the services
        ///</summary>
        IList<IProxyObject<IPluginService>> PluginProxies { get; }
        ///<summary>
        ///Returns a PartyCore object from database or import from external source if found
        ///</summary>
        T GetByExternalId<T>(String system, String id) where T : PartyCore;
        ///<summary>
        ///Returns a PartyCore object from database or import from external source if allowed and found
        ///</summary>
        T GetByExternalId<T>(String system, String id, bool import) where T : PartyCore;

        ///<summary>Gets the collection of available address info values</summary>
        IList<AddressInfo> GetAddressInfos(AddressSubType type);

        ///<summary>Finds the address information for the combination of type.street,type.city,type.suburb specified</summary>
        AddressInfo FindAddressInfo(AddressSubType type, string city, string suburb, string postalCode);

        ///<summary>Finds a Person by surname,first names, date of birth and id number</summary>
        Person FindPerson(string surname, string firstNames, DateTime dob, string idNumber);
        ///<summary>Finds a Person within specific the table mapped to this repository</summary>
        Person FindPerson(string surname, string firstNames, DateTime dob);

        /// <summary>
        /// Finds an Institution by company name and registration code.
        /// </summary>
        Institution FindInstitution(string companyName, string registrationCode);
    }

    ///<summary>Generic service interface for PartyCore service</summary>
    public interface IPartyService<TParty> :
            IService<TParty, Guid> where TParty : PartyCore
    {
        ///<summary>Gets the core(non-generic)service used within this service wrapper</summary>
        IPartyService CoreService { get; }
    }
    /// <summary>
    /// Operations an external client system plugin provides for loading, saving and planning
    /// scenarios.
    /// </summary>
    public interface IPluginService
    {
        /// <summary>
        /// Pushes local changes of the party to the external system.
        /// </summary>
        void SaveChanges(PartyCore party);
        /// <summary>
        /// Reloads the party's data from the external system.
        /// </summary>
        void Refresh(PartyCore party);

        void Delete(PartyCore party);
        /// <summary>
        /// Lists all clients of the requested type held by the external system.
        /// </summary>
        IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore;


        /// <summary>
        /// Each scenario kind has a getter per person and an update for one scenario; Risk,
        /// Retirement and Savings pairs match ScenarioTypes.
        /// </summary>
        List<Scenario> GetRiskScenarios(Person person);
        void UpdateRiskScenarioDetails(Scenario scenario);


        List<Scenario> GetRetirementScenarios(Person person);
        void UpdateRetirementScenarioDetails(Scenario scenario);


        List<Scenario> GetSavingsScenarios(Person person);
        void UpdateSavingsScenarioDetails(Scenario scenario);

        /// <summary>
        /// Tells whether the external system already holds this party.
        /// </summary>
        bool ClientExistsOnInterface(PartyCore party);
        /// <summary>
        /// Returns whether the external system can be reached.
        /// </summary>
        bool TestConnection();

         /// <summary>
         /// Opens a session on the external system with the given address and credentials.
         /// </summary>
         void CreateSession(string url, string username, string password);

         /// <summary>
         /// Sets the date range and surname that limit which clients later fetches return.
         /// </summary>
         void SetClientFetchCondistionValue(DateTime FromDate, DateTime ToDate, string ClientSurName);
    }


}
