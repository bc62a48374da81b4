using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Remunerations
{
    /// <summary>
    /// Remuneration screen of one agreement; the brand screens add their own remuneration lines.
    /// </summary>
    public interface IRemunerationView : ISubjectView<Agreement>
    {
    }
}
