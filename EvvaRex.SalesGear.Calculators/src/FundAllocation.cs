namespace EvvaRex.SalesGear.Calculators
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Calculators.Interfaces;

    /// <summary>
    /// Class to enable allocation over fundgroups.
    /// </summary>
    public class FundAllocation
    {
        private bool _isElite;
        private bool _isExclusive;
        private bool _isMatador;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FundAllocation"/> class.
        /// </summary>
        /// <param name="isElite">if set to <c>true</c> [is elite].</param>
        /// <param name="isExclusive">if set to <c>true</c> [is exclusive].</param>
        /// <param name="isMatador">if set to <c>true</c> [is matador].</param>
        public FundAllocation(bool isElite, bool isExclusive, bool isMatador)
        {
            _isElite = isElite;
            _isExclusive = isExclusive;
            _isMatador = isMatador;
        }

        /// <summary>
        /// Calculate the alllocation percentage for specified funds over given fund lists.
        /// </summary>
        /// <param name="selectedFunds">The selected funds containing funds over contracts.</param>
        /// <returns></returns>
        public decimal CalcTotalAllocationPercToSpecifiedFundsBasedOnMultipleFundLists(params IEnumerable<IFund>[] selectedFunds)
        {
            decimal Total = 0;
            // Each list may come from a different contract, and all of them are summed into one
            // total.
            foreach (IEnumerable<IFund> funds in selectedFunds)
            {
                foreach (IFund f in funds)
                {
                    // A fund counts only when all three flags match exactly, so the flag
                    // combinations never overlap.
                    if (f.ContractFundInfo.Elite == _isElite 
                        && f.ContractFundInfo.ExclusiveAllIn == _isExclusive 
                        && f.ContractFundInfo.Matador == _isMatador)
                    {
                        // A null split adds nothing.
                        Total = Total + (f.FundSplit.Split ?? 0);
                    }
                }
            }
            return Total;
        }

        /// <summary>
        /// Calculate the allocation percentage for specified funds.
        /// </summary>
        /// <param name="fundList">The fund list.</param>
        /// <returns></returns>
        public decimal CalcTotalAllocationPercToSpecifiedFunds(IDictionary<IFund, decimal> fundList)
        {
            decimal Total = 0;

            foreach (KeyValuePair<IFund, decimal> f in fundList)
            {
                // Only the key's FundSplit is summed, so the dictionary value plays no part here.
                if (f.Key.ContractFundInfo.Elite == _isElite
                    && f.Key.ContractFundInfo.ExclusiveAllIn == _isExclusive
                    && f.Key.ContractFundInfo.Matador == _isMatador)
                {
                    Total = Total + (f.Key.FundSplit.Split ?? 0);
                }
            }
            return Total;
        }
    }
}
