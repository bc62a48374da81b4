namespace EvvaRex.SalesGear.Reporting.IAT
{
    /// <summary>
    /// Number conversions the reports call as extension methods.
    /// </summary>
    internal static class NumberExtensions
    {
        public static decimal ToDecimal(this int value)
        {
            return value;
        }
    }
}
