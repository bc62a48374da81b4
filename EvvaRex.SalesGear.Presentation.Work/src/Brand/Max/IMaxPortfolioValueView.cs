using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Work.Contracts;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Max
{
    /// <summary>
    /// Portfolio value screen of a Max contract.
    /// </summary>
    public interface IMaxPortfolioValueView : IContractView<Contract>
    {
    }
}
