namespace EvvaRex.SalesGear.Core.Codes
{
    /// <summary>
    /// How long a dated code stays valid after its start date: ValidPeriod days, ValidPeriod
    /// months, or with no end (Continuous).
    /// </summary>
    public enum PeriodType
    {
        Continuous,
        Day,
        Month,
        Daily = Day,
        Monthly = Month
    }
}
