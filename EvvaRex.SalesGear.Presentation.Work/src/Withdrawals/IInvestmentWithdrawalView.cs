/*
 * Investment withdrawal view that receives option lists, decimal-place counts for amounts,
 * percentages, fund amounts and fund splits, and column visibility flags. AllocationTypeChanged
 * and CMAChanged are callbacks for the view to call. RefreshFunds is a method the caller invokes
 * on the view.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Withdrawals
{
    public interface IInvestmentWithdrawalView : ISubjectView<InvestmentWithdrawal>
	{
        string IncludedText { set; }
		bool IsCompulsory { set; }
		int AmountDecimals { set; }
		int PercentageDecimals { set; }
        IEnumerable<Frequency> Frequencies { set; }
        /// <summary>
        /// An array, unlike the IEnumerable used for the other option lists.
        /// </summary>
        AllocationType[] AllocationTypes { set; }         
        IEnumerable<Mode> Modes { set; }
        IEnumerable<FundAllocationType> FundAllocationTypes { set; }
		int FundAmountDecimals { set; }
		int FundSplitDecimals { set; }
		Action AllocationTypeChanged { set; }
		bool ShowFundAmountColumn { set; }
        bool ShowFundSplitColumn { set; }
        Action CMAChanged { set; }
        bool ShowCMATopUpNote { set; }
        void RefreshFunds();
	}
}
