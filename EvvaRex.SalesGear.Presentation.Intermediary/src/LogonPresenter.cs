/*
 * Runs the logon dialog for the LogonParameters passed to Execute. Execute loads intermediaries
 * for the subject's territories, preselects one and restores the saved user mode, then shows the
 * modal view. While the view is open, it calls TryLogonIntermediary to check the password and user
 * mode. On success, Execute copies the selection into the subject and saves the intermediary id
 * and user mode to settings, so the next run preselects them.
 */
namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Presentation.Party;
	using EvvaRex.SalesGear.Domain.Intermediary;
	using System;
	using System.Linq;

	public class LogonPresenter : BaseSubjectPresenter<ILogonView, LogonParameters>, IModalPresenter<LogonParameters>
	{
		private readonly IMessagingService _messaging;

		private readonly IIntermediaryService _service;

        /// <summary>
        /// Set at the start of Execute and read by NewIntermediary and TryLogonIntermediary, so
        /// those callbacks rely on Execute having run first.
        /// </summary>
        private LogonParameters _subject;

		IEntityCollection<Intermediary> _intermediaries;

		public LogonPresenter(ILogonView view, IIntermediaryService service, IMessagingService messaging)
			: base(view)
		{
			_service = service;
			_messaging = messaging;

			view.TryLogonIntermediary = TryLogonIntermediary;
			view.ChangePassword = ChangePassword;
			view.NewIntermediary = NewIntermediary;
			view.IntermediaryChanged = IntermediaryChanged;
		}

		private void NewIntermediary()
		{
			var intermediary = _service.NewIntermediary();

			if (ApplicationController.RunModal<IntermediaryPresenter, Intermediary>(intermediary))
			{
				// Reload only when the editor dialog returns true, so a newly saved intermediary
				// shows up in the list.
				_intermediaries = _service.GetAll(true, _subject.Territories);
				View.Intermediaries = _intermediaries;
			}
	    }

		private void IntermediaryChanged()
		{
			var intermediary = View.SelectedIntermediary;            

            // Rebuild the user-mode choices every time the selection changes.
            View.UserModes = UserModes.Items;
		}

		public bool Execute(ref LogonParameters subject)
		{
		    _subject = subject;
			_intermediaries = _service.GetAll(true, subject.Territories);
			View.Intermediaries = _intermediaries;
			View.AllowUserMode = subject.AllowUserMode;

			// Preselection order: the subject's own intermediary, else the saved last id, else the
			// first in the list. With an empty list, nothing is selected.
			if (subject.Intermediary == null)
			{
				if (Properties.Settings.Default.LastIntermediary != Guid.Empty)
					View.SelectedIntermediary = _intermediaries.FirstOrDefault(imed => imed.Id == Properties.Settings.Default.LastIntermediary);

				// Reached when no id was saved or the saved id is no longer in the list.
				if (View.SelectedIntermediary == null
					&& _intermediaries.Count > 0)
					View.SelectedIntermediary = _intermediaries[0];
			}
			else
				View.SelectedIntermediary = subject.Intermediary;

			// Matches the stored int against each mode's Id. If nothing matches, UserMode stays
			// null and logon is refused with UserModeNull.
			View.UserMode = UserModes.Items.FirstOrDefault(um => um.Id == Properties.Settings.Default.UserMode);

			var ok = View.Execute();

			if (ok) 
			{
                // The selection is written back through the ref parameter so the caller sees it.
                subject.Intermediary = View.SelectedIntermediary;
            
                Properties.Settings.Default.LastIntermediary = subject.Intermediary.Id;
                Properties.Settings.Default.UserMode = View.UserMode.Id;
                Properties.Settings.Default.Save();
			}

			return ok;
		}

		private void ChangePassword()
		{
            var intermediary = View.SelectedIntermediary;
            ApplicationController.RunModal<ChangePasswordPresenter, Intermediary>(ref intermediary, true);
        }

		private bool TryLogonIntermediary()
		{
			if (View.SelectedIntermediary == null)
				return false;

			if (!View.SelectedIntermediary.PasswordMatches(View.Password))
			{
				_messaging.Show(Properties.Resources.PasswordIncorrect, Properties.Resources.PasswordIncorrectExtra);

				return false;
			}

			if(View.UserMode == null)
			{
				_messaging.Show(Properties.Resources.UserModeNull);
				return false;
			}

            _subject.UserMode = View.UserMode;

			// An invalid intermediary opens the intermediary editor first, and logon succeeds only
			// if that dialog returns true.
			return View.SelectedIntermediary.IsValid()
				|| ApplicationController.RunModal<IntermediaryPresenter, Intermediary>(View.SelectedIntermediary);
		}
	}
}
