/*
 * Presents a fund's settings within one contract group as read-only COM properties: boolean flags
 * for what the fund allows or belongs to, plus decimal rates and minimum payment amounts.
 * IFundInfoInterop.ContractGroup returns it alongside the fund's core, performance and allocation
 * views.
 */
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("3F1EB296-D3A4-417e-91D0-A7C527DCD5DA")]
    public interface IContractGroupFundInfo : IHYCrossPlatformInterface
    {
        int ContractGroup { get; }

        bool AllowAsGuarantee { get; }

        bool AllowWithdrawal { get; }

        bool Elite { get; }

        bool ExclusiveAllIn { get; }

        bool RetirementFund { get; }

        bool Matador { get; }

        decimal GuaranteeRate { get; }

        decimal MinRecurringPaymentAmount { get; }

        decimal MinSinglePaymentAmount { get; }

        decimal OpenArchitectureFee { get; }

        decimal TrustRate { get; }

        bool GreenFund { get; }
    }
}
