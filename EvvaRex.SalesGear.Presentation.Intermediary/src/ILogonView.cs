/*
 * Modal logon view. The presenter fills the intermediary list and user modes and wires callbacks.
 * It then reads back the password, the selected intermediary and the chosen user mode.
 */
namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Domain.Intermediary;
	using System;
	using System.Collections.Generic;

	public interface ILogonView : IModalView
	{
		IEntityCollection<Intermediary> Intermediaries { set; }

		Func<bool> TryLogonIntermediary { set; }

		Action ChangePassword { set; }

		string Password { get; }

		/// <summary>
		/// Both directions: the presenter preselects an entry, then reads the user's final choice.
		/// </summary>
		Intermediary SelectedIntermediary { get; set; }

		UserMode UserMode { get; set; }

		Action NewIntermediary { set; }

		Action IntermediaryChanged { set; }

		IEnumerable<UserMode> UserModes{ set; }

		bool AllowUserMode { set; }
	}
}
