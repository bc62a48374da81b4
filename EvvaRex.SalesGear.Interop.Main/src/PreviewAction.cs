/*
 * View, Print and Save, exposed to COM as 0, 1 and 2.
 */
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Main
{
  [ComVisible(true)]
  public enum PreviewAction
  {
    View,
    Print,
    Save
  }
}
