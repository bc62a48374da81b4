/*
 * Investment product view that receives option lists for sources of money, CMA top-up months and
 * fund redistributions. It also receives life covered parties keyed by Role, with an EditParty
 * callback. GetPartyName is a factory the view calls for a name.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Work.Products
{
    public interface IInvestmentProductView : IProductView<InvestmentProduct>
    {
        IEnumerable<SourceOfMoney> SourcesOfMoney { set; }
        IEnumerable<CMATopUpMonth> CMATopUpMonths { set; }
        IEnumerable<FundRedistribution> FundRedistributions { set; }
        SparseList<Role,PartyCore> LifeCovereds { set; }
        Action<PartyCore> EditParty { set; }
        bool ShowContractRoleBox { set; }
		string LifeCoveredText { set; }
		Func<string> GetPartyName { set; }

        /// <summary>
        /// Two flags for the existing EldaLix plan prompt and its warning message.
        /// </summary>
        bool ShowHasExistingEldaLixPlan { set; }
        bool ShowHasExistingEldaLixPlanWarningMess { set; }
    }
}
