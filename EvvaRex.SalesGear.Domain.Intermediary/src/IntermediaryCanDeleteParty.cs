/*
 * Decides whether a party may be deleted. A Person is blocked while any Intermediary refers to it,
 * or while any SalesOffice names it as sales manager or submitter. Every other kind of party is
 * allowed.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Data;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Intermediary.Properties;

namespace EvvaRex.SalesGear.Domain.Intermediary
{
    public class IntermediaryCanDeleteParty : ICanDeleteParty
    {
        private IRepository<Intermediary, Guid> _imedRepository;
        private IRepository<SalesOffice, Guid> _salesOfficeRepository;

        public IntermediaryCanDeleteParty(IRepository<Intermediary, Guid> imedRepository, IRepository<SalesOffice, Guid> salesOfficeRepository)
        {
            _imedRepository = imedRepository;
            _salesOfficeRepository = salesOfficeRepository;
        }

        public bool CanDelete(PartyCore party)
        {
            // Only people are checked. The intermediary lookup runs first, and the sales office
            // query runs only when that lookup finds nothing.
            if(party is Person)
            {
                IList<Intermediary> imed = _imedRepository.GetByCriteria(Restrictions.Eq("Person", party));
                // A null result counts the same as no match.
                if (imed == null || imed.Count == 0)
                {
                    IList<SalesOffice> salesteam = _salesOfficeRepository.GetByCriteria((Restrictions.Eq("SalesManager", party) | Restrictions.Eq("Submitter", party)));
                    if (salesteam == null || salesteam.Count == 0)
                        return true;
                    else return false;
                }
                else return false;
            }

            return true;
        }

        public string Message
        {
            // Text shown to the user when CanDelete returns false.
            get { return Resources.PartyIsSalesMember; }
        }
    }
}
