using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
    /// <summary>
    ///     Fixes the subject type of the SA remuneration view to Agreement.
    /// </summary>
    public class MaxRemunerationViewGen_SA : SubjectView<Domain.Work.Agreements.Agreement>
    {
    }
}
