/*
 * Generic view for any Contract subtype T. It receives the contracting parties as a sparse list
 * keyed by Role and an EditParty callback taking a PartyCore.
 */
using System;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Contracts
{
    public interface IContractView<T> : ISubjectView<T> where T : Contract
	{
        SparseList<Role, PartyCore> ContractingParties { set; }
        Action<PartyCore> EditParty { set; }
    }
}
