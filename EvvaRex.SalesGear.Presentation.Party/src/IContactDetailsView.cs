/*
 * Contract for a view that edits a PartyCore's email addresses, contact numbers and addresses.
 * Every member is a write-only callback that the view invokes when the user acts.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System;

	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Party.Info;
	using EvvaRex.SalesGear.Presentation.Core;

	public interface IContactDetailsView : ISubjectView<PartyCore> {
		/// <summary>
		/// The delete and edit callbacks return a bool result to the view.
		/// </summary>
		Func<EmailAddress, bool> DeleteEmailAddress { set; }

		Func<ContactNumber, bool> DeleteContactNumber { set; }

		Func<Address, bool> DeleteAddress { set; }

		Func<Address, bool> EditAddress { set; }

		Action<EmailAddress> EMailAddressSelected { set; }

		Action<ContactNumber> ContactNumberSelected { set; }

		Action<Address> AddressSelected { set; }

		Action<PartySelection> SelectionChanged { set; }

		Action<EmailAddressType> NewEmailAddress { set; }

		/// <summary>
		/// Copy callbacks take the existing item plus the type the new item should have.
		/// </summary>
		Action<EmailAddress, EmailAddressType> CopyEmailAddress { set; }

		Action<ContactNumberType> NewContactNumber { set; }

		Action<ContactNumber, ContactNumberType> CopyContactNumber { set; }

		Action<AddressType> NewAddress { set; }
	}
}
