/*
 * Abstract base for parties, such as Institution, that holds their addresses, contact numbers,
 * e-mails, relationships, tax, banking details, valuation and overhead. The Add helpers resolve
 * each new child from IocContainer, so the container injects the child's dependencies (for example
 * EmailAddress.Initialise) before the fields are set. The collection rules check the whole
 * collection each time one member changes. Subclasses supply FullName, which ToString returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party.Info;
using Newtonsoft.Json.Converters;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Party.Properties;

namespace EvvaRex.SalesGear.Domain.Party
{
    public abstract class PartyCore : Entity<Guid>
    {
        #region Fields

        private IEntityCollection<Address> _addresses;
        private IEntityCollection<ContactNumber> _contactNumbers;
        private IEntityCollection<EmailAddress> _emailAddresses;
        private Language _language = Languages.ENG;
        private String _externalSystem;
        private IEntityCollection<Relationship> _relationships;
        private Tax _tax;
        private IEntityCollection<BankingDetails> _bankingDetailsList;
        private BusinessValuation _valuation;
        private BusinessOverhead _overhead;

        #endregion Fields

        #region Constructors

        protected PartyCore()
            : base()
        { }

        #endregion Constructors

        /// <summary>
        /// Filled by Unity through the Dependency attribute. Subclass handlers read the Territory
        /// from it without a null check, so it must be set before those handlers run.
        /// </summary>
        [Dependency]
        public virtual IUIContext UIContext { get; set; }

        /// <summary>
        /// Empty here; Institution's override calls it first.
        /// </summary>
        public virtual void Defaults(Territory territory)
        { }

        #region Properties

        public virtual IEntityCollection<Address> Addresses
        {
            get { return GetValue(ref _addresses); }
            set { SetValue(ref _addresses, value); }
        }

        /// <summary>
        /// Static and mutable, so one value is shared by every party in the process, not stored per
        /// instance.
        /// </summary>
        public static Boolean TaxDetailsTabShown = false;

        [CultureDisplayName("EmailAddresses")]
        public virtual IEntityCollection<EmailAddress> EmailAddresses
        {
            get { return GetValue(ref _emailAddresses); }
            set { SetValue(ref _emailAddresses, value); }
        }

        [CultureDisplayName("ContactNumbers")]
        public virtual IEntityCollection<ContactNumber> ContactNumbers
        {
            get { return GetValue(ref _contactNumbers); }
            set { SetValue(ref _contactNumbers, value); }
        }

        [JsonIgnore]
        public virtual List<Scenario> Scenarios { get; set; }

        public virtual IEntityCollection<Relationship> Relationships
        {
            get { return GetValue(ref _relationships); }
            set { SetValue(ref _relationships, value); }
        }

        public abstract String FullName { get; }
        public abstract String FullNameByFirstName { get; }

        public virtual Tax Tax
        {
            get { return GetValue(ref _tax); }
            set { SetValue(ref _tax, value); }
        }

        [CultureDisplayName("BankingDetailsList")]
        public virtual IEntityCollection<BankingDetails> BankingDetailsList
        {
            get { return GetValue(ref _bankingDetailsList); }
            set { SetValue(ref _bankingDetailsList, value); }
        }

        [CultureDisplayName("Language")]
        public virtual Language Language
        {
            get { return _language; }
            set { SetValue(ref _language, value); }
        }

        /// <summary>
        /// Turns ExternalSystem into a comparison key: null gives "", and any other value is
        /// trimmed and upper-cased with the current culture. " Sales Member " becomes "SALES
        /// MEMBER", which IsSalesMember matches.
        /// </summary>
        public virtual String ExternalSource
        {
            get
            {
                if (_externalSystem == null)
                    return String.Empty;
                return _externalSystem.Trim().ToUpper();
            }
        }

        public virtual Boolean IsSalesMember
        {
            get
            {
                return ExternalSource == "SALES MEMBER";
            }
        }

        public virtual String ExternalSystem
        {
            get { return _externalSystem; }
            set { SetValue(ref _externalSystem, value); }
        }

        public virtual String ExternalId { get; set; }

        /// <summary>
        /// Takes the first address of type Physical. It gives "" when there is no such address or
        /// when its suburb is null.
        /// </summary>
        public virtual String Suburb
        {
            get
            {
                var address = Addresses.FirstOrDefault(
                            addr => addr.Type == AddressTypes.Physical
                        );

                if (address == null)
                    return String.Empty;
                return address.Suburb ?? string.Empty;
            }
        }

        #endregion Properties

        public override String ToString()
        {
            return FullName;
        }

        /// <summary>
        /// No duplicate check is made here, unlike AddBankingDetails, so calling twice with the
        /// same values adds two entries.
        /// </summary>
        public virtual ContactNumber AddContactNumber(ContactNumberType type, String dialingCode, String number)
        {
            var contactNumber = IocContainer.Resolve<ContactNumber>();
            contactNumber.Type = type;
            contactNumber.DialingCode = dialingCode;
            contactNumber.Number = number;

            ContactNumbers.Add(contactNumber);

            return contactNumber;
        }

        public virtual EmailAddress AddEmailAddress(EmailAddressType type, String address)
        {
            var emailAddress = IocContainer.Resolve<EmailAddress>();
            emailAddress.Type = type;
            emailAddress.Address = address;

            EmailAddresses.Add(emailAddress);

            return emailAddress;
        }

        /// <summary>
        /// Unlike the contact and e-mail helpers, this adds the address to the collection before
        /// setting its fields, so every setter runs while the address already belongs to the party.
        /// </summary>
        public virtual Address AddAddress(AddressSubType type, String line1, String line2, String line3, CultureString suburb, CultureString city, String boxCode, String streetCode)
        {
            var address = IocContainer.Resolve<Address>();
            Addresses.Add(address);

            address.SubType = type;
            address.Line1 = line1;
            address.Line2 = line2;
            address.Line3 = line3;
            address.SuburbString = suburb;
            address.CityString = city;
            address.BoxCode = boxCode;
            address.StreetCode = streetCode;

            return address;
        }

        /// <summary>
        /// Reuses an existing entry only when all six fields match exactly; the string comparisons
        /// are ordinal and case-sensitive. Repeated calls with the same data return the same
        /// instance. If any field differs, for example "Acme" versus "ACME", a new entry is
        /// created.
        /// </summary>
        public virtual BankingDetails AddBankingDetails(AccountType type, String institution, String branchName, String branchCode, 
            String accountNumber, String accountHolder)
        {
            var link = 
                BankingDetailsList.FirstOrDefault(bankingDetails => 
                    bankingDetails.Type == type &&
                    bankingDetails.Institution == institution &&
                    bankingDetails.Branch == branchName &&
                    bankingDetails.BranchCode == branchCode && 
                    bankingDetails.AccountNumber == accountNumber &&
                    bankingDetails.AccountHolder == accountHolder);

            if (link == null)
            {
                link = IocContainer.Resolve<BankingDetails>();
                BankingDetailsList.Add(link);

                link.Type = type;
                link.Institution = institution;
                link.Branch = branchName;
                link.BranchCode = branchCode;
                link.AccountNumber = accountNumber;
                link.AccountHolder = accountHolder;
            }

            return link;
        }

        public virtual BusinessValuation Valuation
        {
            get { return GetValue(ref _valuation); }
            set { SetValue(ref _valuation, value); }
        }

        public virtual BusinessOverhead Overhead
        {
            get { return GetValue(ref _overhead); }
            set { SetValue(ref _overhead, value); }
        }

        #region State

        [State("Language")]
        public virtual void LanguageRequired(PartyCore sender, PropertyState e)
        {
            e.State = State.Required;
        }

        #endregion State

        #region Rules

        /// <summary>
        /// Runs for a relationship whose RelatedParty changed. Pointing at this party itself fails.
        /// Otherwise it counts the relationships that point at the same party, so with
        /// relationships to parties A, B and A, each A entry is flagged as a duplicate when it is
        /// checked.
        /// </summary>
        [CollectionRule("Relationships", "RelatedParty")]
        public virtual void RuleValidRelationships(Relationship sender, Rule e)
        {
            if (sender.RelatedParty == this)
            {
                e.Status = Status.Change;
                e.Message = Resources.RuleValidRelationshipSelf;
            }
            else if (Relationships.Count(match => match.RelatedParty == sender.RelatedParty) > 1)
            {
                e.Status = Status.Change;
                e.Message = Resources.RuleValidRelationshipDuplicate;
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        /// <summary>
        /// Only Type is compared, although changes to SubType also trigger the rule. More than two
        /// addresses always fails, whatever their types. One Physical and one Postal address pass,
        /// while two Physical addresses fail.
        /// </summary>
        [CollectionRule("Addresses", "Type", "SubType")]
        public virtual void RuleValidAddresses(Address sender, Rule e)
        {
            var dupeAddressType = Addresses.Count(ad => ad.Type == sender.Type) > 1;

            if (Addresses.Count > 2 ||  dupeAddressType)
            {
                e.Status = Status.Change;
                e.Message = Resources.RuleValidAddresses;
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        #endregion Rules
    }
}
