/*
 * Adds dirty tracking, save prompts and cancel to a subject presenter whose view subject may
 * differ from the entity the domain service stores. RealSubject gives the stored entity, which the
 * four-parameter subclass takes to be the subject itself. After Activate, each PropertyChanged
 * event from that entity marks the presenter dirty. Every change of the dirty flag enables or
 * disables the "Commands.Save" ribbon command once a RibbonState has been set. CanDeactivate asks
 * to save when dirty. CancelChanges reloads a stored entity or disposes the presenter of a new
 * one. Dispose unsubscribes from the entity.
 */
using System.ComponentModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public abstract partial class PersistableSubjectPresenter<TView, TService, TServiceSubject, TSubject, TId> : 
        SubjectPresenter<TView, TSubject>, IMessageProvider, IPersistablePresenter
        where TView : ISubjectView<TSubject>
        where TService : IService<TServiceSubject, TId>
        where TServiceSubject : Entity<TId>
        where TSubject : class
    {
        private readonly TService _domainService;
        private bool _isDirty;

        protected abstract TServiceSubject RealSubject { get; }

        protected PersistableSubjectPresenter(TView view, TService domainService) : base(view)
        {
            _domainService = domainService;
        }

        #region IMessageProvider Members

        public virtual void ActivateMessage(IMessage messages)
        {
        }

        public virtual bool ShowGroupTitle
        {
            get { return true; }
        }

        #endregion

        #region IPersistablePresenter Members

        /// <summary>
        /// A presenter with no subject counts as transient, which makes CancelChanges dispose it
        /// instead of reloading.
        /// </summary>
        protected virtual bool IsTransient()
        {
            if(Subject != null)
            {
                return RealSubject.IsTransient();
            }

            return true;
        }

        #endregion

        protected TService DomainService
        {
            get { return _domainService; }
        }

        public override void Activate(TSubject subject)
        {
            base.Activate(subject);

            // Subscribed after base.Activate has given the subject to the view, so changes made
            // while the view takes it do not mark it dirty.
            var notifyProperty = RealSubject as INotifyPropertyChanged;
            if (notifyProperty != null)
            {
                notifyProperty.PropertyChanged += DirtyStateHandler;
            }

            // A new, transient entity starts dirty, so Save is enabled before anything is edited;
            // a loaded one starts clean.
            Dirty = RealSubject.IsTransient();
        }

        protected virtual void CancelChanges(bool refresh)
        {
            // A stored entity is reloaded from the service to drop edits, and the view is
            // reassigned only when asked. A new entity has nothing to go back to, so the presenter
            // is disposed.
            if(!IsTransient())
            {
                DomainService.Refresh(RealSubject);

                if (refresh)
                {
                    CoreAssignSubject();
                }
            }
            else
            {
                Dispose();
            }

            // Set on the field, not through Dirty, so the ribbon is not refreshed here.
            _isDirty = false;
        }

        public virtual bool Cancel()
        {
            CancelChanges(refresh: true);
            return true;
        }

        public virtual bool AllowCancel
        {
            get { return true; }
        }

        public override bool CanDeactivate()
        {
            // Only subjects that are IEntityClass prompt; any other subject may always deactivate.
            var objectClass = RealSubject as IEntityClass;
            if (objectClass != null)
            {
                if (_isDirty)
                {
                    // Service is the messaging service that MessagePresenter installs in an
                    // IMessageProvider. Yes returns the result of Accept, Cancel keeps the editor
                    // open, and No drops the edits without reassigning the view, since it is
                    // closing.
                    var result = Service.Confirm("Save Changes to '{0}'?", Text);
                    switch (result)
                    {
                        case ConfirmResult.Cancel:
                            return false;

                        case ConfirmResult.Yes:
                            return Accept();

                        case ConfirmResult.No:
                            CancelChanges(refresh: false);
                            return true;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The base call stores the new RibbonState first, so the Save command is set on the state
        /// that was just given.
        /// </summary>
        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            RefreshSubjectDirtyState();
        }

        protected virtual void RefreshSubjectDirtyState()
        {
            // Before ConfigureRibbon has supplied a RibbonState there is no ribbon to update, and
            // the flag alone changes.
            if (State == null) return;

            var realSubject = RealSubject;

            if (_isDirty)
            {
                OnSubjectDirty();
            }
            else
            {
                OnSubjectNotDirty();
            }
            State.RefreshRibbon();
        }

        protected override void Dispose(bool disposing)
        {
            // Removing the handler keeps the entity, which may outlive this presenter, from
            // holding it through the event and marking it dirty after it is disposed.
            var notifyProperty = RealSubject as INotifyPropertyChanged;
            if (notifyProperty != null)
            {
                notifyProperty.PropertyChanged -= DirtyStateHandler;
            }
            base.Dispose(disposing);
        }

        protected void DirtyStateHandler(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Any property change counts, whatever the property or its new value.
            _isDirty = true;
            RefreshSubjectDirtyState();
        }

        protected bool Dirty
        {
            get { return _isDirty; }

            set
            {
                _isDirty = value;
                RefreshSubjectDirtyState();
            }
        }

        protected virtual void OnSubjectDirty()
        {
            // Save runs Accept, and its return value is ignored here.
            State.Enable("Commands.Save", () => Accept());
        }

        protected virtual void OnSubjectNotDirty()
        {
            State.Disable("Commands.Save");
        }
    }

    public class PersistableSubjectPresenter<TView, TService, TSubject, TId> : 
        PersistableSubjectPresenter<TView, TService, TSubject, TSubject, TId>
        where TView : ISubjectView<TSubject>
        where TService : IService<TSubject, TId>
        where TSubject : Entity<TId>
    {
        public PersistableSubjectPresenter(TView view, TService domainService) : base(view, domainService)
        {
        }

        /// <summary>
        /// The stored entity and the view subject are the same object.
        /// </summary>
        protected override TSubject RealSubject
        {
            get { return Subject; }
        }
    }
}
