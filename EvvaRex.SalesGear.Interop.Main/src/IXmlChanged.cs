using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("31876b7e-7dfc-4e3f-874b-43112a91efdd")]
  /// <summary>
  /// Summary description for IXmlChanged.
  /// </summary>
  public interface IXmlChanged : IHYCrossPlatformInterface
  {
    bool CallBack();

  } // IXmlChanged
}
