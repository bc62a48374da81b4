/*
 * Manages one party's addresses, contact numbers and email addresses. The constructor wires the
 * view's actions to private handlers, and selection handlers keep one current item per list in the
 * _current fields. SelectionChanged retargets the shared ribbon commands Add, Remove and Copy at
 * whichever list is active. CoreAssignSubject makes rows created by the view come from the IoC
 * container and selects the first entry of each list. Addresses go through the modal
 * AddressWizardPresenter, while email addresses and contact numbers are added directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Core;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class ContactDetailsPresenter : SubjectPresenter<IContactDetailsView, PartyCore>
    {
        #region Private fields

        /// <summary>
        /// Current selection per list; Remove and Copy act on these, and null disables both.
        /// </summary>
        private Address _currentAddress;
        private ContactNumber _currentContactNumber;
        private EmailAddress _currentEmail;
        private readonly IMessagingService _service;

        #endregion

        public ContactDetailsPresenter(
            IContactDetailsView view,
            IMessagingService service) : base(view)
        {
            _service = service;

            view.DeleteAddress = DeleteAddress;
            view.EditAddress = EditAddress;
            view.EMailAddressSelected = EMailAddressSelected;
            view.ContactNumberSelected = ContactNumberSelected;
            view.AddressSelected = AddressSelected;
            view.SelectionChanged = SelectionChanged;

            view.DeleteEmailAddress = DeleteEmailAddress;
            // The view passes only the type, so the index the ribbon form expects is fixed at 0,
            // which the handlers ignore.
            view.NewEmailAddress = type => NewEmailAddress(0, type);
            view.CopyEmailAddress = CopyEmailAddress;

            view.DeleteContactNumber = DeleteContactNumber;
            view.NewContactNumber = type => NewContactNumber(0, type);
            view.CopyContactNumber = CopyContactNumber;

            view.NewAddress = type => NewAddress(0, type);

        }

        /// <summary>
        /// Called with true before the address wizard opens and false after; EditAddress invokes it
        /// without a check, so it must be set first.
        /// </summary>
        public Action<bool> DisableRefresh { get; set; }

        public override int ImageIndex
        {
            get { return 5; }
        }

        /// <summary>
        /// AddingNew handler that makes each row the view creates a container-resolved instance of
        /// T.
        /// </summary>
        private void AddNewItem<T>(object sender, AddingNewEventArgs e) where T : EntityCore
        {
            e.NewObject = IocContainer.Resolve<T>();
        }

        /// <summary>
        /// Runs the wizard on the address with this party, then re-applies the address commands.
        /// The finally block re-enables refresh even if the wizard throws. NewAddress uses the
        /// returned result to decide whether to keep a new address.
        /// </summary>
        private bool EditAddress(Address address)
        {
            View.PostCurrentEditor();
            DisableRefresh(true);
            try
            {
                var param = new AddressParameters(address, Subject);
                var result = ApplicationController.RunModal<AddressWizardPresenter, AddressParameters>(ref param, true);
                SelectionChanged(PartySelection.Addresses);
                return result;
            }
            finally
            {
                DisableRefresh(false);
            }
        }

        private void SelectionChanged(PartySelection selection)
        {
            // Returns early while there is no ribbon State.
            if (State == null) return;
            switch (selection)
            {
                case PartySelection.None:
                    State.Disable("Commands.Party.Add",
                                  "Commands.Party.Remove",
                                  "Commands.Party.Copy");
                    break;
                case PartySelection.Addresses:
                    // Add and Copy offer one choice per item type and call back with the chosen
                    // type.
                    State.Enable("Commands.Party.Add", AddressTypes.Items, NewAddress);
                    // The lambda reads _currentAddress when clicked, so Remove deletes whichever
                    // address is current then.
                    State.Enable("Commands.Party.Remove", () => DeleteAddress(_currentAddress));
                    State.Enable("Commands.Party.Copy", AddressTypes.Items, CopyAddress);
                    // With no current address, Remove and Copy are switched off again right after
                    // being enabled.
                    if (_currentAddress == null)
                        State.Disable("Commands.Party.Remove",
                                      "Commands.Party.Copy");
                    break;
                case PartySelection.ContactNumbers:
                    State.Enable("Commands.Party.Add", ContactNumberTypes.Items, NewContactNumber);
                    State.Enable("Commands.Party.Remove", () => DeleteContactNumber(_currentContactNumber));
                    State.Enable("Commands.Party.Copy", ContactNumberTypes.Items, CopyContactNumber);
                    if (_currentContactNumber == null)
                        State.Disable("Commands.Party.Remove",
                                      "Commands.Party.Copy");
                    break;
                case PartySelection.EMailAddresses:
                    State.Enable("Commands.Party.Add", EmailAddressTypes.Items, NewEmailAddress);
                    State.Enable("Commands.Party.Remove", () => DeleteEmailAddress(_currentEmail));
                    State.Enable("Commands.Party.Copy", EmailAddressTypes.Items, CopyEmailAddress);
                    if (_currentEmail == null)
                        State.Disable("Commands.Party.Remove",
                                      "Commands.Party.Copy");
                    break;
            }
            State.RefreshRibbon();
        }

        /// <summary>
        /// Removes the item only if the user confirms the message, returning true only then.
        /// </summary>
        private bool DeleteItem<T2>(string message, IEntityCollection<T2> list, T2 item)
        {
            if (_service.Ask(message))
            {
                list.Remove(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the selection, null included, through the ref field and enables or disables the
        /// commands to match; without State it returns before storing, so the field keeps its old
        /// value.
        /// </summary>
        private void ItemSelected<T2>(T2 item, ref T2 field, params string[] commands) where T2 : class
        {
            if (State == null) return;
            field = item;
            if (field != null) State.Enable(commands);
            else State.Disable(commands);
            State.RefreshRibbon();
        }

        private bool DeleteEmailAddress(EmailAddress email)
        {
            // Each change starts with PostCurrentEditor so the view's open editor is posted before
            // the list changes.
            View.PostCurrentEditor();
            return DeleteItem("Delete Email address?", Subject.EmailAddresses, email);
        }

        private bool DeleteContactNumber(ContactNumber number)
        {
            View.PostCurrentEditor();
            return DeleteItem("Delete Contact number?", Subject.ContactNumbers, number);
        }

        private bool DeleteAddress(Address address)
        {
            View.PostCurrentEditor();
            return DeleteItem("Delete Address?", Subject.Addresses, address);
        }

        private void EMailAddressSelected(EmailAddress email)
        {
            // A null selection clears the current item and disables the commands.
            ItemSelected(email, ref _currentEmail, "Commands.Party.Remove", "Commands.Party.Copy");
        }

        private void ContactNumberSelected(ContactNumber contactNumber)
        {
            ItemSelected(contactNumber, ref _currentContactNumber, "Commands.Party.Remove", "Commands.Party.Copy");
        }

        private void AddressSelected(Address address)
        {
            ItemSelected(address, ref _currentAddress, "Commands.Party.Remove", "Commands.Party.Copy");
        }

        protected override void CoreAssignSubject()
        {
            base.CoreAssignSubject();
            // Hooked on each subject assignment so rows added in the view pass through AddNewItem.
            Subject.Addresses.AddingNew += AddNewItem<Address>;
            Subject.ContactNumbers.AddingNew += AddNewItem<ContactNumber>;
            Subject.EmailAddresses.AddingNew += AddNewItem<EmailAddress>;
            // Each current item starts as the first entry of its list, or null when the list is
            // empty.
            _currentEmail = Subject.EmailAddresses.Count > 0 ? Subject.EmailAddresses[0] : null;
            _currentContactNumber = Subject.ContactNumbers.Count > 0 ? Subject.ContactNumbers[0] : null;
            _currentAddress = Subject.Addresses.Count > 0 ? Subject.Addresses[0] : null;
        }

        public override void Activate(PartyCore subject)
        {
            base.Activate(subject);
        }

        /// <summary>
        /// The index is unused; the email is added to the list before its type is set.
        /// </summary>
        private void NewEmailAddress(int index, EmailAddressType item)
        {
            View.PostCurrentEditor();
            var email = IocContainer.Resolve<EmailAddress>();
            Subject.EmailAddresses.Add(email);
            email.Type = item;
        }

        /// <summary>
        /// Copies only the address text under the new type, adding the copy before filling it.
        /// </summary>
        private void CopyEmailAddress(EmailAddress source, EmailAddressType type)
        {
            View.PostCurrentEditor();
            var email = IocContainer.Resolve<EmailAddress>();
            Subject.EmailAddresses.Add(email);
            email.Type = type;
            email.Address = source.Address;
        }

        /// <summary>
        /// Ribbon form of the copy; the ribbon keeps Copy disabled while _currentEmail is null.
        /// </summary>
        private void CopyEmailAddress(int index, EmailAddressType item)
        {
            View.PostCurrentEditor();
            CopyEmailAddress(_currentEmail, item);
        }

        private void NewContactNumber(int index, ContactNumberType item)
        {
            View.PostCurrentEditor();
            var number = IocContainer.Resolve<ContactNumber>();
            Subject.ContactNumbers.Add(number);
            number.Type = item;
        }

        private void CopyContactNumber(int index, ContactNumberType item)
        {
            View.PostCurrentEditor();
            CopyContactNumber(_currentContactNumber, item);
        }

        /// <summary>
        /// Carries over number and dialing code; the type comes from the chosen item.
        /// </summary>
        private void CopyContactNumber(ContactNumber source, ContactNumberType type)
        {
            View.PostCurrentEditor();
            var number = IocContainer.Resolve<ContactNumber>();
            Subject.ContactNumbers.Add(number);
            number.Type = type;
            number.Number = source.Number;
            number.DialingCode = source.DialingCode;
        }

        /// <summary>
        /// Physical maps to the Physical subtype and every other type to Postal; the address joins
        /// the party only when the wizard returns true, so a cancelled wizard leaves the list
        /// unchanged.
        /// </summary>
        private void NewAddress(int index, AddressType item)
        {
            View.PostCurrentEditor();
            var address = IocContainer.Resolve<Address>();
            address.SubType = item == AddressTypes.Physical ? AddressSubTypes.Physical : AddressSubTypes.Postal;
            if (EditAddress(address))
            {
                Subject.Addresses.Add(address);
            }
        }

        /// <summary>
        /// Adds the new address first, then copies lines, suburb, city and codes from
        /// _currentAddress under the chosen type's subtype, without showing the wizard.
        /// </summary>
        private void CopyAddress(int index, AddressType item)
        {
            View.PostCurrentEditor();
            var address = IocContainer.Resolve<Address>();
            Subject.Addresses.Add(address);
            address.SubType = item == AddressTypes.Physical ? AddressSubTypes.Physical : AddressSubTypes.Postal;
            address.Line1 = _currentAddress.Line1;
            address.Line2 = _currentAddress.Line2;
            address.Line3 = _currentAddress.Line3;
            address.SuburbString = _currentAddress.SuburbString;
            address.CityString = _currentAddress.CityString;
            address.BoxCode = _currentAddress.BoxCode;
            address.StreetCode = _currentAddress.StreetCode;
        }

        /// <summary>
        /// SelectionChanged(None) disables all three commands. Re-applying the email and contact
        /// number selections then switches Remove and Copy back on when either list has a current
        /// item.
        /// </summary>
        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            SelectionChanged(PartySelection.None);
            EMailAddressSelected(_currentEmail);
            ContactNumberSelected(_currentContactNumber);
        }
    }
}
