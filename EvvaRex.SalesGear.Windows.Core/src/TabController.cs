/*
 * Shows each presenter's view on its own page of a DevExpress tab control and keeps page
 * selection, presenter activation and closing in step. Activate builds a page the first time a
 * presenter is seen, binds its caption and image to the presenter, and selects it. Selection
 * events then run TabChanging, which asks the outgoing presenter whether it may leave, and
 * TabChanged, which deactivates the old presenter and activates the new one. Closing goes through
 * TryDisposeActivePresenter, Deactivate, Dispose or DisposeAll, and a presenter's own Disposed
 * event removes its page. The TabControl property must be set before any of this runs.
 */
namespace EvvaRex.SalesGear.Windows.Core
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraTab;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Presentation.Core;

    public class TabController : ITabController
    {
        #region Private fields

        /// <summary>
        /// Maps each presenter to its page. Hidden presenters keep their entry, so Activate can put
        /// the same page back.
        /// </summary>
        private readonly Dictionary<IPresenter, XtraTabPage> _presenters = new Dictionary<IPresenter, XtraTabPage>();
        /// <summary>
        /// Set only by TabChanged; cleared when the active presenter is closed or everything is
        /// disposed.
        /// </summary>
        private IPresenter _activePresenter;
        private XtraTabControl _tabControl;
        private readonly IApplicationController _applicationController;
        /// <summary>
        /// While true, TabChanged and PresenterDisposed do nothing, so bulk disposal in CanDispose
        /// does not activate presenters or edit the dictionary mid-run.
        /// </summary>
        private bool _disposing;

        #endregion

        #region Public methods

        public TabController(IApplicationController appController)
        {
            _applicationController = appController;

            // Captions are refreshed on every idle cycle; TabDisposed removes this handler when
            // the tab control goes away.
            Application.Idle += this.RefreshTabs;
        }

        private void RefreshTabs( object sender, EventArgs e )
        {
            foreach ( XtraTabPage page in this._tabControl.TabPages )
            {
                // Index 0 is the Text binding and index 1 the ImageIndex binding, in the order
                // Activate adds them, so every page here must come from Activate.
                page.DataBindings[0].ReadValue();
                page.DataBindings[1].ReadValue();
            }
        }

        private void PresenterViewMoved(object sender, ControlEventArgs e)
        {
            XtraTabPage page = (XtraTabPage)sender;
            // Runs when a view leaves its page; the page closes once it is empty, after first
            // selecting the page to its left if there is one. The dictionary entry is left as it
            // is.
            if (page.Controls.Count == 0)
            {
                int index = this._tabControl.TabPages.IndexOf(page);

                if (index > 0)
                    this._tabControl.SelectedTabPageIndex = index - 1;

                this._tabControl.TabPages.Remove(page); 
            }
        }

        private void PresenterDisposed(object sender, EventArgs e)
        {
            // DisposeAll cleans up the dictionary itself during bulk disposal.
            if(_disposing)
                return;

            XtraTabPage page;
            IPresenter presenter = (IPresenter)sender;

            if (this._presenters.TryGetValue(presenter, out page))
            {
                // With no Tag, TabChanged resets the ribbon instead of activating anything, and
                // TabChanging lets the change through.
                page.Tag = null; // This is to make sure the TabChanged method does not
                                // attempt to deactivate it on close.
                int index = this._tabControl.TabPages.IndexOf(page);

                if (index > 0 )
                {
                    this._tabControl.SelectedTabPageIndex = index - 1;
                    this._tabControl.TabPages.Remove(page);
                }

                this._presenters.Remove(presenter);

                // index is the page's position before removal, or -1 if the page was already
                // hidden by Deactivate.
                OnDisposed(presenter, index);
            }
        }

        #region Properties

        public XtraTabControl TabControl
        {
            set
            {
                _tabControl = value;
                // Handlers are added on every assignment, so this is meant to be set once.
                _tabControl.CloseButtonClick += this.TryCloseActiveModule;
                _tabControl.SelectedPageChanged += this.TabChanged;
                _tabControl.SelectedPageChanging += this.TabChanging;
                _tabControl.Disposed += this.TabDisposed;
            }
        }

        private void TabDisposed(object sender, EventArgs e)
        {
            Application.Idle -= this.RefreshTabs;
        }

        public IMessagePresenter MessagePresenter { get; set; }

        public IPresenter ActivePresenter
        {
            get
            {
                return _activePresenter;
            }
        }

        #endregion

        #region Find methods

        /// <summary>
        /// Finds an open presenter of a specified type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T FindPresenter<T>() where
            T : IPresenter
        {
            // Returns the first match in dictionary order, or null when no open presenter is a T.
            foreach(KeyValuePair<IPresenter, XtraTabPage> tabPresenter in _presenters)
                if(tabPresenter.Key is T)
                    return (T)tabPresenter.Key;

            return default(T);
        }

        #endregion

        #endregion

        #region Events

        #region Tab Events

        private void TryCloseActiveModule( object sender, EventArgs e )
        {
            TryDisposeActivePresenter();
        }

        private void TabChanged(object sender, TabPageChangedEventArgs e)
        {
            if(_disposing)
                return;

            // An untagged page is one being closed or not built by Activate; the ribbon is then
            // reset.
            if (e.Page != null && e.Page.Tag != null ) 
            {
                if ( _activePresenter != null )
                {
                    _activePresenter.Deactivate();
                }

                IPresenter presenterOnTab = (IPresenter)e.Page.Tag;
                presenterOnTab.Activate();
                _activePresenter = presenterOnTab;
                
                // MessagePresenter must be assigned before the first tab change.
                this.MessagePresenter.CurrentPresenter = presenterOnTab;
            }
            else
                _applicationController.ResetRibbon();
        }


        private void TabChanging(object sender, TabPageChangingEventArgs e)
        {
            // By default the change is refused when more than one page exists; that default is
            // kept only when the outgoing page has no presenter.
            e.Cancel = _tabControl.TabPages.Count > 1;

            if ( e.PrevPage == null || e.PrevPage.Tag == null )
                return;

            // A tab is being changed. Confirm that this is acceptable
            IPresenter presenterOnTab = (IPresenter)e.PrevPage.Tag;
            // A presenter that is already disposed never blocks the change; otherwise it decides
            // through CanDeactivate.
            e.Cancel = !presenterOnTab.IsDisposed && !presenterOnTab.CanDeactivate();
        }

        #endregion

        #region On...

        private void OnDisposed(IPresenter presenter, int index)
        {
            if(this.Disposed != null)
                Disposed(this, new PresenterEventArgs( presenter, index));
        }

        private void OnDeactivating(IPresenter presenter, int index)
        {
            if(this.Deactivating != null)
                this.Deactivating(this, new PresenterEventArgs( presenter, index));
        }

        private void OnAdded(IPresenter presenter, int index)
        {
            if(this.Added != null)
                this.Added(this, new PresenterEventArgs( presenter, index));
        }

        private void OnActivated(IPresenter presenter, int index)
        {
            if(this.Activated != null)
                this.Activated(this, new PresenterEventArgs( presenter, index));
        }

        #endregion

        #endregion

        #region Tab methods

        public void TryDisposeActivePresenter()
        {
            IPresenter wf = _activePresenter;

            if (wf == null)
                return;

            // The presenter must agree both to closing and to losing focus, or nothing happens.
            if (!wf.CanDispose() || !wf.CanDeactivate())
                return;

            if (wf != null)
            {
                _activePresenter = null; // This allows TabChanged to enter again
                // (user might have clicked X and handler of TabChanged was skipped).
                if (!wf.IsDisposed)
                {
                    // Hiding keeps the presenter and its page for a later Activate; disposing
                    // raises the presenter's Disposed event, and PresenterDisposed then removes
                    // the page.
                    if (wf.PreferHideOverClose())
                        Deactivate(wf);
                    else
                        Dispose(wf);
                }
            }
        }

        public void Dispose( IPresenter presenter )
        {
            presenter.Dispose();

            Form form = _tabControl.FindForm();

            // Clears focus so the form does not keep pointing at a control from the disposed view.
            if ( form != null )
                form.ActiveControl = null;
        }

        public void Deactivate( IPresenter presenter )
        {
            // Fire the Deactivation method
            OnDeactivating( presenter, -1 );

            // Make sure it's already in our tab repertoire
            XtraTabPage page;
            if ( !this._presenters.TryGetValue( presenter, out page ) )
                return;

            // Deactivate the presenter
            presenter.Deactivate();

            page.PageVisible = false;
            // The page leaves the tab control but stays in _presenters with its Tag, so Activate
            // re-adds it as visible.
            this._tabControl.TabPages.Remove(page);
        }

        public void Activate(IPresenter presenter )
        {
            try
            {
                // Is it an existing tab?
                XtraTabPage page;

                if ( !this._presenters.TryGetValue( presenter, out page ) )
                {
                    // No? build one
                    page = new XtraTabPage();

                    // Force a tab-close if the view's been removed from the 
                    // tab page.
                    page.ControlRemoved += this.PresenterViewMoved;

                    // Add the view to the tabpage
                    Control c = (Control)presenter.View;
                    // presenter.View must be a Control, or the cast above throws.
                    page.Controls.Add( c );
                    c.Dock = System.Windows.Forms.DockStyle.Fill;
                    c.Parent = page;

                    // Lets still keep track of what pages belong to what presenters
                    this._presenters.Add( presenter, page );

                    // Copy text across
                    page.Text = "<Loading...>";

                    // Bind data:
                    page.ImageIndex = presenter.ImageIndex;
                    // These two bindings must stay in this order for RefreshTabs; the placeholder
                    // text shows until the binding supplies the presenter's Text.
                    page.DataBindings.Add( "Text", presenter, "Text" );
                    page.DataBindings.Add( "ImageIndex", presenter, "ImageIndex" );

                    // Fire the Added event
                    OnAdded(presenter, ( _tabControl.TabPages.Count - 1 ));

                    // Lets just catch the Disposed event of the presenter, in case it happens.
                    presenter.Disposed += this.PresenterDisposed;

                    // Add the presenter to this page's tag
                    page.Tag = presenter;
                }

                // Add it to the list of tabs if it isn't there already
                if (this._tabControl.TabPages.IndexOf(page) == -1)
                {
                    page.PageVisible = true;
                    _tabControl.TabPages.Add(page);
                }

                // Focus on the tab that was defined
                this._tabControl.SelectedTabPage = page;

                // Fire the activated event
                OnActivated(presenter, this._tabControl.TabPages.IndexOf(page));
            }
            catch ( Exception ex )
            {
                // The error is shown to the user and then rethrown to the caller.
                this.MessagePresenter.Show(ex);

                throw;
            }
        }

        public bool CanDispose(bool dispose)
        {
            _disposing = true;

            bool allCanDispose = true;

            foreach(KeyValuePair<IPresenter, XtraTabPage> item in this._presenters )
            {
                // Change to this presenter (to allow the presenter to ask its questions)
                this.MessagePresenter.CurrentPresenter = item.Key;
                // &= does not short-circuit, so each presenter is asked even after one refuses;
                // this lets each one raise its own questions while set as the current presenter.
                allCanDispose &= item.Key.CanDispose() && item.Key.CanDeactivate();
            }

            // CanDispose(false) only asks; CanDispose(true) also disposes everything, with hiding
            // not allowed.
            if ( allCanDispose && dispose )
                DisposeAll(false);

            _disposing = false;

            return allCanDispose;
        }

        public void DisposeAll(bool allowHide)
        {
            _activePresenter = null;

            // Keys are copied because disposing a presenter can remove its entry in
            // PresenterDisposed while this loop runs.
            IPresenter[] preses = new IPresenter[this._presenters.Keys.Count];
            // Make sure we're not enumerating the collection while changing
            this._presenters.Keys.CopyTo(preses, 0);

            foreach ( IPresenter presenter in preses )
            {
                // Hide it
                bool preferHideOverClose = presenter.PreferHideOverClose();
                // Every presenter is taken off the tab control first; disposal follows unless it
                // prefers hiding and hiding is allowed.
                Deactivate(presenter);

                // Only dispose if we can't hide, or hide is disallowed
                if (!preferHideOverClose || !allowHide)
                    Dispose(presenter);
            }

            // Hidden presenters are dropped too, so a later Activate builds a fresh page for them.
            this._presenters.Clear();
            // Cleared again because removing pages can let TabChanged make another presenter
            // active during the loop.
            _activePresenter = null;
        }

        public IEnumerable<IPresenter> CurrentPresenters()
        {
            // The dictionary's live key collection, so it reflects later additions and removals.
            return this._presenters.Keys as IEnumerable<IPresenter>;
        }

        #endregion

        #region Events implementations

        public event EventHandler<PresenterEventArgs> Disposed;
        public event EventHandler<PresenterEventArgs> Deactivating;
        public event EventHandler<PresenterEventArgs> Added;
        public event EventHandler<PresenterEventArgs> Activated;

        #endregion
    }
}
