/*
 * Lists the parties of one subtype TParty, with a shared untyped IPartyService taken from the
 * Unity container and exposed as CoreService. The typed repository given to the base Service
 * supplies the data for GetAll.
 */
using System;
using Unity;
using Newtonsoft.Json;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Reference.Shared;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Domain.Party
{
    public class PartyService<TParty> : Service<TParty, Guid>, IPartyService<TParty> where TParty : PartyCore
    {
        public PartyService(IRepository<TParty, Guid> repository, IUnityContainer iocContainer) : base(repository)
        {
            // The container is asked only once, here in the constructor, so CoreService keeps the
            // same instance for the whole life of this object.
            CoreService = iocContainer.Resolve<IPartyService>();
        }

        public IPartyService CoreService { get; private set; }

        public override IList<TParty> GetAll()
        {
            ICriteria criteria = Repository.CreateCriteria();
            criteria.Add(Restrictions.IsNull("ExternalSystem"));
            // Only internal parties are listed, sorted by FullName for every subtype, unlike the
            // per-type sorting in the untyped service.
            criteria.AddOrder(new Order("FullName", true));
            
            // Rows from every external system are left out, so parties with any ExternalSystem
            // value never show up here.
            return new BindingBag<TParty>(Repository.GetByCriteria(criteria));
        }
    }
}
