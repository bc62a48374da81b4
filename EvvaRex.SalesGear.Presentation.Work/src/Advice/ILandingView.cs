/*
 * Write-only view over an AdviceItem. It receives advice clients and needs as sparse lists keyed
 * by Role and Need, plus edit callbacks, and cannot read any of them back.
 */
using System;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public interface ILandingView : ISubjectView<AdviceItem>
    {
        SparseList<Role,PartyCore> AdviceClients { set; }
        SparseList<Need,NeedInfo> Needs { set; }
        /// <summary>
        /// Callbacks for the view to call with the AdviceRole or PartyCore to edit.
        /// </summary>
        Action<AdviceRole> EditAdviceRole { set; }
        Action<PartyCore> EditAdviceParty { set; }
          
    }
}
