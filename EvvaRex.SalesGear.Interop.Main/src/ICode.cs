using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// Wraps a code string whose elements are read by index 0 to 9 as decimal magnitudes, with an
  /// overload giving the sign instead. The Guid identifies the interface across the Hydra boundary,
  /// so host and plug-ins must use the same value.
  /// </summary>
  [Guid("64526C60-D5E8-4c53-A33B-56E50A6FB31E")]
  /// <summary>
  /// Summary description for Code.
  /// </summary>
  public interface ICode : IHYCrossPlatformInterface
  {
    #region Interface Definitions
    /// <summary>
    /// Returns the magnitude of a specified code element.
    /// </summary>
    /// <param name="index">The code group to query (0 to 9).</param>
    /// <returns>The value of the specified code element.</returns>
    decimal this[int index] { get ; }

    /// <summary>
    /// Returns the magnitude or sign of a specified code element.
    /// </summary>
    /// <param name="index">The code group to query (0 to 9).</param>
    /// <param name="signed">If true returns the signed quantity else returns 1 or 0 for sign.</param>
    /// <returns>Either the signed quantity or zero (false) or one (true).</returns>
    decimal this[int index, bool signed] { get ; }

    /// <summary>
    /// The code string being managed.
    /// </summary>
    string CodeString { get ; set; }

    /// <summary>
    /// When called effectuates validation of a change to the code.
    /// </summary>
    void Validate();

    /// <summary>
    /// Returns defined true for a valid code, else false will be returned.
    /// </summary>
    bool IsValid { get ; }

    /// <summary>
    /// Checking for valid code date on back-dated date
    /// </summary>
    /// <param name="BackDatedDate">The Date to check the code against</param>
    bool IsValidBackDatedCode(DateTime BackDatedDate);
    #endregion
  } // ICode
} // EvvaRex.SalesGear.Interop.Main
