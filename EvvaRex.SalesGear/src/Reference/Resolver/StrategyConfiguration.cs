/*
 * Fills a Unity container supplied by the caller with named strategy delegates, each wrapping a
 * static method of an agreement, product, withdrawal, remuneration, preference or cover-amount
 * class. Configure chains RegisterInstance calls in five groups, 41 registrations in all. The
 * groups come in this order: generic defaults, entries named "EldaLix" and "EldaLixTransferIn",
 * Galaxy, risk-product preferences, and required cover amounts. The brand groups cover only some
 * strategy types, so a brand name is not registered for every strategy type. Nothing is resolved
 * here.
 */
using Unity;
using EvvaRex.SalesGear.Domain.Galaxy.Strategies;
using EvvaRex.SalesGear.Domain.EldaLix.Strategies;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;
using EvvaRex.SalesGear.Domain.Work.Strategies;

namespace EvvaRex.SalesGear.Reference.Resolver
{
    /// <summary>
    /// Holds no instance state, and Configure is static. By name, "DefaultTransfer", "EldaLix" and
    /// "EldaLixTransferIn" each have only the three start-date strategies. "Galaxy" has admin-fee
    /// discounts, minimum and maximum start date, minimum and maximum payment, and remuneration,
    /// but no default start date, premium-increase or withdrawal-date entry. Its two
    /// withdrawal-date entries sit under "GalaxyVoluntary", which has no maximum withdrawal date.
    /// "Default" alone carries the allowed premium increase and maximum withdrawal date strategies.
    /// </summary>
    public class StrategyConfiguration
    {
        /// <summary>
        /// Creating an instance registers nothing; only a call to the static Configure with a
        /// container does. Among the risk entries, preference names join "Default" with one of
        /// Death, Disability, Income, FutureCover or Trauma. Cover-amount entries exist only for
        /// BuySell death and future cover, KeyPerson death, future and trauma cover,
        /// BusinessOverheads income cover and BusinessContingency trauma cover. Any other pairing
        /// of need and cover kind gets no delegate from this method.
        /// </summary>
        public StrategyConfiguration() { }

        /// <summary>
        /// RegisterInstance keeps the one delegate object given, so every resolve of a type and
        /// name returns that same delegate over a static method. Registering the same type and name
        /// again replaces the earlier entry, so within this method each type and name pair appears
        /// once. Names are matched exactly: the minimum payment rules are split into
        /// "DefaultSingle" and "DefaultRecurring", while Galaxy has a single "Galaxy" entry bound
        /// to its single-payment rule. The transfer variants use "DefaultTransfer" and
        /// "EldaLixTransferIn", which differ in wording. The cover-amount names join the need and
        /// the cover kind, for example "KeyPersonTraumaCover", so a new need or cover kind needs
        /// its own registration here.
        /// </summary>
        public static void Configure(IUnityContainer iocContainer)
        {
            // Strategies registrations for generic products.
            iocContainer.RegisterInstance<AdminFeeDiscountsStrategy>(
                "Default",
                new AdminFeeDiscountsStrategy(DefaultProduct.GetAdminFeeDiscounts))
                .RegisterInstance<DefaultStartDateStrategy>(
                "Default",
                new DefaultStartDateStrategy(DefaultAgreement.GetDefaultStartDate))
                .RegisterInstance<DefaultStartDateStrategy>(
                "DefaultTransfer",
                new DefaultStartDateStrategy(DefaultTransferAgreement.GetDefaultStartDate))
                .RegisterInstance<MinStartDateStrategy>(
                "Default",
                new MinStartDateStrategy(DefaultAgreement.GetMinStartDate))
                .RegisterInstance<MinStartDateStrategy>(
                "DefaultTransfer",
                new MinStartDateStrategy(DefaultTransferAgreement.GetMinStartDate))
                .RegisterInstance<MaxStartDateStrategy>(
                "Default",
                new MaxStartDateStrategy(DefaultAgreement.GetMaxStartDate))
                .RegisterInstance<MaxStartDateStrategy>(
                "DefaultTransfer",
                new MaxStartDateStrategy(DefaultTransferAgreement.GetMaxStartDate))
                .RegisterInstance<MinPaymentStrategy>(
                "DefaultSingle",
                new MinPaymentStrategy(DefaultAgreement.GetMinSinglePayment))
                .RegisterInstance<MaxPaymentStrategy>(
                "Default",
                new MaxPaymentStrategy(DefaultAgreement.GetMaxPayment))
                .RegisterInstance<MinPaymentStrategy>(
                "DefaultRecurring",
                new MinPaymentStrategy(DefaultAgreement.GetMinRecurringPayment))
                .RegisterInstance<AllowedPremiumIncreaseStrategy>(
                "Default",
                new AllowedPremiumIncreaseStrategy(DefaultAgreement.GetAllowedPremiumIncreases))
                .RegisterInstance<RemunerationStrategy>(
                "Default",
                new RemunerationStrategy(DefaultRemuneration.GetRemunerationsAllowed))
                .RegisterInstance<DefaultWithdrawalDateStrategy>(
                "Default",
                new DefaultWithdrawalDateStrategy(DefaultWithdrawal.GetDefaultWithdrawalDate))
                .RegisterInstance<MinWithdrawalDateStrategy>(
                "Default",
                new MinWithdrawalDateStrategy(DefaultWithdrawal.GetMinWithdrawalDate))
                .RegisterInstance<MaxWithdrawalDateStrategy>(
                "Default",
                new MaxWithdrawalDateStrategy(DefaultWithdrawal.GetMaxWithdrawalDate));

            // Strategies registrations for TELRIVIO products.
            iocContainer.RegisterInstance<MinStartDateStrategy>(
               "EldaLix",
               new MinStartDateStrategy(EldaLixAgreement.GetMinStartDate))
               .RegisterInstance<MaxStartDateStrategy>(
               "EldaLix",
               new MaxStartDateStrategy(EldaLixAgreement.GetMaxStartDate))
               .RegisterInstance<DefaultStartDateStrategy>(
               "EldaLix",
               new DefaultStartDateStrategy(EldaLixAgreement.GetDefaultStartDate))
               .RegisterInstance<MinStartDateStrategy>(
               "EldaLixTransferIn",
               new MinStartDateStrategy(EldaLixTransferInAgreement.GetMinStartDate))
               .RegisterInstance<MaxStartDateStrategy>(
               "EldaLixTransferIn",
               new MaxStartDateStrategy(EldaLixTransferInAgreement.GetMaxStartDate))
               .RegisterInstance<DefaultStartDateStrategy>(
               "EldaLixTransferIn",
               new DefaultStartDateStrategy(EldaLixTransferInAgreement.GetDefaultStartDate));

            // Strategies registrations for Galaxy products.
            iocContainer.RegisterInstance<AdminFeeDiscountsStrategy>(
                "Galaxy",
                new AdminFeeDiscountsStrategy(GalaxyProduct.GetAdminFeeDiscounts))
                .RegisterInstance<MinStartDateStrategy>(
                "Galaxy",
                new MinStartDateStrategy(GalaxyAgreement.GetMinStartDate))
                .RegisterInstance<MaxStartDateStrategy>(
                "Galaxy",
                new MaxStartDateStrategy(GalaxyAgreement.GetMaxStartDate))
                .RegisterInstance<MinPaymentStrategy>(
                "Galaxy",
                new MinPaymentStrategy(GalaxyAgreement.GetMinSinglePayment))
                .RegisterInstance<MaxPaymentStrategy>(
                "Galaxy",
                new MaxPaymentStrategy(GalaxyAgreement.GetMaxPayment))
                .RegisterInstance<RemunerationStrategy>(
                "Galaxy",
                new RemunerationStrategy(GalaxyRemuneration.GetRemunerationsAllowed))
                .RegisterInstance<DefaultWithdrawalDateStrategy>(
                "GalaxyVoluntary",
                new DefaultWithdrawalDateStrategy(GalaxyWithdrawal.GetDefaultWithdrawalDate))
                .RegisterInstance<MinWithdrawalDateStrategy>(
                "GalaxyVoluntary",
                new MinWithdrawalDateStrategy(GalaxyWithdrawal.GetMinWithdrawalDate));

            // Strategies registrations for Risk products.
            iocContainer.RegisterInstance<AssignPreferencesToProductStrategy>(
                "DefaultDeath",
                new AssignPreferencesToProductStrategy(PreferenceStrategy.AssignPreferencesToDeathProduct))
                .RegisterInstance<AssignPreferencesToProductStrategy>(
                "DefaultDisability",
                new AssignPreferencesToProductStrategy(PreferenceStrategy.AssignPreferencesToDisabilityProduct))
                .RegisterInstance<AssignPreferencesToProductStrategy>(
                "DefaultIncome",
                new AssignPreferencesToProductStrategy(PreferenceStrategy.AssignPreferencesToIncomeProduct))
                .RegisterInstance<AssignPreferencesToProductStrategy>(
                "DefaultFutureCover",
                new AssignPreferencesToProductStrategy(PreferenceStrategy.AssignPreferencesToFutureCoverProduct))
                .RegisterInstance<AssignPreferencesToProductStrategy>(
                "DefaultTrauma",
                new AssignPreferencesToProductStrategy(PreferenceStrategy.AssignPreferencesToTraumaProduct));

            // Strategies registrations for Required cover amount strategies.
            iocContainer.RegisterInstance<RequiredCoverAmountStrategy>(
                "BuySellDeathCover",
                new RequiredCoverAmountStrategy(RequiredCoverBuySell.CalcDeathCover))
                .RegisterInstance<RequiredCoverAmountStrategy>(
                "BuySellFutureCover",
                new RequiredCoverAmountStrategy(RequiredCoverBuySell.CalcFutureCover))
                .RegisterInstance<RequiredCoverAmountStrategy>(
                "KeyPersonDeathCover",
                new RequiredCoverAmountStrategy(RequiredCoverKeyPerson.CalcDeathCover))
                .RegisterInstance<RequiredCoverAmountStrategy>(
                "KeyPersonFutureCover",
                new RequiredCoverAmountStrategy(RequiredCoverKeyPerson.CalcFutureCover))
                .RegisterInstance<RequiredCoverAmountStrategy>(
                "BusinessOverheadsIncomeCover",
                new RequiredCoverAmountStrategy(RequiredCoverBusinessOverheads.CalcIncomeCover))
                .RegisterInstance<RequiredCoverAmountStrategy>(
                "KeyPersonTraumaCover",
                new RequiredCoverAmountStrategy(RequiredCoverKeyPerson.CalcTraumaCover))
                .RegisterInstance<RequiredCoverAmountStrategy>(
                "BusinessContingencyTraumaCover",
                new RequiredCoverAmountStrategy(RequiredCoverBusinessContingency.CalcTraumaCover));
        }
    }
}
