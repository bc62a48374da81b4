/*
 * Write-only view for an Agreement's investment terms. The caller pushes in display texts,
 * decimal-place counts and visibility flags. It also pushes the option lists the view offers:
 * phase-ins, payment methods, frequencies and stop order companies. Nothing can be read back
 * through this interface.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Agreements
{
    public interface IInvestmentAgreementView : ISubjectView<Agreement>
	{
        string IncludeText { set; }
        string PaymentAmountNote { set; }
        bool ShowPaymentAmountNote { set; }
        string PaymentText { set; }
		/// <summary>
		/// Decimal places paired with PaymentText, just as PremiumIncreaseRateDecimals pairs with
		/// PremiumIncreaseRateText.
		/// </summary>
		int PaymentDecimals { set; }
        string DateOfEntryText { set; }
        string PremiumIncreaseRateText { set; }
		int PremiumIncreaseRateDecimals { set; }
        string PremiumIncreaseMonthText { set; }
        string PremiumIncreaseOnAnniversaryText { set; }
        IEnumerable<PhaseIn> PhaseIns { set; }
        IEnumerable<PaymentMethodType> PaymentMethods { set; }
        IEnumerable<Frequency> Frequencies { set; }
        IEnumerable<StopOrderInfo> StopOrderCompanies { set; }
        bool ShowEducationInflation { set; }
        bool ShowDOENote { set; }
        bool ShowCPNote { set; }
        string CurrentContributionNoteText { set; }
        bool TransferInPolicyNumber { set; }
	}
}
