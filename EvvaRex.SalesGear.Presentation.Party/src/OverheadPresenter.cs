/*
 * Presenter for an overhead view of a single party, adding nothing beyond the base constructor.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class OverheadPresenter : SubjectPresenter<IOverheadView, PartyCore>
    {
        public OverheadPresenter(IOverheadView view)
            : base(view)
        {
        }
    }
}
