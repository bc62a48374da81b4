using System;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// The clock the entities read the current date from.
    /// </summary>
    public interface IDateTimeService
    {
        DateTime CurrentDate { get; }

        DateTime CurrentDateTime { get; }
    }
}
