namespace EvvaRex.SalesGear.Domain.Work
{
    /// <summary>
    /// string.Format written on the format string: "{0} {1}".FormatWith(a, b).
    /// </summary>
    internal static class StringExtensions
    {
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
