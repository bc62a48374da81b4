using System;
using System.Runtime.InteropServices;

using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("49BE0521-EBFE-406a-9463-2D3D5939E8D1")]
  /// <summary>
  /// Interface used to obtain report data.
  /// </summary>
  public interface IReportCallback : IHYCrossPlatformInterface
  {
    /// <summary>
    /// language is an int here, while IInteropHelpers.GenerateReport takes it as a string.
    /// </summary>
    string GetReportData(int index, int language, bool colour);
    bool DataChanged(int index);
    void Presenter(int index, string text);
  } // IReportCallback
} // EvvaRex.SalesGear.Interop.Main
