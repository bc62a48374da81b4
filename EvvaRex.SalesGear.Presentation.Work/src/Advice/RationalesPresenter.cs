/*
 * Fills the rationales view of a Need with one RationaleViewData per rationale. Each row gets the
 * name of the contract that owns the rationale's product and, when a recommendation's agreement
 * belongs to that product, that recommendation's sequence and description. Rows are sorted by
 * description and given a ProductOrder that groups them by description before sequence. The list
 * is rebuilt when rationales are added or removed and when the need's Resetting property changes
 * back to false; ClearItems only empties the view.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public class RationalesPresenter<TModel> : SubjectPresenter<IRationalesView, TModel, Need>
        where TModel : Need
    {
        public RationalesPresenter(IRationalesView view) : base(view)
        {
        }

        public override void Activate(TModel subject)
        {
            base.Activate(subject);
            PopulateRationales();
            subject.Rationales.CollectionChanged += Rationales_CollectionChanged;
            ((System.ComponentModel.INotifyPropertyChanged)subject).PropertyChanged += RationalesPresenter_PropertyChanged;
        }

        void RationalesPresenter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // While Resetting is true, rationale adds and removes are not rebuilt one by one; this
            // handler rebuilds once when Resetting turns false.
            if(e.PropertyName == "Resetting")
            {
                if(!Subject.Resetting)
                {
                    PopulateRationales();
                }
            }
        }

        private void Rationales_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            if (e.ChangeType == EntityCollectionChangeType.AddItem || e.ChangeType == EntityCollectionChangeType.RemoveItem)
            {
                if (!Subject.Resetting)
                {
                    PopulateRationales();
                }
            }

            // ClearItems empties the view without a rebuild, whatever the Resetting state is.
            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.ClearItems:
                    View.Rationales.Clear();
                    break;
            }
        }

        private void PopulateRationales()
        {
            View.Rationales.Clear();
            IList<RationaleViewData> temp = new List<RationaleViewData>();
            foreach (var rationale in Subject.Rationales)
            {
                var rationaleViewData = new RationaleViewData();
                // The contract name comes from the parent Contract of the rationale's product
                // entity.
                var contract = rationale.ProductName.GetParent<SalesGear.Domain.Work.Contracts.Contract>();
                rationaleViewData.ContractName = contract.Name;
                rationaleViewData.Rationale = rationale;
                // Takes the first recommendation whose agreement's parent Product is this
                // rationale's product. Without a match, ProductOrder and Description keep the
                // values RationaleViewData starts with.
                var r =
                    Subject.Recommendations.Where(rec => rec.Agreement.GetParent<SalesGear.Domain.Work.Products.Product>() == rationale.ProductName).
                        FirstOrDefault();

                if (r != null)
                {
                    rationaleViewData.ProductOrder = r.Info.Sequence;
                    rationaleViewData.Description = r.Description;
                }

                temp.Add(rationaleViewData);
            }

            // OrderBy is stable, so rows with equal descriptions keep their rationale order.
            var orderd = temp.OrderBy(itm => itm.Description);

            var currentDescription = string.Empty;
            var descriptionOrder = 0;
            foreach (var i in orderd)
            {
                if (currentDescription != i.Description)
                {
                    currentDescription = i.Description;
                    descriptionOrder++;
                }
                // Each distinct description gets a group number counting up from 1, multiplied by
                // 10000 and added to the sequence. For descriptions A, A, B with sequences 3, 5,
                // 2, the orders are 10003, 10005 and 20002. An empty description sorted first
                // matches the initial currentDescription and stays in group 0.
                i.ProductOrder = descriptionOrder * 10000 + i.ProductOrder;
                
                View.Rationales.Add(i);
            }
        }
    }
}
