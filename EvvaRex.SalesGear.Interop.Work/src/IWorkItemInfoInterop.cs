/*
 * Carries per-contract details of a work item as read/write properties. These are the contract id,
 * category, two product codes and withdrawal settings (allowed flag, percentage, amount,
 * frequency, start date and allocation type), followed by source of money, selected parties as
 * strings, retirement and annuity options, partner client id and a transfer flag.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("5E811A2C-5A2E-41c0-B935-0AA49BAFD401")]
    public interface IWorkItemInfoInterop : IHYCrossPlatformInterface
    {
        string ContractId { get; set; }
        string Category { get; set; }
        string ProductCode { get; set; }
        string ProductCode2 { get; set; }
        bool WithdrawalAllowed { get; set; }
        bool HasWithdrawalDetails { get; set; }
        float WithdrawalPerc { get; set; }
        float WithdrawalAmount { get; set; }
        int WithdrawalFrequency { get; set; }
        DateTime WithdrawalStartDate { get; set; }
        bool IsWithdrawalAllocationTypeAmount { get; set; }
        string FundWithdrawalAllocationType { get; set; }
        string SourceOfMoney { get; set; }
        int IATGoal { get; set; }
        string[] SelectedParties { get; set; }
        bool UseCMA { get; set; }
        int RetirementAge { get; set; }
        string GuaranteedAnnuityType { get; set; }
        int EscalationRate { get; set; }
        string PartnerClientId { get; set; }
        bool IsTransfer { get; set; }

        /// <summary>
        /// The agreement getters are methods rather than properties. They come in two pairs with
        /// matching return types: ReturnSingleAgreement and ReturnRecurringAgreement, and their
        /// counterparts suffixed with 2.
        /// </summary>
        ISingleAgreementInterop ReturnSingleAgreement();
        IRecurringAgreementInterop ReturnRecurringAgreement();

        ISingleAgreementInterop ReturnSingleAgreement2();
        IRecurringAgreementInterop ReturnRecurringAgreement2();

    }
}
