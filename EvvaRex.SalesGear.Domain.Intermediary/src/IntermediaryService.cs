/*
 * Implements the intermediary service over repositories queried with NHibernate criteria.
 * Intermediaries come from the inherited Repository and sales offices from a second repository.
 * People come from the party service, and new offices and intermediaries are resolved from the
 * Unity container rather than constructed directly.
 */
using System;
using System.Collections.Generic;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Intermediary.Info;

namespace EvvaRex.SalesGear.Domain.Intermediary
{
    public class IntermediaryService : Service<Intermediary, Guid>, IIntermediaryService
    {
        private readonly IRepository<SalesOffice, Guid> _salesRepository;
        private readonly IPartyService _partyService;
        private readonly IUnityContainer _iocContainer;

        public IntermediaryService(IRepository<Intermediary, Guid> repository, IRepository<SalesOffice, Guid> salesRepository, IPartyService partyService, IUnityContainer iocContainer) : base(repository)
        {
            _salesRepository = salesRepository;
            _partyService = partyService;
            _iocContainer = iocContainer;
        }

        public IEntityCollection<SalesOffice> SalesOffices
        {
            // Each read loads every sales office again and wraps them in a new BindingBag.
            get { return new BindingBag<SalesOffice>(_salesRepository.GetAll()); }
        }

        public IEntityCollection<Person> People
        {
            get { return _partyService.GetAll<Person>(); }
        }

        public SalesOffice NewSalesOffice()
        {
            return _iocContainer.Resolve<SalesOffice>();
        }

        public Intermediary NewIntermediary()
        {
            return _iocContainer.Resolve<Intermediary>();
        }

        public Intermediary GetByCode(string code)
        {
            IList<Intermediary> imed = Repository.GetByCriteria(Restrictions.Eq("Code", code));
            // Returns null when no intermediary has the code, and also when more than one does;
            // for example, two rows sharing a code give null.
            return imed.Count == 1 ? imed[0] : null;
        }

        /// <summary>
        /// The params array from the interface arrives here as a plain array. The territories are
        /// used only when excludeStaff is true and are ignored otherwise.
        /// </summary>
        public IEntityCollection<Intermediary> GetAll(bool excludeStaff, Territory[] territories)
        {
            ICriteria criteria = Repository.CreateCriteria();
            if (excludeStaff)
            {
                // Keeps Selling or Sharing intermediaries, then joins to their SalesOffice and
                // keeps those whose Territory is in the given list.
                criteria.Add((Restrictions.Eq("IntermediaryType", IntermediaryTypes.Selling) | Restrictions.Eq("IntermediaryType", IntermediaryTypes.Sharing)))
                .CreateCriteria("SalesOffice")
                .Add(Restrictions.In("Territory", territories));
            }

            // Results are sorted by Code ascending, whether or not the filter was applied.
            criteria.AddOrder(new Order("Code", true));

            return new BindingBag<Intermediary>(Repository.GetByCriteria(criteria));
        }
    }
}
