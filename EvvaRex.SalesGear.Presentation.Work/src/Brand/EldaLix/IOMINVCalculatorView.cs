using System;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Products;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix
{
    /// <summary>
    /// Investment product view that can start a calculation.
    /// </summary>
    public interface IOMINVCalculatorView : IInvestmentProductView
    {
        /// <summary>
        /// Assigned by the presenter and invoked by the view to run the calculation.
        /// </summary>
        Action TriggerCalc { set; }
    }
}
