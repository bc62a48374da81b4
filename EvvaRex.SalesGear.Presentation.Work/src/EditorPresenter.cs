/*
 * Hosts the editor for a work item. A tree controller navigates the child presenters, while this
 * presenter owns the ribbon commands for products, parties, reports, saving, export and
 * next/previous navigation. Activating with a controller titles the editor from the work item's
 * FullName, roots the tree here and moves to its first node. The view calls RefreshRibbonIdle,
 * which compares the current chain of active child presenters with the previous chain, deactivates
 * the presenters that dropped out, activates the new ones and reruns InitializeNavigation.
 * IntegratedSession swaps the file commands for Complete and stops dirty-state notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Work.Properties;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class EditorPresenter : PersistableSubjectPresenter<IEditorView, IWorkService, BaseWorkItem, IEditorController, Guid>
    {
        #region Fields

        /// <summary>
        /// Chain of child presenters activated by the last RefreshRibbonIdle, ordered from the
        /// tree's active presenter down through GetChild.
        /// </summary>
        List<IPresenter> _lastPresenter = new List<IPresenter>();
        ITreeController _treeController;
        private bool _allowAdditionalProducts = true; // Default to true

        /// <summary>
        /// Set when RefreshRibbonIdle changes the chain and cleared at its end, so
        /// InitializeNavigation runs only after a change.
        /// </summary>
        bool _refreshRibbon;

        #endregion

        public EditorPresenter(IEditorView view, IWorkService service) : base(view, service)
        {
            view.RefreshRibbon = RefreshRibbonIdle;
            _treeController = view.TreeController;
            // Each presenter change in the tree reruns InitializeNavigation so the Next and
            // Previous commands match the new position.
            _treeController.PresenterChanged += delegate
            {
                InitializeNavigation();
            };
        }

        #region Operational Methods

        /// <summary>
        /// The brand comes from the first contract, so at least one contract must exist. Once
        /// nothing is left to add, AddProducts is disabled and the ribbon is refreshed, unless
        /// State is not yet set.
        /// </summary>
        private void AddProduct(ProductInfo item)
        {
            var brand = Subject.WorkItem.Contracts[0].Info.Brand;

            Subject.WorkItem.AddProduct(brand, item);
            if (_treeController.ActivePresenter != null)
                _treeController.ActivePresenter.Activate();
            if (AvailableProducts().Count() == 0 && State != null)
            {
                State.Disable("Commands.AddProducts");
                State.RefreshRibbon();
            }

        }

        /// <summary>
        /// Returns null, not an empty sequence, when there are no contracts. ConfigureRibbon checks
        /// for null, while RefreshAddProducts hands the null to the view as it is. Otherwise the
        /// selector is built for the first contract's brand and the primary intermediary, and the
        /// products already on every contract are passed in.
        /// </summary>
        private IEnumerable<ProductInfo> AvailableProducts()
        {
            if (Subject.WorkItem.Contracts.Count == 0)
                return null; // Hasn't been initialized
            return (new Process.Work.ProductSelector(Subject.WorkItem.Contracts[0].Info.Brand, Subject.WorkItem.PrimaryIntermediary)
            {
                //Existing Products
                ExistingProducts = Subject.WorkItem.Contracts.SelectMany(cntr => cntr.Products, (cntr, prod) => prod.Info)
            }).AvailableItems.Cast<ProductInfo>();
        }

        private void RefreshAddProducts()
        {
            View.AllowedProducts = AvailableProducts();
        }

        #endregion

        #region IEditorController Members

        public bool IntegratedSession { get; set; }

        public bool AllowAdditionalProducts
        {
            get { return _allowAdditionalProducts; }
            set { _allowAdditionalProducts = value; }
        }

        /// <summary>
        /// The subject is disposed whatever the value of disposing, but the tree's presenters are
        /// disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Subject.Dispose();
            base.Dispose(disposing);
            if (disposing)
                _treeController.DisposeAll(false);
        }

        private void SelectParties()
        {
            Subject.SelectParties();
        }

        /// <summary>
        /// Uses the same selector setup as AvailableProducts and shows it modally. A false response
        /// adds nothing; otherwise each chosen item goes through AddProduct in turn.
        /// </summary>
        private void SelectProducts()
        {
            var presenter = new Process.Work.ProductSelector(Subject.WorkItem.Contracts[0].Info.Brand, Subject.WorkItem.PrimaryIntermediary)
            {
                ExistingProducts = Subject.WorkItem.Contracts.SelectMany(cntr => cntr.Products, (cntr, prod) => prod.Info)

            };

            var response = ApplicationController.RunModal<SelectItemsPresenter<ISelectionItem>, IItemSelectionController<ISelectionItem>>(presenter);
            if (!response)
                return;

            foreach (var item in presenter.SelectedItems)
                AddProduct((ProductInfo) item);
        }

        private void ProcessReports()
        {
            View.PostCurrentEditor();
            Subject.ProcessReports();
        }

        /// <summary>
        /// The view's current editor is posted before the subject saves, and the service processes
        /// the response before it is returned to callers such as Accept and SubmitAndOpen.
        /// </summary>
        private Response Save(SaveOption option)
        {
            var service = Service; // Cache it on to local stack incase if we are being disposed
            View.PostCurrentEditor();
            var response = Subject.Save(option);
            service.ProcessMessage(response);

            return response;
        }

        #endregion

        #region Finalisor

        private void SubmitAndOpen()
        {
            // The editor closes only on Success; any other response leaves it open.
            if (Save(SaveOption.SubmitOpen) == Response.Success)
                Dispose();
        }

        #endregion

        /// <summary>
        /// AddProducts needs a non-null, non-empty product list and AllowAdditionalProducts. An
        /// integrated session disables parties and reports, and it enables Complete instead of
        /// SaveAsFile and SaveAsNewItem, which are left untouched. Email is enabled in both modes.
        /// </summary>
        public override void ConfigureRibbon(RibbonState state)
        {
            #region Command buttons

            var availableProducts = AvailableProducts();

            if (availableProducts != null && availableProducts.Count() > 0 && AllowAdditionalProducts)
                state.Enable("Commands.AddProducts", SelectProducts);
            else
                state.Disable("Commands.AddProducts");

            if (!IntegratedSession)
            {
                state.Enable("Commands.SelectParties", SelectParties);
                state.Enable("Commands.Editor.Reports", ProcessReports);
            }
            else
            {
                state.Disable("Commands.SelectParties");
                state.Disable("Commands.Editor.Reports");
            }

            state.Enable("Commands.Email", () => Save(SaveOption.EMail));
            if (!IntegratedSession)
            {
                state.Enable("Commands.SaveAsFile", () => Save(SaveOption.File));
                state.Enable("Commands.SaveAsNewItem", () => Save(SaveOption.New));
            }
            else
                state.Enable("Commands.Complete", CompleteCase);
            base.ConfigureRibbon(state);
            #endregion

            InitializeNavigation();
        }

        protected override void RefreshSubjectDirtyState()
        {
            if (IntegratedSession) // No need to be notifying the container
                return;
            base.RefreshSubjectDirtyState();
        }

        private void FullNameChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FullName")
                Text = Subject.WorkItem.FullName;
        }

        #region Pasive Methods

        public override void Activate()
        {
            // Emptying the chain makes the next RefreshRibbonIdle activate every child presenter
            // again.
            _lastPresenter.Clear();

            base.Activate();
            View.RefreshAddProducts = RefreshAddProducts;
            View.AddProduct = AddProduct;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // The callbacks set in Activate are removed so the view cannot reach AddProduct or
            // RefreshAddProducts while this editor is inactive.
            View.RefreshAddProducts = null;
            View.AddProduct = null;
        }

        /// <summary>
        /// The tree is rooted at this presenter only after the base and the controller are
        /// activated, and then First moves it to its first node.
        /// </summary>
        public override void Activate(IEditorController subject)
        {
            ((System.ComponentModel.INotifyPropertyChanged)subject.WorkItem).PropertyChanged += FullNameChanged;
            Text = subject.WorkItem.FullName;
            base.Activate(subject);
            subject.Activate();
            _treeController.RootPresenter = this;
            _treeController.RootNode = subject.RootNode;
            _treeController.First();
        }

        /// <summary>
        /// Completing an integrated session disposes the editor without calling Save.
        /// </summary>
        private void CompleteCase()
        {
            Dispose();
        }

        #endregion

        #region Generic Presenter Methods

        /// <summary>
        /// Pressing the OK button
        /// </summary>
        public override bool Accept()
        {
            // A canceled save also counts as accepted. Dirty is the inverse of that result, so
            // only a response that is neither Success nor Canceled leaves the editor dirty and
            // returns false.
            var response = Save(SaveOption.Default);
            var success = response.State == EvvaRex.SalesGear.Core.Status.Success || response.State == EvvaRex.SalesGear.Core.Status.Canceled;
            Dirty = !success;
            return success;
        }

        public override int ImageIndex
        {
            get { return 1; }
        }

        public override bool CanDeactivate()
        {
            return true;
        }

        /// <summary>
        /// Deactivation is always allowed here, but disposal follows the base class's own
        /// deactivation rule.
        /// </summary>
        public override bool CanDispose()
        {
            return base.CanDeactivate();
        }

        protected override BaseWorkItem RealSubject
        {
            get { return Subject.WorkItem; }
        }
        #endregion

        public override void ActivateMessage(IMessage messages)
        {
            _treeController.ActivateMessage(messages);
        }

        private void RefreshRibbonIdle()
        {
            if (!IsActive)
                return; // Nothing to do here if we are not the active editor
            var tracker = new List<IPresenter>();

            // The chain starts at the tree's active presenter and follows GetChild, and navigators
            // that are not presenters are skipped.
            for (INavigator node = _treeController.ActivePresenter as INavigator; node != null; node = node.GetChild())
            {
                var presenter = node as IPresenter;
                if (presenter == null)
                    continue;
                tracker.Add(presenter);
            }
            int i;
            // The loop stops with i at the first position where the new chain and the previous
            // chain differ. For example, a previous chain [A, B, C] and a new chain [A, B, D, E]
            // give i = 2.
            for (i = 0; i < tracker.Count; i++)
            {
                var presenter = tracker[i];
                IPresenter lastPresenter = null;
                if (_lastPresenter.Count > i)
                    lastPresenter = _lastPresenter[i];
                if (presenter != lastPresenter)
                    break;
            }
            // Everything from i on in the previous chain is deactivated and reconfigures the
            // ribbon; in the example, that is only C.
            while (_lastPresenter.Count > i) // Here we deactivate what we don't need to have active anymore
            {
                _refreshRibbon = true;
                var presenter = _lastPresenter[i];
                presenter.Deactivate();
                presenter.ConfigureRibbon(State);
                _lastPresenter.Remove(presenter);
            }
            // New presenters from i on are activated and configure the ribbon; in the example,
            // these are D and E. A presenter that is not persistable makes the editor refresh its
            // own dirty state.
            for (int j = i; j < tracker.Count; j++) // And now we activate the new presenters
            {
                _refreshRibbon = true;
                var presenter = tracker[j];
                _lastPresenter.Add(presenter);
                presenter.Activate();
                presenter.ConfigureRibbon(State);
                if (!(presenter is IPersistablePresenter))
                    RefreshSubjectDirtyState();
            }

            if (_refreshRibbon)
                InitializeNavigation();
            _refreshRibbon = false;
        }

        /// <summary>
        /// True only when the work item has no Advice.
        /// </summary>
        public override bool ShowGroupTitle
        {
            get
            {
                return Subject.WorkItem.Advice == null;
            }
        }

        public void InitializeNavigation()
        {
            if (State == null)
                return;
            // Cater for the e-submission of quotes
            var allowsFinalisorExport = Subject.WorkItem.PrimaryIntermediary.ElectronicSubmission &&
                Subject.WorkItem.Contracts.Count > 0;
            // Aggregate with | is true when any contract allows finalisor export, and false when
            // there are no contracts.
            var eligibleToExport = Subject.WorkItem.Contracts.Aggregate(false, (current, cntr) => current | cntr.Info.AllowExportToFinalisor);

            // Export needs electronic submission on the primary intermediary, at least one
            // contract, an eligible contract and a non-integrated session.
            if (allowsFinalisorExport)
            {
                if (eligibleToExport && !IntegratedSession)
                {
                    State.Enable("Commands.Finalisor.Export", () => Save(SaveOption.Submit));
                    State.Enable("Commands.Finalisor.ExportOpen", SubmitAndOpen);
                }
            }

            // Status is a set of flags, and each direction is enabled only when its bit is
            // present.
            if ((_treeController.Status & NavigationState.Next) != NavigationState.Next)
                State.Disable("Commands.Navigation.Next");
            else
                State.Enable("Commands.Navigation.Next", NavigateNext);
            if ((_treeController.Status & NavigationState.Previous) != NavigationState.Previous)
                State.Disable("Commands.Navigation.Previous");
            else
                State.Enable("Commands.Navigation.Previous", NavigatePrevious);

            // Set the default ribbon page
            State.SetActivePage("Quotation", "Edit");
            State.RefreshRibbon();
        }

        /// <summary>
        /// A step forward that fails, or that leaves no further Next, disables Next. A successful
        /// step enables Previous, since there is now a node behind.
        /// </summary>
        public void NavigateNext()
        {
            if (!_treeController.Next() || (_treeController.Status & NavigationState.Next) != NavigationState.Next)
                State.Disable("Commands.Navigation.Next");
            else
                State.Enable("Commands.Navigation.Previous", NavigatePrevious);
            State.RefreshRibbon(false);
        }

        /// <summary>
        /// Mirrors NavigateNext: a failed or final step back disables Previous, and otherwise Next
        /// is enabled.
        /// </summary>
        public void NavigatePrevious()
        {
            if (!_treeController.Previous() || (_treeController.Status & NavigationState.Previous) != NavigationState.Previous)
                State.Disable("Commands.Navigation.Previous");
            else
                State.Enable("Commands.Navigation.Next", NavigateNext);
            State.RefreshRibbon(false);
        }
    }
}
