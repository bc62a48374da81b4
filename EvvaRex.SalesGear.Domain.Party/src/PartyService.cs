/*
 * Handles parties of every subtype through one repository of PartyCore. It builds new parties
 * through the Unity container and lists them filtered by their ExternalSystem column. It also
 * checks with registered vetoes before deleting, and finds unique people, institutions and address
 * infos. Parties from an external system are refreshed by the plugin whose Name matches that
 * system, and are saved straight after. The plugin proxies are read from the container on first
 * use and then kept for later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party.Info;
using Unity;

namespace EvvaRex.SalesGear.Domain.Party
{
    public class PartyService : Service<PartyCore, Guid>, IPartyService
    {
        /// <summary>
        /// A read-only source of address reference data, used only by GetAddressInfos and
        /// FindAddressInfo.
        /// </summary>
        private readonly IReadOnlyRepository<AddressInfo> _addressRepository;
        private readonly IUnityContainer _iocContainer;
        /// <summary>
        /// Stays null until PluginProxies is first read. After that it holds the proxies that were
        /// available at that moment, and it is never rebuilt.
        /// </summary>
        private IList<IProxyObject<IPluginService>> _pluginProxies;

        public PartyService(IRepository<PartyCore, Guid> repository,
            IReadOnlyRepository<AddressInfo> addressRepo,
            IUnityContainer iocContainer)
            : base(repository)
        {
            _addressRepository = addressRepo;
            _iocContainer = iocContainer;
        }
        public T New<T>() where T : PartyCore
        {
            // The cast throws InvalidCastException if the container resolves typeof(T) to an
            // object that isn't a T.
            return (T)New(typeof(T));
        }
        public PartyCore New(Type t)
        {
            // Because the container builds the instance, any dependencies registered for the type
            // get injected into it. The cast fails if t doesn't resolve to a PartyCore.
            PartyCore party = (PartyCore)_iocContainer.Resolve(t);
            return party;
        }

        public override PartyCore GetById(Guid id)
        {
            PartyCore p = base.GetById(id, false);
            // Always enable rule checking
            if (p != null)
            {
                p.SkipRules = false;
            }
            return p;
        }

        public override IList<PartyCore> GetAll()
        {
            // Unlike the generic overloads, this one has no class restriction and no ordering. It
            // returns internal parties of every subtype in whatever order the repository gives.
            return (IList<PartyCore>)new BindingBag<PartyCore>(Repository.GetByCriteria(Restrictions.IsNull("ExternalSystem")));
        }

        /// <summary>
        /// Retrieves all the parties that were not received from an external datasource
        /// </summary>
        /// <typeparam name="TParty">Specific party subtype</typeparam>
        /// <returns>
        /// List of all parties of the specific subtype. 
        /// </returns>
        public IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore
        {
            return GetAll<TParty>(false);
        }

        /// <summary>
        /// Retrieves all the parties in the system, possibly including external parties
        /// </summary>
        /// <typeparam name="TParty">Specific party subtype</typeparam>
        /// <param name="includeExternal">If true, also includes parties received from external datastores</param>
        /// <returns>
        /// List of all parties in the system, filtered by specified subtype and/or external vs internal, if applicable. If there are no parties that satisfy the criteria, an empty list will be returned.
        /// </returns>
        public IEntityCollection<TParty> GetAll<TParty>(bool includeExternal) where TParty : PartyCore
        {
            ICriteria criteria = Repository.CreateCriteria<TParty>();
            // The special "class" property limits rows to those mapped as exactly TParty, so
            // parties of derived types aren't returned.
            criteria.Add(Restrictions.Eq("class", typeof(TParty)));

            if (!includeExternal)
            {
                criteria.Add(Restrictions.IsNull("ExternalSystem"));
            }
            else
            {
                // In SQL, NOT(ExternalSystem = 'Sales Member') is unknown when the column is null.
                // The IsNull branch is therefore needed to keep internal parties. The result is
                // internal parties plus external ones from any system except "Sales Member".
                criteria.Add(Restrictions.IsNull("ExternalSystem") | Restrictions.Not(Restrictions.Eq("ExternalSystem", "Sales Member")));
            }
            // Person is sorted by Surname and then FirstNames. Every other subtype is sorted by
            // LegalName.
            if (typeof(TParty) == typeof(Person))
            {
                criteria.AddOrder(new Order("Surname", true));
                criteria.AddOrder(new Order("FirstNames", true));
            }
            else
            {
                criteria.AddOrder(new Order("LegalName", true));
            }
            return new BindingBag<TParty>(Repository.GetByCriteria<TParty>(criteria));
        }

        /// <summary>
        /// Retrieves all the parties received from a specific external system
        /// </summary>
        /// <typeparam name="TParty">Specific party subtype to retrieve</typeparam>
        /// <param name="system">System code used to determine external origin.</param>
        /// <returns>
        /// List of all parties in the system received from the specified external system and/or of the specified type.
        /// </returns>
        public IEntityCollection<TParty> GetAll<TParty>(string system) where TParty : PartyCore
        {
            // A null or empty system returns only internal parties, not parties from all external
            // systems.
            if (string.IsNullOrEmpty(system))
            {
                return GetAll<TParty>();
            }
            // Only two spellings match, the code as given and its upper-case form. For "abc", rows
            // stored as "abc" or "ABC" match, but "Abc" does not.
            return new BindingBag<TParty>(Repository.GetByCriteria<TParty>(
                Restrictions.Eq("class", typeof(TParty)),
                Restrictions.Or(
                    Restrictions.Eq("ExternalSystem", system),
                    Restrictions.Eq("ExternalSystem", system.ToUpper())
                )));
        }

        public IEntityCollection<PartyCore> GetAll(string system)
        {
            // This is an exact match only, with no upper-case variant and no class restriction, so
            // every subtype comes back unordered.
            return new BindingBag<PartyCore>(Repository.GetByCriteria(Restrictions.Eq("ExternalSystem", system)));
        }

        public IEntityCollection<PartyCore> GetAllSources()
        {
            // Applies the same source filter as GetAll<TParty>(true), but to every subtype and
            // without ordering.
            return new BindingBag<PartyCore>(Repository.GetByCriteria(Restrictions.IsNull("ExternalSystem") | !Restrictions.Eq("ExternalSystem", "Sales Member")));
        }

        /// <summary>
        /// Defines the plugins that are enabled in the system.
        /// </summary>
        public IList<IProxyObject<IPluginService>> PluginProxies
        {
            get
            {
                // A proxy is kept only if IsAvailable returns true at this first read. The
                // filtered list is then reused, so later changes in availability are not seen.
                if (_pluginProxies == null)
                {
                    _pluginProxies = new List<IProxyObject<IPluginService>>();
                    IEnumerable<IProxyObject<IPluginService>> proxies = _iocContainer.ResolveAll<IProxyObject<IPluginService>>();
                    foreach (IProxyObject<IPluginService> proxy in proxies)
                    {
                        if (proxy.IsAvailable())
                        {
                            _pluginProxies.Add(proxy);
                        }
                    }
                }
                return _pluginProxies;
            }
        }

        public override Response Delete(PartyCore entity)
        {
            StringBuilder messages = new StringBuilder();
            // Every registered ICanDeleteParty is asked, and the loop doesn't stop at the first
            // refusal, so all refusal messages are gathered. For example, with three checks where
            // two refuse, the response carries two message lines and base.Delete is never called.
            IEnumerable<ICanDeleteParty> canDeletes = _iocContainer.ResolveAll<ICanDeleteParty>();
            Boolean can = true;
            foreach (ICanDeleteParty i in canDeletes)
            {
                Boolean ok = i.CanDelete(entity);
                can &= ok;
                if (!ok)
                {
                    messages.AppendLine(i.Message);
                }
            }
            if (!can)
            {
                return new Response(Status.Error, messages.ToString());
            }
            return base.Delete(entity);
        }

        public T GetByExternalId<T>(String system, String id) where T : PartyCore
        {
            return GetByExternalId<T>(system, id, false);
        }

        public override void Refresh(PartyCore entity)
        {
            // For an external party, the matching plugin refreshes it and it is saved before
            // base.Refresh runs. Internal parties go straight to base.Refresh.
            if (!string.IsNullOrEmpty(entity.ExternalSystem))
            {
                RefreshExternal(entity);
            }
            base.Refresh(entity);
        }

        public T GetByExternalId<T>(String system, String id, bool import) where T : PartyCore
        {
            // A party is picked only if exactly one row matches both system and id. Zero or
            // several matches leave it null, and so does a single match of a different subtype,
            // because of the "as" cast.
            IList<PartyCore> list = Repository.GetByCriteria(Restrictions.Eq("ExternalSystem", system), Restrictions.Eq("ExternalId", id));
            T party = null;
            if (list != null && list.Count == 1)
            {
                party = list[0] as T;
            }
            // The import path needs an available plugin proxy whose Name equals system. If no
            // single party was found, a new T is created. This includes the duplicate case, where
            // a second copy is made and saved.
            if (import)
            {
                IProxyObject<IPluginService> proxy = PluginProxies.FirstOrDefault(obj => obj.Name == system);
                IPluginService plugin = proxy.Resolve(_iocContainer);

                if (party == null)
                {
                    party = New<T>();
                }
                // Setting these fields before plugin.Refresh means a newly created party carries
                // its external key both during the refresh and when it is saved.
                party.ExternalSystem = system;
                party.ExternalId = id;

                plugin.Refresh(party);
                SaveChanges(party);
            }
            return party;
        }
        public IList<AddressInfo> GetAddressInfos(AddressSubType type)
        {
            // Physical and Postal use the same filter, street delivery with a street code. POBox
            // and PrivateBag need a box code. Any other Id returns null, not an empty list.
            switch (type.Id)
            {
                case "Physical":
                    return _addressRepository.GetByCriteria(Restrictions.Eq("StreetDelivery", true), Restrictions.IsNotNull("StreetCode"));

                case "Postal":
                    return _addressRepository.GetByCriteria(Restrictions.Eq("StreetDelivery", true), Restrictions.IsNotNull("StreetCode"));

                case "POBox":
                case "PrivateBag":
                    return _addressRepository.GetByCriteria(Restrictions.IsNotNull("BoxCode"));
            }
            return null;
        }

        /// <summary>
        /// Search for a unique address info.
        /// </summary>
        /// <param name="type">Street or Box</param>
        /// <param name="city">City</param>
        /// <param name="suburb">Suburb</param>
        /// <param name="postalCode">The postal code</param>
        /// <returns>single address info or null if not found</returns>
        public AddressInfo FindAddressInfo(AddressSubType type, String city, String suburb, String postalCode)
        {
            //Find all address infos that are matched against the searched parm.
            ICriteria infoCriteria = _addressRepository.CreateCriteria();
            // With no suburb, the city value is matched against the suburb columns, and the city
            // column must be an empty string in either language. For city "X" with an empty
            // suburb, a row matches when Suburb.English or Suburb.Afrikaans is "X" and
            // City.English or City.Afrikaans is "".
            if (String.IsNullOrEmpty(suburb))
            {
                infoCriteria.Add(Restrictions.Eq("Suburb.English", city) | Restrictions.Eq("Suburb.Afrikaans", city));
                infoCriteria.Add(Restrictions.Eq("City.English", String.Empty) | Restrictions.Eq("City.Afrikaans", String.Empty));
            }
            else if (String.IsNullOrEmpty(city))
            {
                infoCriteria.Add(Restrictions.Eq("Suburb.English", suburb) | Restrictions.Eq("Suburb.Afrikaans", suburb));
            }
            else
            {
                infoCriteria.Add(Restrictions.Eq("Suburb.English", suburb) | Restrictions.Eq("Suburb.Afrikaans", suburb));
                infoCriteria.Add(Restrictions.Eq("City.English", city) | Restrictions.Eq("City.Afrikaans", city));
            }

            // Street types match on StreetCode and fall back to BoxCode only where StreetCode is
            // null. Box types do the reverse.
            if (type == AddressSubTypes.Physical || type == AddressSubTypes.Postal)
            {
                infoCriteria.Add(Restrictions.Eq("StreetCode", postalCode) | (Restrictions.IsNull("StreetCode") & Restrictions.Eq("BoxCode", postalCode)));
            }
            else
            {
                infoCriteria.Add(Restrictions.Eq("BoxCode", postalCode) | (Restrictions.IsNull("BoxCode") & Restrictions.Eq("StreetCode", postalCode)));
            }

            IList<AddressInfo> addresses = _addressRepository.GetByCriteria(infoCriteria);
            // Zero matches and several matches both return null, so a lookup that isn't unique
            // looks the same as one that found nothing.
            if (addresses.Count != 1)
            {
                return null;
            }
            return addresses[0];
        }

        /// <summary>
        /// Find a unique person in the system.
        /// </summary>
        /// <param name="surname">The surname to match</param>
        /// <param name="firstNames">The first names to match</param>
        /// <param name="dateOfBirth">The birthdate to match</param>
        /// <param name="idNumber">The id number</param>
        /// <returns>returns null if no unique result is found</returns>
        public Person FindPerson(String surname, String firstNames, DateTime dateOfBirth, String idNumber)
        {
            List<ICriterion> list = new List<ICriterion>();
            list.Add(Restrictions.Eq("Surname", surname));
            list.Add(Restrictions.Eq("FirstNames", firstNames));
            // Only the date part is compared, so a time of day in dateOfBirth has no effect.
            list.Add(Restrictions.Eq("DateOfBirth", dateOfBirth.Date));

            List<ICriterion> l = list;
            // Only an exact empty string skips the ID filter. A null idNumber still adds an
            // IDNumber restriction.
            if (idNumber != String.Empty)
            {
                l.Add(Restrictions.Eq("IDNumber", idNumber));
            }
            // The query runs against Person only. Any result count other than one gives null.
            IList<Person> res = Repository.GetByCriteria<Person>(l.ToArray());
            if (res.Count != 1)
            {
                return null;
            }
            return res[0];
        }

        public Person FindPerson(String surname, String firstNames, DateTime dateOfBirth)
        {
            return FindPerson(surname, firstNames, dateOfBirth, String.Empty);
        }

        public Institution FindInstitution(String legalName, String registrationCode)
        {
            List<ICriterion> list = new List<ICriterion>();
            list.Add(Restrictions.Eq("LegalName", legalName));
            List<ICriterion> l = list;

            if (!String.IsNullOrEmpty(registrationCode))
            {
                // A row with no registration code on record also passes. So if two institutions
                // share a name, one with the matching code and one with a null code, the count is
                // two and the method returns null.
                l.Add(Restrictions.Eq("RegistrationCode", registrationCode) | Restrictions.IsNull("RegistrationCode"));
            }

            IList<Institution> res = Repository.GetByCriteria<Institution>(l.ToArray());
            if (res.Count != 1)
            {
                return null;
            }
            return res[0];
        }

        private void RefreshExternal(PartyCore party)
        {
            // The plugin is chosen by exact equality between its Name and the party's
            // ExternalSystem. The refreshed party is saved right away.
            IProxyObject<IPluginService> proxy = PluginProxies.FirstOrDefault(obj => obj.Name == party.ExternalSystem);
            IPluginService plugin = proxy.Resolve(_iocContainer);
            plugin.Refresh(party);
            SaveChanges(party);
        }
    }
}
