/*
 * Presents a PartyCore subject through a business valuation view, adding nothing to the base
 * presenter.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class BusinessValuationPresenter : SubjectPresenter<IBusinessValuationView, PartyCore>
    {
        public BusinessValuationPresenter(IBusinessValuationView view) : base(view)
        {
        }
    }
}
