using System.Linq;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy
{
    /// <summary>
    /// Investment product screen of the Galaxy F Cash product: the common investment product fields
    /// plus the payment choices of its single and recurring agreements and its trail remuneration.
    /// </summary>
    public class GalaxyFCashPresenter : InvestmentProductPresenter
    {
        public GalaxyFCashPresenter(IGalaxyFCashView view) : base(view)
        {
        }

        private IGalaxyFCashView View
        {
            get { return (IGalaxyFCashView)base.View; }
        }

        public override void Activate(InvestmentProduct subject)
        {
            base.Activate(subject);

            var single = subject.Agreements.OfType<SingleAgreement>().FirstOrDefault();
            var recurring = subject.Agreements.OfType<RecurringAgreement>().FirstOrDefault();
            if (single != null)
                View.SinglePaymentMethods = single.Info.AllowedPaymentMethods;
            if (recurring != null)
            {
                View.RecurringPaymentMethods = recurring.Info.AllowedPaymentMethods;
                View.RecurringFrequencies = recurring.Info.AllowedFrequencies;
            }

            // As in the F Cash report, the single payment agreement is read first and the recurring
            // one only when there is no single payment agreement.
            var agreement = (Agreement)single ?? recurring;
            if (agreement != null)
            {
                View.VATNoteText = agreement.Info.VATNoteText;
                View.AssetRemuneration = agreement.Remunerations.FirstOrDefault(itm => itm.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemuneration_FCash);
            }
        }
    }
}
