/*
 * Supplies today's date and the current local time from the system clock.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
  public class DateTimeService : IDateTimeService
  {
    public DateTime CurrentDate
    {
      get { return DateTime.Today; }
    }

    public DateTime CurrentDateTime
    {
      get { return DateTime.Now; }
    }
  }
}
