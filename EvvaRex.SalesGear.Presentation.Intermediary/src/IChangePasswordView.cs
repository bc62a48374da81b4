/*
 * Modal view that exposes the typed passwords and reset code, and runs the presenter's change or
 * reset callbacks.
 */
namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	using EvvaRex.SalesGear.Presentation.Core;
	using System;

	public interface IChangePasswordView : IModalView, IView, IDisposable
	{
		string ExistingPassword { get; }

		string NewPassword { get; }

		string ConfirmNewPassword { get; }

		string ResetCode { get; }

		Func<bool> TryChangePassword { set; }

		Func<bool> TryResetPassword { set; }
	}
}
