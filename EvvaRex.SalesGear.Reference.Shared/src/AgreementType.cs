/*
 * Lists the agreement kinds as enum members with explicit values 0 to 26. The alias below shares
 * value 1 with Recurring.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    public enum AgreementType
    {
        /// <summary>
        /// Each value is written out, so reordering members leaves every number unchanged.
        /// </summary>
        Single = 0,
        Recurring = 1,
        Annuity = 2,
        RiskRecurring = 3,
        Transfer = 4,
        Retirement = 5,
        TransferSec10 = 6,
        SavingsAccount = 7,
        LifeCover = 8,
        InvestmentRider = 9,
        OM_Recurring = 10,
        OM_Single = 11,
        OM_Transfer = 12,
        Lumpsum = 13,
        SinglePrescribedInvestment = 14,
        NormalInvestment = 15,
        RetirementAnnuity = 16,
        Withdrawal = 17,
        Payment = 18,
        Investment = 19,
        DiscretionaryTrust = 20,
        LimitedPayment = 21,
        FeeSplitUpfront = 22,
        FeeSplitTrail = 23,
        Upfront = 24,
        Revenue = 25,
        Consolidation = 26,

        // Other names the callers give the same kinds.
        RecurringPremiumAgreement = Recurring
    }
}
