/*
 * Base for presenters: holds the view, child presenters, active and disposed flags and the
 * RibbonState, and passes navigation to the view's layout navigator. The constructor calls
 * View.AfterInitialise as soon as the view is stored. Activate sets the flag, runs the
 * OnConfigureRibbon callback, activates the view, activates the only child when there is exactly
 * one, then raises Activated. Deactivate and DisableAll pass down to every child. Dispose follows
 * the dispose pattern: it runs once, frees the view and children only when called directly, and
 * raises Disposed in both cases.
 */
using System;
using System.Collections.Generic;
using Unity;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public abstract class Presenter<TView> : IPresenter, INavigator where TView : IView
    {
        private bool _disposed;
        public bool IsDisposed { get { return _disposed; } }

        private bool _isActive;
        public bool IsActive { get { return _isActive; } }

        public virtual void DisableAll(bool disabled)
        {
            View.DisableAll(disabled);

            foreach(var presenter in ChildPresenters)
            {
                presenter.DisableAll(disabled);
            }
        }

        ~Presenter()
        {
            // Passes false so that the view and children are not touched during finalization;
            // Disposed is still raised.
            Dispose(false);
        }

        [Dependency]
        public IApplicationController ApplicationController { protected get; set; }
        [Dependency]
        public IWaitingService WaitingService { protected get; set; }
        [Dependency]
        public IUnityContainer IocContainer { protected get; set; }

        private readonly List<IPresenter> _childPresenters = new List<IPresenter>();

        protected Presenter(TView view)
        {
            View = view;
            View.AfterInitialise();
        }

        protected RibbonState State { get; set; }

        public event EventHandler Activated;
        public event EventHandler Disposed;

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is skipped after an explicit dispose, since the work is done.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Any second call returns here, so the view, the children and Disposed are handled
            // only once.
            if (_disposed) return;
            _disposed = true;

            if(disposing)
            {
                View.Dispose();

                foreach (var presenter in _childPresenters)
                {
                    presenter.Dispose();
                }
            }

            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }



        public virtual void ConfigureRibbon(RibbonState state)
        {
            State = state;
        }

        public virtual void Activate()
        {
            _isActive = true;

            // Runs before View.Activate, so the ribbon is set up before the view is shown.
            if (OnConfigureRibbon != null)
            {
                OnConfigureRibbon(this);
            }

            View.Activate();

            // With two or more children, none is activated here; the subclass chooses which one.
            if (ChildPresenters.Count == 1)
            {
                ChildPresenters[0].Activate();
            }

            if (Activated != null)
            {
                Activated(this, EventArgs.Empty);
            }
        }

        public virtual void Deactivate()
        {
            _isActive = false;

            // A view already disposed is skipped, but the children are still deactivated.
            if (!View.IsDisposed)
            {
                View.Deactivate();
            }

            foreach (var presenter in _childPresenters)
            {
                presenter.Deactivate();
            }
        }

        public virtual bool CanDispose()
        {
            return true;
        }

        public virtual bool CanDeactivate()
        {
            return true;
        }

        public virtual int ImageIndex
        {
            get { return -1; }
        }

        IView IPresenter.View
        {
            get { return View; }
        }

        public TView View { get; private set; }

        public virtual bool PreferHideOverClose()
        {
            return false;
        }

        public virtual string Text
        {
            get { return View.Text; }
            set { View.Text = value; }
        }

        public Action<IPresenter> OnConfigureRibbon { protected get; set; }

        protected internal List<IPresenter> ChildPresenters
        {
            get { return _childPresenters; }
        }

        protected virtual void AddChild(IPresenter presenter)
        {
            _childPresenters.Add(presenter);
        }

        protected virtual void RemoveChild(IPresenter presenter)
        {
            _childPresenters.Remove(presenter);
        }

        #region INavigator Members

        public INavigator GetChild()
        {
            return View.LayoutNavigator;
        }

        public NavigationState Status
        {
            get
            {
                var navigator = GetChild();
                // None when the view has no layout navigator.
                return navigator == null ? NavigationState.None : navigator.Status;
            }
        }

        public bool Navigate(Func<INavigator, bool> action)
        {
            var navigator = GetChild();
            // Returns false without running the action when there is no navigator or the view has
            // navigation turned off. First, Next, Previous and Last all go through this check.
            if (navigator == null || !View.NavigationEnabled)
                return false;
            return action(navigator);
        }

        public bool First()
        {
            return Navigate(c => c.First());
        }

        public bool Next()
        {
            return Navigate(c => c.Next());
        }

        public bool Previous()
        {
            return Navigate(c=> c.Previous());
        }

        public bool Last()
        {
            return Navigate(c => c.Last());
        }
        #endregion
    }
}
