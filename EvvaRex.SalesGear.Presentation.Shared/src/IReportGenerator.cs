/*
 * Report that regenerates its data on demand in a chosen language and colour setting, and
 * remembers the presenter currently showing it.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface IReportGenerator : IReport
    {
        string Description { get; }
        Language Language { get; set; }
        bool Colour { get; set; }
        void ResetData();
        IPresenter Presenter { get; set; }
    }
}
