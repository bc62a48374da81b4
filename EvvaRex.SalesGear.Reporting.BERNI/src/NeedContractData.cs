/*
 * Holds one contract with its contracting parties and covered lives, the top of a nesting that
 * runs contract, covered life, product, rationale.
 */
namespace EvvaRex.SalesGear.Reporting.BERNI
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Roles;

    public class NeedContractData
    {
        /// <summary>
        /// Both lists start empty and have no setter, so callers fill them through Add instead of
        /// assigning new ones.
        /// </summary>
        private IList<ContractingPartyRole> _ContractingParties = new List<ContractingPartyRole>();
        private IList<NeedLifeCoveredData> _LifeCovereds = new List<NeedLifeCoveredData>();
        public Contract Contract { get; set; }
        public IList<ContractingPartyRole> ContractingParties
        {
            get
            {
                return this._ContractingParties;
            }
        }
        public IList<NeedLifeCoveredData> LifeCovereds
        {
            get
            {
                return this._LifeCovereds;
            }
        }
    }
}
