/*
 * Fills a Galaxy remuneration view from an agreement before handing over to the base presenter's
 * activation. Activate sets the Namibia flag and the note settings, and builds the adviser fee
 * note from the parent product's fee-split agreements. It then routes each remuneration into a
 * view slot by its code id. The standard trail and distribution items are both watched for
 * property changes, and each change recomputes TrailTotal as the sum of their percentages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Properties;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy
{
    public class GalaxyRemunerationPresenter:RemunerationPresenter
    {
        public GalaxyRemunerationPresenter(IGalaxyRemunerationView view)
            : base(view)
        {
        }

        /// <summary>
        /// The cast holds because the constructor hands the base an IGalaxyRemunerationView.
        /// </summary>
        private IGalaxyRemunerationView View
        {
            get { return (IGalaxyRemunerationView)base.View; }
        }

        public override void Activate(Agreement subject)
        {
            // Each step of the chain from the parent work item to its territory is dereferenced
            // without a null check.
            Territory nam = subject.GetParent<WorkItem>().PrimaryIntermediary.SalesOffice.Territory;
            View.NAM = nam == Territories.Namibia;            
            View.ShowVATNote = subject.Info.ShowVATNote;
            View.VATNoteText = subject.Info.VATNoteText;
            View.ShowAdviserFeeNote = subject.Info.ShowAdviserFeeNote;
            View.ShowStandardFundsNote = subject.Info.ShowStandardFundsNote;
            if (subject.Info.ShowAdviserFeeNote)
            {
                // Both start empty so the note still formats when there is no parent product or no
                // matching fee-split agreement.
                string upfrontAdviserPercentage = "";
                string trailAdivserPercentage = "";
                var product = subject.GetParent<Product>();
                if (product != null)
                {
                    // Only the first agreement of each fee-split type is used, and its PaymentName
                    // is the text placed in the note.
                    var agreement = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.FeeSplitUpfront);
                    if(agreement != null)
                        upfrontAdviserPercentage = agreement.Info.PaymentName;
                    agreement = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.FeeSplitTrail);
                    if (agreement != null)
                        trailAdivserPercentage = agreement.Info.PaymentName;
                }

                // The upfront text is passed as the first format argument and the trail text as
                // the second.
                View.AdviserFeeNoteText = string.Format(Resources.AdviserFeeNoteText,upfrontAdviserPercentage,trailAdivserPercentage);
            }

            // Items whose code matches no case are ignored; if two items share a code, the later
            // one replaces the earlier in the view.
            foreach (var item in subject.Remunerations)
            {
                switch (item.RemunerationAgreementInfo.Info.Code.Id)
                {
                    case "UpfrontRemunerationFee":
                        View.Upfront = item;
                        break;
                    case "DistributionFee":
                        View.Distribution = item;
                        // SetTrailTotal does nothing until both Trail and Distribution are set, so
                        // whichever of the two is met second produces the first total.
                        SetTrailTotal();
                        ((System.ComponentModel.INotifyPropertyChanged)item).PropertyChanged += TrailTotalChanged;
                        break;
                    case "TrailRemunerationFee_STANDARD":
                        View.Trail = item;
                        // The display type's name is preferred, and the code's name is the
                        // fallback.
                        if (item.RemunerationAgreementInfo.Info.DisplayType != null)
                            View.TrailName = item.RemunerationAgreementInfo.Info.DisplayType.Name;
                        else
                            View.TrailName = item.RemunerationAgreementInfo.Info.Code.Name;
                        SetTrailTotal();
                        ((System.ComponentModel.INotifyPropertyChanged)item).PropertyChanged += TrailTotalChanged;
                        break;
                    case "TrailRemunerationFee_ELITE_Additional":
                        View.EliteAdditional = item;
                        View.EliteAdditionalName = item.RemunerationAgreementInfo.Info.Code.Name;
                        break;
                    case "TrailRemunerationFee_ELITE_Discount":
                        View.EliteDiscount = item;
                        View.EliteDiscountName = item.RemunerationAgreementInfo.Info.Code.Name;
                        break;
                    case "TrailRemunerationFee_ALL_IN_Additional":
                        View.AllInDiscount = item;
                        break;                    
                }
            }

            // Called after the loop so the bindings see every slot that was filled.
            View.SetDiscountVSAdditionalBindings();
            
            base.Activate(subject);
        }

        /// <summary>
        /// A missing percentage counts as zero: a Trail of 0.5 with a Distribution that has no
        /// value gives a TrailTotal of 0.5, while 0.5 plus 0.25 gives 0.75.
        /// </summary>
        private void SetTrailTotal()
        {
            if (View.Trail != null && View.Distribution != null)
            {
                View.TrailTotal = (View.Trail.Percentage.HasValue?View.Trail.Percentage.GetValueOrDefault():0) + (View.Distribution.Percentage.HasValue ? View.Distribution.Percentage.GetValueOrDefault() : 0);
            }
        }

        /// <summary>
        /// Any property change on either watched item, not only its percentage, triggers a full
        /// recompute.
        /// </summary>
        private void TrailTotalChanged(object sender, PropertyChangedEventArgs e)
        {
            SetTrailTotal();
        }
    }
}
