/*
 * Connects an item selection view to a selection controller. Add and remove requests from the view
 * are cast to the controller's item type and forwarded. Activation copies the controller's items
 * and flags into the view before the base activation.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class SelectItemsPresenter<T> : BaseSubjectPresenter<ISelectItemsView, IItemSelectionController<T>> where T : ISelectionItem
    {
        public SelectItemsPresenter(ISelectItemsView view)
            : base(view)
        {
            view.AddItem = SelectItem;
            view.RemoveItem = UnselectItem;
        }

        void UnselectItem(ISelectionItem obj)
        {
            // The cast throws if the view passes an item that is not of type T.
            Subject.RemoveItem((T)obj);
        }

        bool SelectItem(ISelectionItem arg)
        {
            return Subject.AddItem((T)arg);
        }

        public override void Activate(IItemSelectionController<T> subject)
        {
            // Single mode is the inverse of AllowMultiple.
            base.View.SingleMode = !subject.AllowMultiple;
            View.Available = subject.AvailableItems.Cast<ISelectionItem>();
            View.Selected = subject.SelectedItems.Cast<ISelectionItem>();
            View.AllowSearch = subject.AllowSearch;
            base.Activate(subject);
        }

        public Action<bool> ClosePresenter { get; set; }
    }
}
