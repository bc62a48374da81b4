/*
 * Fund selection view over an Agreement that is given core fund selections, TELRIVIOStrategy
 * options and a FundsMatchProfile flag. SplitPrecision is the only member here that can also be
 * read.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Work.Funds
{
    public interface IOMINVSelectedFundsView : ISubjectView<Agreement>
    {
        int SplitPrecision { get; set; }
        IEnumerable<TELRIVIOStrategy> InvestmentStrategies { set; }

        IList<CoreFundSelection> CoreFunds { set; }

        bool FundsMatchProfile { set; }
    }
}
