namespace EvvaRex.SalesGear.Core.Misc
{
    /// <summary>
    /// Premium types as written in the quote data.
    /// </summary>
    public static class BusinessConstants
    {
        public const string SINGLE = "Single";
        public const string REGULAR = "Regular";
    }
}
