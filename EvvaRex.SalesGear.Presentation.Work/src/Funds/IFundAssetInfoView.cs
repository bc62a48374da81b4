/*
 * Modal view over a CoreFundInfo. AssetAllocations is a factory the view calls for chart points.
 * The three IML decimals come with a ShowIMLs flag.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Funds
{
    public interface IFundAssetInfoView : IModalView, ISubjectView<CoreFundInfo>
    {
        Func<IList<ChartPoint>> AssetAllocations { set; }

        bool ShowIMLs { set; }
        decimal IMLEquity { set; }
        decimal IMLProperty { set; }
        decimal IMLOffshore { set; }
    }
}
