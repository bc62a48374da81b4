/*
 * Adds one step after the base risk recommendation creates an agreement for an option: each option
 * that yields an agreement is recorded once in ProductsAvailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    [AllowParent(typeof(Need))]
    public class LumpsumRecommendation : RiskRecommendation
	{	
        #region Methods

        protected override Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, PartyCore lifeCovered, RecommendationLinkInfo optionInfo, Need need, int adviceContractId)
		{
            var result = base.Instantiate(workItem, contractingParties, lifeCovered, optionInfo, need, adviceContractId);
			// A null result means the option produced no agreement, so it is not listed, and the
			// Contains check stops repeated calls for the same option from adding duplicates.
			if (result != null) if (!this.ProductsAvailable.Contains(optionInfo)) this.ProductsAvailable.Add(optionInfo);
			return result;
        }

        #endregion
	}
}
