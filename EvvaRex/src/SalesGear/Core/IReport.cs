namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// A generated report shown in a preview.
    /// </summary>
    public interface IReport
    {
        string Description { get; }

        string Data { get; set; }

        bool DataChanged { get; }

        bool Html { get; }
    }
}
