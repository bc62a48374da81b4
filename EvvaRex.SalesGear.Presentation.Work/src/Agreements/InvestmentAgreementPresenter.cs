/*
 * Shows an investment agreement's settings on its view when the agreement is activated. Activate
 * copies display values from the agreement's Info onto the view. Recurring agreements also get
 * frequency and premium-increase settings, plus a stop-order company list chosen by the parent
 * product's territory. Transfer agreements get transfer-in flags, and the parent product's code
 * decides whether the date-of-entry note shows.
 */
using System.Linq;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Work.Properties;

namespace EvvaRex.SalesGear.Presentation.Work.Agreements
{
    public class InvestmentAgreementPresenter : SubjectPresenter<IInvestmentAgreementView, Agreement>
    {
        public InvestmentAgreementPresenter(IInvestmentAgreementView view) : base(view)
        {
        }

        public override void Activate(Agreement subject)
        {
            // Runs before any view setup; everything below reads Subject rather than the subject
            // argument.
            base.Activate(subject);

            // The text is a leading space, then the payment name, then the required-text resource.
            View.IncludeText = " " + (string)Subject.Info.PaymentName + Resources.RequiredText;

            View.ShowPaymentAmountNote = Subject.Info.ShowPaymentAmountNote;
            View.PaymentAmountNote = Subject.Info.PaymentAmountNote;

            View.PaymentText = Subject.Info.PaymentText;
            // A missing decimals setting falls back to 0, so the view shows whole numbers.
            View.PaymentDecimals = Subject.Info.PaymentDecimals ?? 0;
            View.DateOfEntryText = Subject.Info.DateOfEntryText;

            View.PaymentMethods = Subject.Info.AllowedPaymentMethods;
            View.PhaseIns = Subject.Info.AllowedPhaseIns;

            // Product may be null; then the stop-order list and the date-of-entry note are never
            // set and keep whatever the view already holds.
            var product = Subject.GetParent<Product>();

            // The type test uses the argument but the cast uses Subject, so this relies on the two
            // being the same object after base.Activate.
            if (subject is RecurringAgreement)
            {
                var recurringAgreement = (RecurringAgreement)Subject;
                View.Frequencies = recurringAgreement.Info.AllowedFrequencies;
                View.PremiumIncreaseRateText = recurringAgreement.Info.PremiumIncreaseRateText;
                View.PremiumIncreaseMonthText = recurringAgreement.Info.PremiumIncreaseMonthText;
                View.PremiumIncreaseOnAnniversaryText = recurringAgreement.Info.PremiumIncreaseOnAnniversaryText;

                View.PremiumIncreaseRateDecimals = recurringAgreement.Info.PremiumIncreaseRateDecimals ?? 0;

                if (product != null)
                {
                    // Only South Africa is tested; any other territory gets the Namibian
                    // stop-order companies.
                    if (product.Info.Territory == Territories.SouthAfrica)
                    {
                        View.StopOrderCompanies = StopOrderInfos.Items.Where(so => so.Territory == Territories.SouthAfrica);
                    }
                    else
                    {
                        View.StopOrderCompanies = StopOrderInfos.Items.Where(so => so.Territory == Territories.Namibia);
                    }
                }
                
            }

            View.ShowEducationInflation = Subject.Info.EducationInflationApplicable;


            if (subject is TransferAgreement)
            {
                var transferAgreement = (TransferAgreement)Subject;
                // The contribution-period note and the policy-number field are both turned on only
                // for transfer-in agreements.
                View.ShowCPNote = transferAgreement.TransferType == TransferTypes.TransferIn;
                View.CurrentContributionNoteText = string.Format(Resources.TransferInCurrentContributionNote, 46000);
                View.TransferInPolicyNumber = transferAgreement.TransferType == TransferTypes.TransferIn;
            }

            if (product != null)
            {
                // The note shows only when the product code's string exactly matches one of these
                // three values.
                View.ShowDOENote = product.Info.ProductCode.ToString() == "SA_LIFE_TELRIVIO" || product.Info.ProductCode.ToString() == "SA_LISP_TELRIVIO" || product.Info.ProductCode.ToString() == "SA_LIFE_TELRIVIO_TRF";
            }
        }

    }
}
