/*
 * Runs a modal password dialog for one intermediary. Execute stores the subject, shows the view,
 * and saves through the service only when the view reports success. While the dialog is open, the
 * view calls back into TryChangePassword or TryResetPassword. Each callback checks the input
 * against the stored intermediary, shows a message when the check fails, and returns whether the
 * step passed. Execute must run before either callback fires, because both read the stored
 * intermediary.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary.Properties;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	public class ChangePasswordPresenter : BaseSubjectPresenter<IChangePasswordView, Domain.Intermediary.Intermediary>, IModalPresenter<Domain.Intermediary.Intermediary>
	{
	    private Domain.Intermediary.Intermediary _intermediary;

        private readonly IMessagingService _messaging;

        private readonly IIntermediaryService _service;

        public ChangePasswordPresenter(IChangePasswordView view, IMessagingService messaging, IIntermediaryService service)
            : base(view)
        {
            _messaging = messaging;
            _service = service;

            view.TryChangePassword = TryChangePassword;
            view.TryResetPassword = TryResetPassword;
        }

        public bool Execute(ref Domain.Intermediary.Intermediary subject)
        {
            _intermediary = subject;
            bool result = View.Execute();

            if (result)
            {
                // Saving happens only on a true result. A password set by TryChangePassword in the
                // same dialog may already be on the object, but nothing is persisted here when the
                // view returns false.
                _service.SaveChanges(_intermediary);
            }

            return result;
        }

	    private bool TryResetPassword()
	    {
	        if (_intermediary.ResetPassword(View.ResetCode) == false)
	        {
                _messaging.Show(Resources.ResetCodeIncorrect);   
	            return false;
	        }

            return true;
        }

        private bool TryChangePassword()
        {
            if (_intermediary.PasswordMatches(View.ExistingPassword))
            {
                // Plain string equality is used, so case and whitespace must match exactly.
                if (View.NewPassword == View.ConfirmNewPassword)
                {
                    _intermediary.PlainTextPassword = View.NewPassword;
                    return true;
                }
                _messaging.Show(Resources.NewPasswordMismatch);
            }
            else
            {
                _messaging.Show(Resources.CurrentPasswordIncorrect);
            }

            return false;
        }
    }
}
