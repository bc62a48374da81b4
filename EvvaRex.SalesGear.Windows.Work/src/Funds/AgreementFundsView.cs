namespace EvvaRex.SalesGear.Windows.Work.Funds {
    using Domain.Work.Agreements;
    using Windows.Core;
    /// <summary>
    /// Fixes the subject type of the fund selection views to Agreement.
    /// </summary>
    public class AgreementFundsView : SubjectView<Agreement> {
    }
}
