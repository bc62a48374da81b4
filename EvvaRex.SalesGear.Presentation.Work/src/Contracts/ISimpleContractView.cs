/*
 * Contract view fixed to SimpleContract. It adds write-only note texts and flags such as
 * NoExistingContractNumber and NoProposalNumber.
 */
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Contracts
{
    public interface ISimpleContractView : IContractView<SimpleContract>
	{
        string ExistingFundValueText { set; }
        bool NoExistingContractNumber { set; }
        bool NoProposalNumber { set; }
        string ContractNoteText { set; }
        string ExistingContractBrandText { set; }
        bool ShowReg28Note { set; }
	}
}
