/*
 * Fund selection view over an Agreement. An asset allocation chart is fed by the AssetAllocations
 * factory, and a callback is given for a single fund's graph. The IML members come in threes
 * (equity, property and offshore) as maximum, current value and exceeded flag, and the caller sets
 * each one separately.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Funds
{
    public interface ISelectedFundsView : ISubjectView<Agreement>
    {
        Action<CoreFundInfo> ShowAssetAllocationGraph { set; }

        bool AssetAllocationGraphApplicable { set; }
        bool AssetAllocationPerFundApplicable { set; }

        Func<IList<ChartPoint>> AssetAllocations { set; }

        int SplitPrecision { get; set; }

        void FundsChanging(bool paused);
        void ClearChart();

        bool ShowFundAmountInGrid { set; }

        bool ShowIMLs { set; }
        decimal IMLMaxEquity { set; }
        decimal IMLMaxProperty { set; }
        decimal IMLMaxOffshore { set; }

        decimal IMLEquity { set; }
        decimal IMLProperty { set; }
        decimal IMLOffshore { set; }

        /// <summary>
        /// Each flag pairs with the same-named IML value and its IMLMax limit above.
        /// </summary>
        bool IMLEquityExceeded { set; }
        bool IMLPropertyExceeded { set; }
        bool IMLOffshoreExceeded { set; }

        bool ShowReg28Text { set; }
    }
}
