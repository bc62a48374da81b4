/*
 * Holds the data for one contract shown in a risk solution: the need and contract it belongs to,
 * the contract's original contracting parties and one row per covered life.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Roles;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public class NeedRiskContractData : NeedContractData
	{
        public Need Need { get; set; }
		
		public Contract Contract { get; set; }

        private IList<ContractingPartyRole> _ContractingParties;
        /// <summary>
        /// Created on first read and never replaced, so callers fill it in place instead of
        /// assigning a new list.
        /// </summary>
        public IList<ContractingPartyRole> ContractingParties
        {
            get
            {
                if(_ContractingParties == null)
                    _ContractingParties = new List<ContractingPartyRole>();
                return _ContractingParties;
            }
        }

		private BindingList<ContractLifeCoveredData> _ContractItems;
        /// <summary>
        /// A BindingList raises list-change notifications when rows are added, which bound controls
        /// can react to.
        /// </summary>
        public BindingList<ContractLifeCoveredData> ContractItems
        {
            get
            {
                if (_ContractItems == null)
                    _ContractItems = new BindingList<ContractLifeCoveredData>();
                return _ContractItems;
            }
        }
	}
}
