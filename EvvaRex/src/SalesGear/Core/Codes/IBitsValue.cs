namespace EvvaRex.SalesGear.Core.Codes
{
    /// <summary>
    /// Reads and writes count bits from start as one number, most significant bit first.
    /// </summary>
    public interface IBitsValue
    {
        int this[int start, int count] { get; set; }
    }
}
