namespace EvvaRex.SalesGear.Core.Codes
{
    /// <summary>
    /// Reads and writes the index-th group of Grouping bits as one number.
    /// </summary>
    public interface IBitsGroupValue
    {
        int this[int index] { get; set; }
    }
}
