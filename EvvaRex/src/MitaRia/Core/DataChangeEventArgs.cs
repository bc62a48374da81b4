/*
 * Event data holding a value before and after a change; both values stay settable.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
  public class DataChangeEventArgs<DataType> : EventArgs
  {
    public DataType PreviousValue { get; set; }
    public DataType NewValue { get; set; }

    public DataChangeEventArgs(DataType prevValue, DataType newValue)
    {
      PreviousValue = prevValue;
      NewValue = newValue;
    }
  }
}
