/*
 * Describes a recurring agreement as read/write properties an interop client can inspect and
 * change. These are the inclusion flag, payment with its frequency and method, entry date, chosen
 * funds, premium increase rate and date, profile, two boolean options and several fee values.
 * Amounts are float and dates DateTime.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("8B838C8C-8B9B-49ce-B81E-00C782A6C339")]
    public interface IRecurringAgreementInterop : IHYCrossPlatformInterface
    {
        bool Included { get; set; }
        float Payment { get; set; }
        DateTime DateOfEntry { get; set; }
        IFund[] SelectedFunds { get; set; }
        float PremiumIncreaseRate { get; set; }
        DateTime PremiumIncreaseDate { get; set; }
        int PaymentFrequency { get; set; }
        string PaymentMethod { get; set; }
        int Profile { get; set; }
        bool ApiIsCPI { get; set; }
        bool ApiIsEDU { get; set; }
        float UpfrontRemunerationFee { get; set; }
        float AnnualRemunerationFee { get; set; }
        float FinPlanningFee { get; set; }
        bool FPFPaidFromPremium { get; set; }
   }
}
