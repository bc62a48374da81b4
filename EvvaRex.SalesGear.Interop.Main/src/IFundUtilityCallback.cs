/*
 * Callback that receives a fund utility's chosen settings in one call: report inclusion, period,
 * comparison view, which graphs to show, the CPI-plus value, top-20 and IML options with three IML
 * figures, and the messages to show. It mirrors the settings IPresenters.ShowFundsUtility takes
 * alongside an instance of this interface.
 */
using System;
using System.Runtime.InteropServices;

using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("32349792-E887-4f18-B496-284CEB61E7B0")]
  /// <summary>
  /// Summary description for IFundUtilityCallback.
  /// </summary>
  public interface IFundUtilityCallback : IHYCrossPlatformInterface
  {
    void UpdateFundUtilParams(
      bool includeInReport,
      int period,
      bool compView,
      bool showSAMoneyGraph,
      bool showSAFixedGraph,
      bool showSAEquityGraph,
      bool showSAPropertyGraph,
      bool showForeignEquityGraph,
      bool showForeignAAFIGraph,
      bool showCPIGraph,
      bool showPortfolioGraph,
      int cpiPlus,
      bool showTop20,
      bool showIMLs,
      float IMLEquity,
      float IMLProperty,
      float IMLOffshore,
      string messageExcludeFunds,
      string messageNoReturns,
      string messageNotEnoughReturns,
      string messageNotUnitTrustFund,
      string messageNoSecurities,
      string messageLessThan20);
  } // IFundUtilityCallback
} // EvvaRex.SalesGear.Interop.Main
