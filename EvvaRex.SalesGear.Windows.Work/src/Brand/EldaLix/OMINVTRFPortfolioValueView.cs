using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;

namespace EvvaRex.SalesGear.Windows.Work.Brand.EldaLix
{
    /// <summary>
    /// Portfolio value of a transfer contract: the same screen as the TELRIVIO portfolio value.
    /// </summary>
    [EnableNavigation]
    public class OMINVTRFPortfolioValueView : TELRIVIOPortfolioValueView, IOMINVTRFPortfolioValueView
    {
    }
}
