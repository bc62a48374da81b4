/*
 * Investment product view with separate payment method lists for single and recurring payments.
 * Frequencies are given for the recurring side only. It also takes a write-only AssetRemuneration
 * and its VATNoteText.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Products;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy
{
    public interface IGalaxyFCashView : IInvestmentProductView
	{
        IEnumerable<PaymentMethodType> SinglePaymentMethods { set; }
        IEnumerable<PaymentMethodType> RecurringPaymentMethods { set; }
        IEnumerable<Frequency> RecurringFrequencies{ set; }
        Remuneration AssetRemuneration { set; }
        string VATNoteText { set; }
	}
}
