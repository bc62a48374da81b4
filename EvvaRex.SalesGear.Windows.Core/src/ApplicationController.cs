/*
 * Resolves presenters from a Unity container and runs them directly, in a tab through
 * TabController, or inside a modal container, wiring each one's ribbon callback to ConfigureRibbon
 * according to a RibbonMode. Subject presenters are cached in _subjects, keyed first by subject
 * and then by requested presenter type, so asking again for the same subject and type returns the
 * live instance; DisposeSubjectPresenter removes entries as presenters are disposed. Most subject
 * paths funnel into the public Run overload that takes a Type. The modal paths set _inDialog for
 * their duration so ActiveTabbedPresenter reports no tab while a dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using Unity;
using DevExpress.XtraBars.Ribbon;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class ApplicationController : IApplicationController
    {
        private readonly IUnityContainer _iocContainer;
        private readonly TabController _tabController;
        private readonly SideBarController _sideBarController;
        private readonly RibbonController _ribbonController;
        private bool _inDialog;
        /// <summary>
        /// Presenter cache from subject instance to (requested presenter type to presenter); lookup
        /// uses the subject's own Equals and GetHashCode, so two distinct subject objects that
        /// compare equal share one entry.
        /// </summary>
        private Dictionary<object, Dictionary<Type, IPresenter>> _subjects;

        public ApplicationController(IUnityContainer container)
        {
            _subjects = new Dictionary<object, Dictionary<Type, IPresenter>>();
            _iocContainer = container;
            _tabController = new TabController(this);
            _sideBarController = new SideBarController(this);
            _ribbonController = new RibbonController(_iocContainer);
        }

        /// <summary>
        /// Returns null rather than an empty sequence when the subject was never run, or once all
        /// its cached presenters were disposed and DisposeSubjectPresenter dropped the subject.
        /// </summary>
        public IEnumerable<IPresenter> FindPresenters(Object subject)
        {
            Dictionary<Type, IPresenter> presenters;

            if (_subjects.TryGetValue(subject, out presenters))
                return presenters.Values;
            else
                return null;
        }


        private Icon DefaultIcon()
        {
            // Resolves the "DefaultIcon" named registration; RunModal uses it to stamp the modal
            // form's icon.
            return _iocContainer.Resolve<Icon>("DefaultIcon");
        }

        private void ReactivateLastPresenter()
        {
            // Called after a modal presenter returns so the presenter of the active tab is
            // activated again; one disposed in the meantime is skipped.
            IPresenter presenter = _tabController.ActivePresenter;

            if (presenter != null && !presenter.IsDisposed)
                presenter.Activate();
        }

        public ITabController TabController
        {
            get { return _tabController; }
        }

        public ISideBarController SideBarController
        {
            get { return _sideBarController; }
        }

        /// <summary>
        /// When true, ResolvePresenter leaves OnConfigureRibbon unset and the RunInTab overloads
        /// resolve presenters without handing them to TabController.
        /// </summary>
        public bool Paused { get; set; }
        
        public IPresenter ActiveTabbedPresenter
        {
            get
            {
                // Null for the whole time any RunModal overload is executing, because _inDialog is
                // set around the dialog.
                return _inDialog ? null : _tabController.ActivePresenter;
            }
        }

        public RibbonController Controller
        {
            get
            {
                return _ribbonController;
            }
        }

        public TPresenter Run<TPresenter>() where TPresenter : IPresenter
        {
            // Resolves the default registration from the root container; Activate is called even
            // when Paused.
            TPresenter presenter = ResolvePresenter<TPresenter>(null, false, RibbonMode.Content);
            presenter.Activate();
            return presenter;
        }

        /// <summary>
        /// Shared resolver for non-subject presenters; nothing is cached here, so each call yields
        /// whatever the Unity registration's lifetime gives.
        /// </summary>
        private TPresenter ResolvePresenter<TPresenter>(string name, bool childContainer, RibbonMode configureRibbon) where TPresenter : IPresenter
        {
            IUnityContainer container;

            if (childContainer)
            {
                // The child registers itself as IUnityContainer so anything the presenter resolves
                // through an injected container comes from its own scope.
                container = _iocContainer.CreateChildContainer();
                container.RegisterInstance<IUnityContainer>(container);
            }
            else
                container = _iocContainer;

            TPresenter presenter = container.Resolve<TPresenter>(name);
            // Only stores the callback; ConfigureRibbon runs later when the presenter invokes
            // OnConfigureRibbon.
            if (!this.Paused) presenter.OnConfigureRibbon = pres => ConfigureRibbon(pres, configureRibbon);
            return presenter;
        }

        public IPresenter Run(Type presenterType)
        {
            // Unlike ResolvePresenter, this path ignores Paused and always wires the ribbon in
            // Content mode.
            IPresenter presenter = (IPresenter)_iocContainer.Resolve(presenterType);
            presenter.OnConfigureRibbon = pres => ConfigureRibbon(pres, RibbonMode.Content);
            presenter.Activate();
            return presenter;
        }

        /// <summary>
        /// Attaches DisposeSubjectPresenter first so the cache entry is removed when the presenter
        /// is disposed, then activates it with the subject.
        /// </summary>
        private void Run<TSubject>(ISubjectPresenter subjectPresenter, TSubject subject, RibbonMode configureRibbon)
        {
            ((IPresenter)subjectPresenter).Disposed += new EventHandler(DisposeSubjectPresenter);
            ((IPresenter)subjectPresenter).OnConfigureRibbon = pres => ConfigureRibbon(pres, configureRibbon);
            subjectPresenter.Activate(subject);
        }

        public void Run<TSubject>(ISubjectPresenter subjectPresenter, TSubject subject)
        {
            // Presenters passed in from outside get no ribbon configuration.
            Run(subjectPresenter, subject, RibbonMode.None);
        }

        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            return Run<TPresenter, TSubject>(unityName, subject, RibbonMode.Content);
        }

        public TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            return Run<TPresenter, TSubject>((string)null, subject, RibbonMode.Content);
        }

        public TPresenter Run<TPresenter, TSubject>(TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            // An explicit presenter type always uses the root container here.
            return (TPresenter)Run(typeof(TPresenter), null, subject, false, configureRibbon);
        }

        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            return (TPresenter)Run(typeof(TPresenter), unityName, subject, false, configureRibbon);
        }

        public TPresenter RunInTab<TPresenter>() where TPresenter : IPresenter
        {
            return RunInTab<TPresenter>(false);
        }

        public TPresenter RunInTab<TPresenter>(bool childContainer) where TPresenter : IPresenter
        {
            TPresenter presenter = ResolvePresenter<TPresenter>(null, childContainer, RibbonMode.Content);
            if (!this.Paused) TabController.Activate(presenter);
            return presenter;
        }

        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject) where TPresenter : IPresenter, ISubjectPresenter<TSubject>
                                                                  where TSubject : class
        {
            return RunInTab<TPresenter, TSubject>(subject, false);
        }

        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject, bool childContainer) where TPresenter : IPresenter, ISubjectPresenter<TSubject>
                                                                  where TSubject : class
        {
            TPresenter presenter = (TPresenter)Run(typeof(TPresenter), null, subject, childContainer, RibbonMode.Content);
            if (!this.Paused) TabController.Activate(presenter);
            return presenter;
        }

        public ISubjectPresenter Run<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class
        {
            // PresenterMapper picks the presenter type from the subject; in the overload below the
            // contract name goes to the mapper, while the Unity name stays null.
            Type presenterType = PresenterMapper.ResolvePresenter<TSubject>(subject, null);
            return Run(presenterType, null, subject, childContainer, configureRibbon);
        }

        public ISubjectPresenter Run<TSubject>(TSubject subject, string contractName, bool childContainer, RibbonMode configureRibbon) where TSubject : class
        {
            Type presenterType = PresenterMapper.ResolvePresenter<TSubject>(subject, contractName);
            return Run(presenterType, null, subject, childContainer, configureRibbon);
        }

        public ISubjectPresenter RunInTab<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class
        {
            ISubjectPresenter presenter = Run(subject, childContainer, configureRibbon);
            if (!this.Paused) TabController.Activate(presenter);
            return presenter;
        }

        public bool RunModal<TSubject>(TSubject subject) where TSubject : class
        {
            return RunModal(subject, null);
        }

        public bool RunModal<TSubject>(TSubject subject, Action<ISubjectPresenter> action) where TSubject : class
        {
            return RunModal(PresenterMapper.ResolvePresenter<TSubject>(subject, null), subject, action);
        }

        public bool RunModal<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            return RunModal(typeof(TPresenter), subject, null);
        }

        private bool RunModal<TSubject>(Type presenterType, TSubject subject, Action<ISubjectPresenter> action) where TSubject : class
        {
            // Set before resolving so ActiveTabbedPresenter is null during construction and the
            // dialog; the finally block clears it even when Execute throws.
            _inDialog = true;

            try
            {
                IModalContainer modalContainer = _iocContainer.Resolve<IModalContainer>();
                // Subject dialogs get a child container with their own IApplicationController and
                // no ribbon; the cache is still consulted, so a live presenter of this type for
                // the subject is reused.
                ISubjectPresenter subjectPresenter = Run(presenterType, null, subject, true, RibbonMode.None);
                Form form = modalContainer as Form;
                Icon icon = DefaultIcon();
                // The icon is applied only when the modal container is a WinForms Form and a
                // non-null icon was resolved.
                if (form != null && icon != null) form.Icon = icon;
                bool result = modalContainer.Execute(subjectPresenter, action);
                ReactivateLastPresenter();
                return result;
            }
            finally
            {
                _inDialog = false;
            }
        }

        /// <summary>
        /// A dialog presenter shows its own modal view; asChild resolves it from its own child
        /// container, as the subject dialogs are. It is disposed when the dialog closes.
        /// </summary>
        public bool RunModal<TPresenter, TResult>(ref TResult result, bool asChild) where TPresenter : IModalPresenter<TResult>
        {
            _inDialog = true;

            try
            {
                // The using block disposes the presenter when the dialog returns or throws; these
                // presenters are never entered in _subjects.
                using (TPresenter presenter = ResolvePresenter<TPresenter>(null, asChild, RibbonMode.None))
                {
                    bool accepted = presenter.Execute(ref result);
                    ReactivateLastPresenter();
                    return accepted;
                }
            }
            finally
            {
                _inDialog = false;
            }
        }

        public bool RunModal<TPresenter>() where TPresenter : IModalPresenter
        {
            _inDialog = true;

            try
            {
                // Always resolved from the root container, unlike the overload with asChild.
                using (TPresenter presenter = ResolvePresenter<TPresenter>(null, false, RibbonMode.None))
                {
                    bool accepted = presenter.Execute();
                    ReactivateLastPresenter();
                    return accepted;
                }
            }
            finally
            {
                _inDialog = false;
            }
        }

        public void ResetRibbon()
        {
            // Pushes a freshly constructed RibbonState as the full ribbon state.
            RibbonState defaultState = new RibbonState();
            this.Controller.SetState(defaultState);
        }

        public ISubjectPresenter Run<TSubject>(Type presenterType, string unityName, TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class
        {
            Dictionary<Type, IPresenter> presenters = null;

            // A cache hit needs a non-null subject, an entry for the exact requested type, a
            // presenter not yet disposed and still an instance of presenterType; on a hit the
            // presenter is not activated again, only its ribbon callback is replaced below.
            IPresenter presenter;

            // Select the "cached" presenter.
            if (subject != null && _subjects.TryGetValue(subject, out presenters) &&
                presenters.TryGetValue(presenterType, out presenter) &&
                !presenter.IsDisposed && presenterType.IsInstanceOfType(presenter))
            {

            }
            else
            {
                // Prepare the Unity container.
                IUnityContainer container;

                if (childContainer)
                {
                    container = _iocContainer.CreateChildContainer();
                    container.RegisterInstance<IUnityContainer>(container);

                    // Resolving IApplicationController through the child and pinning that instance
                    // with RegisterInstance makes later resolutions in the child scope share one
                    // controller.
                    IApplicationController childController = container.Resolve<IApplicationController>();
                    container.RegisterInstance<IApplicationController>(childController);
                }
                else
                {
                    container = _iocContainer;
                }

                presenter = (IPresenter)container.Resolve(presenterType, unityName);

                // Cache the presenter for future use.
                if (presenters == null)
                {
                    // With a null subject the new dictionary is never stored, so such presenters
                    // are not cached.
                    presenters = new Dictionary<Type, IPresenter>();
                    if (subject != null) _subjects[subject] = presenters;
                }

                // NotCachedAttribute is also found on base classes; such presenters are resolved
                // again on each call, although a possibly empty entry for the subject is still
                // added to _subjects.
                if (presenter.GetType().GetCustomAttributes(typeof(NotCachedAttribute), true).Length == 0)
                    presenters[presenterType] = presenter;

                Run((ISubjectPresenter)presenter, subject, configureRibbon);
            }

            // Runs on hit and miss alike, so the latest caller's mode wins: a subject first shown
            // with None and requested again with Content now configures the full ribbon.
            presenter.OnConfigureRibbon = pres => ConfigureRibbon(pres, configureRibbon);
            return (ISubjectPresenter)presenter;
        }

        private void ConfigureRibbon(IPresenter presenter, RibbonMode mode)
        {
            // None builds no state and installs no Refreshed or page hooks.
            if (mode == RibbonMode.None) return;

            RibbonState state = new RibbonState();
            presenter.ConfigureRibbon(state);

            // Content replaces the full ribbon state and Query only the quick state; any other
            // mode applies nothing now but still gets the Refreshed hook.
            if (mode == RibbonMode.Content)
                Controller.SetState(state);
            else if (mode == RibbonMode.Query)
                Controller.SetQuickState(state);

            // On later refreshes only a complete refresh of a Content presenter resets the full
            // state; an incomplete Content refresh and every other mode go to SetQuickState.
            state.Refreshed = complete =>
            {
                if (complete && mode == RibbonMode.Content)
                    Controller.SetState(state);
                else
                    Controller.SetQuickState(state);
            };

            if (mode == RibbonMode.Content)
            {
                // Page switches inside the state are mirrored to the ribbon only for Content
                // presenters.
                state.ActivePageChanged = () => Controller.SetActivePage(state.ActiveCategory, state.ActivePage);
            }
        }

        private void DisposeSubjectPresenter(object sender, EventArgs e)
        {
            ISubjectPresenter presenter = sender as ISubjectPresenter;
            // Only subject presenters with a non-null subject can be in the cache, so anything
            // else is ignored.
            if (presenter == null) return;

            object subject = presenter.Subject;
            if (subject == null) return;

            Dictionary<Type, IPresenter> presenters;
            if (!_subjects.TryGetValue(subject, out presenters)) return;

            // Removes the entry keyed by the presenter's runtime type, and drops the subject once
            // no presenters remain so FindPresenters returns null for it.
            presenters.Remove(sender.GetType());

            if (presenters.Count == 0)
                _subjects.Remove(subject);
        }
    }
}
