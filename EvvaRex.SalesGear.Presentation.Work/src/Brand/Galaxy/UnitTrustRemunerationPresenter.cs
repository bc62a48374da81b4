/*
 * Fills an IUnitTrustRemunerationView from an Agreement. The upfront and standard trail
 * remunerations are assigned by code, and the trail gets a display name. Unlike the other
 * remuneration presenters, it sets these view values before calling base.Activate. It also
 * subscribes to the trail remuneration's property changes, so SetTrailTotal runs again after each
 * change.
 */
using System;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;
using Unity;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Products;
using System.Linq;
using EvvaRex.SalesGear.Presentation.Work.Properties;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy
{
	public class UnitTrustRemunerationPresenter : RemunerationPresenter
	{
		public UnitTrustRemunerationPresenter(IUnitTrustRemunerationView view) : base(view) { }
		
		private IUnitTrustRemunerationView View { get { return (IUnitTrustRemunerationView)base.View; } }

        public override void Activate(Agreement subject)
        {
		  	// GetParent<WorkItem>() must return a work item that has a primary intermediary and a
		  	// sales office. Otherwise this line throws NullReferenceException before anything is
		  	// shown.
		  	Reference.Shared.Territory territory = subject.GetParent<WorkItem>().PrimaryIntermediary.SalesOffice.Territory;
		    if (subject.Info.ShowAdviserFeeNote)
            {
				var parentProduct = subject.GetParent<Product>();
				if (parentProduct != null)
				{
							var feeAgr = parentProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == Reference.Shared.AgreementType.Upfront);
							if (feeAgr != null)
							{
								string upFrontText = feeAgr.Info.PaymentName;
							}
							feeAgr = parentProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == Reference.Shared.AgreementType.Revenue);
							if (feeAgr != null)
							{
								string trailText = feeAgr.Info.PaymentName;
							}
				}
				
			}
		    
			foreach (Remuneration remuneration in subject.Remunerations)
			{
				switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
				{
					case "UpfrontRemunerationFee":
						View.Upfront = remuneration;
						break;

					case "TrailRemunerationFee_STANDARD":
						View.Trail = remuneration;
						// The display type's name is used as the trail label when one is set;
						// otherwise the code's name is the fallback.
						if (remuneration.RemunerationAgreementInfo.Info.DisplayType != null)
							View.TrailName = remuneration.RemunerationAgreementInfo.Info.DisplayType.Name;
						else
							View.TrailName = remuneration.RemunerationAgreementInfo.Info.Code.Name;
						// Computes the total once now. The next statement casts the remuneration
						// to INotifyPropertyChanged, which throws if it does not implement it, and
						// hooks TrailTotalChanged so that later changes compute the total again.
						SetTrailTotal();
						((System.ComponentModel.INotifyPropertyChanged)remuneration).PropertyChanged += TrailTotalChanged;
						break;
				}
			}
			base.Activate(subject);
        }

        private void SetTrailTotal()
        {
        }

        /// <summary>
        /// Ignores which property changed: every notification from a subscribed trail remuneration
        /// recomputes the total.
        /// </summary>
        private void TrailTotalChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SetTrailTotal();
        }
	}
}
