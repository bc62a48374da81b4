/*
 * Computes start-date bounds for a transfer-in agreement: the earliest start follows an included
 * transfer's date except for discretionary trusts, and the latest is a month-end for trusts, else
 * EldaLixAgreement's bound with the transfer flag cleared.
 */
namespace EvvaRex.SalesGear.Domain.EldaLix.Strategies
{
    using System;
    using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
    using EvvaRex.SalesGear.Reference.Shared;
    
    public static class EldaLixTransferInAgreement
    {
        public static DateTime GetDefaultStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            return currentDate;
        }

        public static DateTime GetMinStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            // A null transferIncluded counts as not included; when it is true for a non-trust
            // type, transferStartDate must hold a value or Value throws.
            return transferIncluded == true && info.Type != AgreementType.DiscretionaryTrust ? transferStartDate.Value : currentDate;
        }

        public static DateTime GetMaxStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            if(info.Type == AgreementType.DiscretionaryTrust)
            {
                DateTime minStartDate = info.GetMinStartDate(info, singleIncluded, singleStartDate, transferIncluded, transferStartDate, currentDate);
                // Taking the first of the month, adding two months and subtracting a day gives the
                // last day of the next month, so 15 Mar gives 30 Apr at midnight.
                return new DateTime(minStartDate.Year, minStartDate.Month, 1).AddMonths(2).AddDays(-1);
            }

            // The false flag reaches info.GetMinStartDate through EldaLixAgreement.
            return EldaLixAgreement.GetMaxStartDate(info, singleIncluded, singleStartDate, false, transferStartDate, currentDate);
        }
    }
}
