/*
 * Supplies agreement start dates. The default is derived from currentDate by
 * DateRoutines.FirstOfFollowingMonth, the minimum is currentDate itself, and the maximum is one
 * month after the minimum that the agreement info reports. Only info and currentDate are read.
 */
using System;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;

namespace EvvaRex.SalesGear.Domain.Work.Strategies
{
	public static class DefaultTransferAgreement
	{
        public static DateTime GetDefaultStartDate(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            return Reference.Work.Common.DateRoutines.FirstOfFollowingMonth(currentDate);
        }

        public static DateTime GetMinStartDate(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            return currentDate;
        }
        public static DateTime GetMaxStartDate(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate)
        {
            // Goes through info.GetMinStartDate, so the info's minimum strategy sets the maximum;
            // with a minimum of currentDate, the maximum is one month later.
            return info.GetMinStartDate(info, singleIncluded, singleStartDate, transferIncluded, transferStartDate, currentDate).AddMonths(1);
        }
	}
}
