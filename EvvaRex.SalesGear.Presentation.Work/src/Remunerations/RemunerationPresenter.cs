using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Remunerations
{
    /// <summary>
    /// Base of the brand remuneration screens: an agreement shown on a remuneration view. The brand
    /// presenters hand the agreement's remuneration lines to their own view.
    /// </summary>
    public class RemunerationPresenter : SubjectPresenter<IRemunerationView, Agreement>
    {
        public RemunerationPresenter(IRemunerationView view) : base(view)
        {
        }
    }
}
