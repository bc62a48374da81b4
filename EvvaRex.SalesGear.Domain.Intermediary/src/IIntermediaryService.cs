/*
 * Intermediary service contract: beyond generic Guid-keyed access, it lists sales offices and
 * people, creates new offices and intermediaries, and finds intermediaries by code or territory.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.Intermediary
{
	public interface IIntermediaryService : IService<Intermediary, Guid>
	{
        IEntityCollection<SalesOffice> SalesOffices { get; }
        IEntityCollection<Person> People { get; }
        SalesOffice NewSalesOffice();
        Intermediary NewIntermediary();
		IEntityCollection<Intermediary> GetAll(bool excludeStaff, params Territory[] territories);
        Intermediary GetByCode(string code);
	}
}
