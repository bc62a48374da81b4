/*
 * Gives fixed start-date bounds for an agreement: the default and earliest start are the current
 * date, and the latest is three months after the minimum start date that info reports.
 */
namespace EvvaRex.SalesGear.Domain.EldaLix.Strategies
{
    using System;
    using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
    using EvvaRex.SalesGear.Reference.Shared;
    
    public static class EldaLixAgreement
    {
        public static DateTime GetDefaultStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            return currentDate;
        }

        public static DateTime GetMinStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            return currentDate;
        }

        public static DateTime GetMaxStartDate(AgreementInfo info, Boolean singleIncluded, DateTime singleStartDate, Boolean? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            // AddMonths keeps the day unless the target month is shorter, then uses its last day,
            // so a minimum of 30 Nov gives 28 or 29 Feb.
            return info.GetMinStartDate(info, singleIncluded, singleStartDate, transferIncluded, transferStartDate, currentDate).AddMonths(3);
        }
    }
}
