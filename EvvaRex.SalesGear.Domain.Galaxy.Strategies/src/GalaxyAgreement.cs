/*
 * Gives agreement start-date bounds and payment limits for the Galaxy strategy; GetMaxStartDate
 * builds on the minimum start date that info supplies, and GetMaxPayment writes the shared
 * EntityCore.MaxValueAllowed before reading it.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Galaxy.Strategies
{
    public static class GalaxyAgreement
    {
        public static DateTime GetMinStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            // An investment agreement that includes a single payment starts the day after that
            // payment's start date, so 10 March gives 11 March; every other case starts at
            // currentDate.
            if (info.Type == AgreementType.Investment)
                if (singleIncluded)
                    return singleStartDate.AddDays(1);
            return currentDate;
        }

        public static DateTime GetMaxStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            DateTime maxStartDate;

            if (info.Type == AgreementType.Investment)
                if (singleIncluded)
                {
                    // Three months plus one day from currentDate, so 15 January gives 16 April.
                    maxStartDate = currentDate.AddMonths(3);
                    return maxStartDate.AddDays(1);
                }
            // In every other case the limit is three months after the minimum start date from
            // info.
            maxStartDate = info.GetMinStartDate(info, singleIncluded, singleStartDate, transferIncluded, transferStartDate, currentDate);
            return maxStartDate.AddMonths(3);
        }

        public static Decimal GetMaxPayment(AgreementInfo info, PaymentMethodType payMethod)
        {
            // As a side effect, this sets the shared cap: super users get the higher limit.
            EntityCore.MaxValueAllowed = AdminSystem.IsSuperUser ? 999999999.99m : 99999999.99m;
            // Debit-order methods use the agreement's debit-order maximum; when that is null, or
            // for any other method, the cap is used.
            return ((payMethod == PaymentMethodTypes.OnceOffDebitOrder || payMethod == PaymentMethodTypes.DebitOrder ?
                        info.MaxPaymentDebitOrder : (Decimal?)EntityCore.MaxValueAllowed) ?? EntityCore.MaxValueAllowed);
        }

        public static decimal GetMinSinglePayment(AgreementInfo info, Boolean existingFundValue, Frequency freq, Boolean singleIncluded)
        {
            // The admin system always returns 5000; elsewhere info supplies the minimum, and
            // existingFundValue picks which one.
            if (!AdminSystem.IsAdminSystem)
                return !existingFundValue ? info.MinPayment : info.MinPaymentExistingFundValue;
            return 5000m;
        }
    }
}
