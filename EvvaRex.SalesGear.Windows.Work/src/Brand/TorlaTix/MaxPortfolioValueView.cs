using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Work.Brand.Max;
using EvvaRex.SalesGear.Windows.Work.Brand.EldaLix;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
    /// <summary>
    /// Portfolio value of a Max contract: contracting parties and existing portfolio value, as on
    /// the TELRIVIO screen.
    /// </summary>
    [EnableNavigation]
    public class MaxPortfolioValueView : TELRIVIOPortfolioValueView, IMaxPortfolioValueView
    {
    }
}
