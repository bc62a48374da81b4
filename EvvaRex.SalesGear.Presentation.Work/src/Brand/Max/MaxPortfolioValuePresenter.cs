using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Work.Contracts;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Max
{
    /// <summary>
    /// Portfolio value screen of a Max contract; the contracting parties come from the base
    /// contract presenter.
    /// </summary>
    public class MaxPortfolioValuePresenter : ContractPresenter<IMaxPortfolioValueView, Contract>
    {
        public MaxPortfolioValuePresenter(IMaxPortfolioValueView view)
            : base(view)
        {
        }
    }
}
