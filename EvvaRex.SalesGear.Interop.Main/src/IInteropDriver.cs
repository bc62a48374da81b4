/*
 * Non-COM counterpart of IFrontOfficePlugin.UseDriver that takes a domain BaseWorkItem instead of
 * its interop wrapper.
 */
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Interop.Main
{
  public interface IInteropDriver
  {
    bool UseDriver (string driver, string parameter, BaseWorkItem workItem);
  } // IInteropDriver
} // EvvaRex.SalesGear.Interop.Main
