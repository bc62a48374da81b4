namespace EvvaRex.SalesGear.Presentation.Shared
{
    /// <summary>
    /// Preview of an HTML report; adds nothing to IReportPreview.
    /// </summary>
    public interface IHtmlPreview : IReportPreview
    {
    }
}
