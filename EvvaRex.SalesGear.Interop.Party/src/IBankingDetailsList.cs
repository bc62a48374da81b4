/*
 * Index-based collection of a party's bank accounts, implemented directly on the PartyCoreInterop
 * party wrapper. Add creates an item and Delete removes one by position.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7983757B-DBF1-42ba-853B-D1FCDB1CF8DC")]
	public interface IBankingDetailsList
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        int Count { get; }
        IBankingDetails this[int index] { get; }
        /// <summary>
        /// The type argument is a name that is looked up in AccountTypes.Items.
        /// </summary>
        IBankingDetails Add(string type, string institution, string branchName, string branchCode, string accountNumber, string accountHolder);
        bool Delete(int index);

    }
}
