/*
 * Drives a list screen of entities loaded from a service and opens one entity at a time in an
 * editor tab. The constructor hands the view three callbacks: open a subject, report the
 * selection, and ask whether the open editor may close. Activate loads the subjects and lists
 * them. ActivateSubject closes the previous editor only if it agrees, then opens the new one
 * through ApplicationController and listens for its Disposed event to forget it. DeleteSubject
 * asks for confirmation and deletes the current selection one entity at a time. PresenterEventArgs
 * pairs a presenter with an index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Unity;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public class PresenterEventArgs : EventArgs
    {
        private readonly IPresenter _presenter;
        private readonly int _index;
            
        public PresenterEventArgs(IPresenter presenter, int index)
        {
            _presenter = presenter;
            _index = index;
        }

        public int Index
        {
            get { return _index; }
        }

        public IPresenter Presenter
        {
            get { return _presenter; }
        }
    }

    public class ListPresenter<TListView, TSubject, TService, TId> : Presenter<TListView>
        where TListView : IListView<TSubject>
        where TSubject : Entity<TId>
        where TService : IService<TSubject, TId>
    {
        private readonly TService _service;
        private IEnumerable<TSubject> _selected;
        private TSubject _activated;
        private IList<TSubject> _subjects;
        private ISubjectPresenter _subjectPresenter;

        /// <summary>
        /// Raised when the open editor is disposed, including when ActivateSubject disposes it, so
        /// the same subject can be opened again afterwards.
        /// </summary>
        private void PresenterDisposed(object sender, EventArgs e)
        {
            _activated = default(TSubject);
            _subjectPresenter = null;
        }

        [Dependency]
        public IMessagingService MessagingService { protected get; set; }

        protected TService Service
        {
            get { return _service; }
        }

        public IEnumerable<TSubject>  Selected { get { return _selected; } }

        /// <summary>
        /// Builds the confirmation text with one line per subject, using each subject's ToString.
        /// </summary>
        protected virtual string DeleteMessage(IEnumerable<TSubject> subjects)
        {
            var stringBuilder = new StringBuilder();
            foreach (var subject in subjects)
            {
                stringBuilder.AppendLine(subject.ToString());
            }
            return stringBuilder.ToString();
        }

        public ListPresenter(TListView view, TService service) : base(view)
        {
            _service = service;

            View.ActivateSubject = ActivateSubject;
            View.SelectSubjects = SelectSubjects;
            View.DeactivateSubject = DeactivateSubject;
        }

        private bool DeactivateSubject()
        {
            // True when no editor is open; otherwise the open editor decides, for example by
            // asking to save changes.
            return _subjectPresenter == null || _subjectPresenter.CanDeactivate();
        }

        protected virtual IList<TSubject> GetSubjects()
        {
            return Service.GetAll();
        }

        public override void Activate()
        {
            // The loaded list is kept so that DeleteSubject can remove entities from the same
            // instance the view was given.
            _subjects = GetSubjects();

            View.List(_subjects);

            base.Activate();
        }

        protected virtual void ActivateSubject(TSubject subject)
        {
            // Selecting the subject that is already open does nothing, so no new tab is created.
            if (subject == _activated) return;

            // Two progress steps: one before the old editor is closed and one after the new tab
            // has opened.
            using (var status = WaitingService.Start(2))
            {
                status.Step();
                if (_subjectPresenter != null)
                {
                    // If the open editor refuses to deactivate or to be disposed, the method stops
                    // and the old editor stays open.
                    if (!_subjectPresenter.CanDeactivate() || !_subjectPresenter.CanDispose())
                    {
                        return;
                    }

                    _subjectPresenter.Dispose();
                }

                // Marked only once the old editor has closed; its Disposed handler clears the mark.
                _activated = subject;
                _subjectPresenter = ApplicationController.RunInTab(subject, false, RibbonMode.Full);
                _subjectPresenter.Disposed += PresenterDisposed;

                status.Step();
            }
        }

        /// <summary>
        /// Only stores the selection; overrides can also update ribbon commands from it.
        /// </summary>
        protected virtual void SelectSubjects(IEnumerable<TSubject> subjects)
        {
            _selected = subjects;
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);

            // With the new RibbonState just set by the base call, the stored selection is passed
            // through SelectSubjects again so that overrides reapply their ribbon state to it.
            if(_selected != null)
            {
                SelectSubjects(_selected);
            }
        }

        public void NewItem(TSubject item)
        {
            ActivateSubject(item);
        }

        public void RefreshList()
        {
            // An inactive list is not reloaded; it fetches its subjects the next time it is
            // activated.
            if (IsActive)
            {
                Activate();
            }
        }



        /// <summary>
        /// Method to be used in Action of ConfigureRibbon. It will delete all Selected instances.
        /// </summary>
        protected virtual void DeleteSubject()
        {
            if (Selected == null)
                return;
            if (!MessagingService.Ask(null, "Are you sure you want to delete?", DeleteMessage(Selected), null, true))
                return;
            using (var status = WaitingService.Start(2))
            {
                // Copied first so that removing entities from _subjects cannot change the sequence
                // being enumerated if Selected is drawn from that list.
                var selectedList = Selected.ToList();
                foreach (var s in selectedList)
                {
                    // The Response is tested as a bool through its own conversion. On failure, its
                    // messages are shown and the loop continues with the next entity.
                    Response response = Service.Delete(s);
                    if (response)
                    {
                        status.Step();
                        _subjects.Remove(s);
                        status.Step();
                    }
                    else
                        MessagingService.Show("The operation failed.", response.Messages.ToString());
                }
            }
        }
    }
}
