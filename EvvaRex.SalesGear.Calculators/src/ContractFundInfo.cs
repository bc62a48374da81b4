/*
 * Holds a contract's fund flags and rates, and can copy them into a new object so one contract's
 * settings can be changed without touching another's.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class ContractFundInfo : IContractFundInfo
    {
        public bool Elite { get; set; }
        public bool ExclusiveAllIn { get; set; }
        public bool RetirementFund { get; set; }
        public bool Matador { get; set; }
        public decimal GuaranteeRate { get; set; }
        public decimal OpenArchitectureFee { get; set; }
        public decimal TrustRate { get; set; }

        public ContractFundInfo()
        {
            
        }

        /// <summary>
        /// The source must not be null. This copies all seven properties, and a property added
        /// later needs its own line here to carry over.
        /// </summary>
        public ContractFundInfo(IContractFundInfo contractFundInfo)
        {
            Elite = contractFundInfo.Elite;
            ExclusiveAllIn = contractFundInfo.ExclusiveAllIn;
            RetirementFund = contractFundInfo.RetirementFund;
            GuaranteeRate = contractFundInfo.GuaranteeRate;
            Matador = contractFundInfo.Matador;
            OpenArchitectureFee = contractFundInfo.OpenArchitectureFee;
            TrustRate = contractFundInfo.TrustRate;
        }

        /// <summary>
        /// Every property is a bool or decimal, so the clone shares no state with this object.
        /// </summary>
        public ContractFundInfo Clone()
        {
            return new ContractFundInfo(this);
        }
    }
}
