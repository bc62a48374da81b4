/*
 * Runs a modal wizard that edits one address of a party in place. Execute switches the UI culture
 * to the party's language and binds the address to the view. It then hands the view callbacks for
 * validation, for loading the postal reference list and for taking the chosen suburb and city.
 * Finally it runs the view and restores the culture. On success, PO box and private bag lines take
 * their prefixed forms, and a ticked copy option adds the opposite Physical or Postal address to
 * the party.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class AddressWizardPresenter : SubjectPresenter<IAddressWizardView, AddressParameters>,
                                          IModalPresenter<AddressParameters>
    {
        /// <summary>
        /// Set by Execute and read by every view callback.
        /// </summary>
        private PartyCore _party;
        private Address _address;
        private readonly IPartyService _service;
        private IList<AddressInfo> _addressInfos;

        public AddressWizardPresenter(
            IAddressWizardView view,
            IPartyService service) : base(view)
        {
            view.AddressSelected = AddressSelected;
            view.SelectedAddressInfo = SelectedAddressInfo;
            View.IsValid = AddressIsValid;

            _service = service;
        }

        private bool AddressIsValid()
        {
            return _address.IsValid();
        }

        /// <summary>
        /// Looks up the reference entry for the address's subtype, city, suburb and postal code,
        /// and returns its position in the loaded list, or -1 when the service finds none; IndexOf
        /// relies on AddressInfos having filled _addressInfos.
        /// </summary>
        private int SelectedAddressInfo()
        {
            var addressInfo = _service.FindAddressInfo(_address.SubType, _address.CityString, _address.SuburbString,
                                                       _address.PostalCode);
            return addressInfo != null ? _addressInfos.IndexOf(addressInfo) : -1;
        }

        /// <summary>
        /// Offers the opposite kind as a copy target: a party with one Physical address gets Postal
        /// offered. Other subtypes, and parties with two or more addresses, keep the cleared null.
        /// </summary>
        private void AllowCopy()
        {
            View.CreateCopy = null;
            // Explicit Physical and Postal addresses only
            if (_party.Addresses.Count >= 2) return;
            if (_address.SubType == AddressSubTypes.Physical)
            {
                View.CreateCopy = AddressSubTypes.Postal;
            }
            else if (_address.SubType == AddressSubTypes.Postal)
            {
                View.CreateCopy = AddressSubTypes.Physical;
            }
        }

        #region IModalPresenter<AddressParameters> Members

        public bool Execute(ref AddressParameters result)
        {
            // Captured first so the finally block restores it even if the view throws; a party in
            // neither language keeps the current culture.
            var prevCulture = CultureInfo.CurrentUICulture;
            try
            {
                if (result.Party.Language == Languages.AFR)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("af-ZA");
                }
                if (result.Party.Language == Languages.ENG)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-ZA");
                }
                Activate(result);
                _party = result.Party;
                _address = result.Address;
                if (_address.SubType != null) AllowCopy();
                // A ref parameter can't be captured by a lambda, so this local holds the reference
                // for the Where predicate.
                var adr = result;

                // An address that has a subtype may only switch to subtypes of the same Type; a
                // blank one may pick any.
                if (result.Address.SubType != null)
                    View.SubTypes = AddressSubTypes.Items.Where(st => st.Type == adr.Address.Type);
                else
                    View.SubTypes = AddressSubTypes.Items;

                // Passed as a delegate, not called, so labels, lines and the reference list are
                // set up when the view invokes it.
                View.AddressInfos = AddressInfos;
                // An address that already has a postal code opens on the wizard's last page.
                View.StartLastPage = !string.IsNullOrEmpty(_address.PostalCode);
                var result1 = View.Execute();


                if (result1 && _address.SubType != null)
                {
                    // Swap the postal values round for po box codes
                    if (_address.SubType == AddressSubTypes.POBox || _address.SubType == AddressSubTypes.PrivateBag)
                    {
                        _address.Line1 = _address.Line1Prefixed;
                        _address.Line2 = _address.Line2Prefixed;
                    }
                }
                // Create the copy for the other address type
                if (View.CopySelected)
                {
                    // Physical becomes Postal and every other subtype becomes Physical; the copy
                    // takes the lines after the prefix rewrite above.
                    _party.AddAddress(_address.SubType == AddressSubTypes.Physical
                                          ? AddressSubTypes.Postal
                                          : AddressSubTypes.Physical, _address.Line1, _address.Line2, _address.Line3,
                                      _address.SuburbString, _address.CityString, _address.BoxCode, _address.StreetCode);
                }
                return result1;
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = prevCulture;
            }
        }

        #endregion

        #region Private Methods
        private IList<AddressInfo> AddressInfos()
        {
            // initialigize address parts for display
            View.Line1Label = _address.SubType.Label1;
            View.Line2Label = _address.SubType.Label2;
            // For a private bag with no second line, the stored first line is shown in the view's
            // second field; AddressSelected moves it back when the view's first line is empty.
            if (_address.SubType == AddressSubTypes.PrivateBag && string.IsNullOrEmpty(_address.Line2))
            {
                // Fix the way the first past was initialized
                View.Line1 = null;
                View.Line2 = _address.Line1UnPrefixed;
            }
            else
            {
                View.Line1 = _address.Line1UnPrefixed;
                View.Line2 = _address.Line2nPrefixed;
            }
            // The busy indicator is disposed when the list is returned, and AllowCopy is
            // recomputed for the current subtype.
            using (var busy = WaitingService.Start(2))
            {
                busy.Step();
                _addressInfos = _service.GetAddressInfos(_address.SubType);
                AllowCopy();
                return _addressInfos;
            }
        }

        private void AddressSelected(CultureString suburb, CultureString city, string boxCode, string streetCode)
        {
            _address.SuburbString = suburb;
            _address.CityString = city;
            _address.BoxCode = boxCode;
            _address.StreetCode = streetCode;
            if (string.IsNullOrEmpty(View.Line1))
            {
                // Fix the way the first past was presented
                _address.Line1 = View.Line2;
                _address.Line2 = null;
            }
            else
            {
                _address.Line1 = View.Line1;
                _address.Line2 = View.Line2;
            }
        }
        #endregion
    }
}
