/*
 * Supplies default rules for an agreement's start-date window and payment limits as static methods
 * that take the agreement info and the current choices. The default and maximum start dates call
 * back into the info's own GetMinStartDate. Whatever minimum rule the info uses therefore also
 * moves the other two dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Intermediary.Info;

namespace EvvaRex.SalesGear.Domain.Work.Strategies
{
    public static class DefaultAgreement
    {
        public static DateTime GetDefaultStartDate(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            return info.GetMinStartDate(info, singleIncluded, singleStartDate, transferIncluded, transferStartDate, currentDate);
        }

        public static DateTime GetMinStartDate(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {          
            // Only an explicit true takes this branch; null and false fall through. When it is
            // true, transferStartDate must have a value, or .Value throws
            // InvalidOperationException.
            if (transferIncluded == true)
            {
                if (info.Type == AgreementType.Recurring)
                {
                    // Recurring agreements start one calendar month after the transfer. AddMonths
                    // clamps to the end of a shorter month, so a 31st can become the 30th or
                    // earlier.
                    return transferStartDate.Value.AddMonths(1);
                }
                else
                    return transferStartDate.Value;
            }
			return DateRoutines.FirstOfCurrentMonth(currentDate); 
        }
        public static DateTime GetMaxStartDate(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            // Adds three calendar months to the minimum. For example, a minimum on the 1st of one
            // month gives the 1st three months later.
            return info.GetMinStartDate(info, singleIncluded, singleStartDate, transferIncluded, transferStartDate, currentDate).AddMonths(3);
        }

        public static decimal GetMinSinglePayment(AgreementInfo info, bool existingFundValue, Frequency freq, bool singleIncluded)
        {
            if (existingFundValue == false)
                return info.MinPayment;
            else
                return info.MinPaymentExistingFundValue;
        }

        public static decimal GetMaxPayment(AgreementInfo info, PaymentMethodType payMethod)
        {
            return EntityCore.MaxValueAllowed;
        }

        public static decimal GetMinRecurringPayment(AgreementInfo info, bool existingFundValue, Frequency freq, bool singleIncluded)
        {
            // Either flag selects the existing-fund minimum. The chosen value is multiplied by
            // freq.Divider, so a minimum of 500 with a Divider of 3 gives 1500.
            if (existingFundValue || singleIncluded)
                return info.MinPaymentExistingFundValue * (decimal)freq.Divider;
            else
                return info.MinPayment * (decimal)freq.Divider;
        }

        public static IList<PremiumIncrease> GetAllowedPremiumIncreases(ProductInfo productinfo, RecurringAgreementInfo info, Party.Person party)
        {
            // ToList copies the allowed increases into a new list, so callers can change the
            // result without touching the info's collection.
            return info.AllowedPremiumIncreases.ToList<PremiumIncrease>();
        }
    }
}
