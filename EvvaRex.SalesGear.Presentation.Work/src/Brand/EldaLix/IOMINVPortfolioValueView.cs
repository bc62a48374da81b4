using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Work.Contracts;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix
{
    /// <summary>
    /// Portfolio value screen of an investment contract.
    /// </summary>
    public interface IOMINVPortfolioValueView : IContractView<Contract>
    {
    }
}
