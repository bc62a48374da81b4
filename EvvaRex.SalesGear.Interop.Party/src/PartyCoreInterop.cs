/*
 * Wraps a domain party of type T for COM callers and implements the party view and all five of its
 * collection interfaces on the same object, so Relationships, Addresses, EmailAddresses,
 * ContactNumbers and BankingDetailsList all return this. Members read or change the wrapped party
 * through Class at call time. Items come back wrapped by DynamicInterfaceWrapper.GetWrapper, and
 * relationships come back as new RelationshipInterop objects. Add methods turn a type name into a
 * reference item before delegating to the party, and Delete methods remove by position.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using Domain.Party;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party.Info;

    using Core;

    /// <summary>
    /// TI is the interface that the subclasses return from This: IPerson for PersonInterop and
    /// IInstitution for InstitutionInterop.
    /// </summary>
    public class PartyCoreInterop<T, TI> : 
        Interop<T, TI>,
        IPartyCoreInterop,
        IRelationships,
        IAddresses,
        IEmailAddresses,
        IBankingDetailsList,
        IContactNumbers
        where T : PartyCore
        where TI : class
    {
        public PartyCoreInterop(T party)
            : base(party)
        {
        }

        public int IdHash
        {
            get { return Id.GetHashCode(); }
        }

        public Guid Id
        {
            get { return Class.Id; }
        }
        public string FullName
        {
            get { return Class.FullName; }
        }


        public string Language
        {
            get { return Class.Language.Name; }
        }

        /// <summary>
        /// The collection views are this same object seen through another interface, so they
        /// reflect the party's current lists.
        /// </summary>
        public IRelationships Relationships
        {
            get { return this; }
        }
        public IAddresses Addresses
        {
            get { return this; }
        }
        public IEmailAddresses EmailAddresses
        {
            get { return this; }
        }
        public IContactNumbers ContactNumbers
        {
            get { return this; }
        }
        public ITax Tax
        {
            // Tax has no collection interface here, so the party's Tax object is wrapped as ITax
            // on each read.
            get { return DynamicInterfaceWrapper.GetWrapper<ITax, Tax>(Class.Tax); }
        }
        public IBankingDetailsList BankingDetailsList
        {
            get { return this; }
        }
        int IRelationships.Count
        {
            get { return Class.Relationships.Count; }
        }
        IRelationshipInterop IRelationships.this[int index]
        {
            // A new RelationshipInterop is built on every access.
            get { return new RelationshipInterop(Class.Relationships[index]); }
        }

        public decimal BusinessValue
        {
            get { return this.Class.Valuation.BusinessValue; }
        }
        public string ValuationMethod
        {
            get { return this.Class.Valuation.ChosenValuation.ToString(); }
        }
        public string OwnValuationSource
        {
            get { return this.Class.Valuation.OwnValuationSource; }
        }
        public int ValuationYear
        {
            // A null valuation year reads as 0 instead of failing; OverheadValuationYear below
            // follows the same rule.
            get { return this.Class.Valuation.ValuationYear ?? 0; }
        }
        public int OverheadValuationYear
        {
            get { return this.Class.Overhead.ValuationYear ?? 0; }
        }
        public decimal OverheadTotal
        {
            get { return this.Class.Overhead.OverheadTotal; }
        }
        public string ExternalSystem
        {
            // A null external system is reported as an empty string.
            get { return this.Class.ExternalSystem ?? string.Empty; }
        }

        int IEmailAddresses.Count
        {
            get { return Class.EmailAddresses.Count; }
        }
        IEmailAddress IEmailAddresses.this[int index]
        {
            get { return DynamicInterfaceWrapper.GetWrapper<IEmailAddress, EmailAddress>(Class.EmailAddresses[index]); }
        }
        IEmailAddress IEmailAddresses.Add(string type, string address)
        {
            // The type name must be a key of EmailAddressTypes.Items. The resolved item, not the
            // raw string, is passed to AddEmailAddress.
            EmailAddressType ti = EmailAddressTypes.Items[type];
            EmailAddress emailAddress = Class.AddEmailAddress(ti, address);
            return DynamicInterfaceWrapper.GetWrapper<IEmailAddress, EmailAddress>(emailAddress);
        }

        bool IEmailAddresses.Delete(int index)
        {
            // The count is captured before removal so the result can show whether exactly one item
            // went.
            int count = Class.EmailAddresses.Count;

            Class.EmailAddresses.RemoveAt(index);

            // Returns true when the list is empty afterwards, and otherwise only if the count fell
            // by one. For example, with 3 items, deleting index 1 leaves 2, which equals 3 - 1, so
            // the result is true; with 1 item, deleting index 0 leaves 0, so the result is true.
            return Class.EmailAddresses.Count != 0 ? Class.EmailAddresses.Count == count - 1 : true;
        }

        int IBankingDetailsList.Count
        {
            get { return Class.BankingDetailsList.Count; }
        }
        IBankingDetails IBankingDetailsList.this[int index]
        {
            get { return DynamicInterfaceWrapper.GetWrapper<IBankingDetails, BankingDetails>(Class.BankingDetailsList[index]); }
        }
        IBankingDetails IBankingDetailsList.Add(string type, string institution, string branchName, string branchCode, string accountNumber, string accountHolder)
        {
            // The account type name is resolved through AccountTypes.Items, and the party then
            // builds and stores the new BankingDetails.
            AccountType accountType = AccountTypes.Items[type];
            BankingDetails bankingDetails = Class.AddBankingDetails(accountType, institution, branchName, branchCode, accountNumber, accountHolder);
            return DynamicInterfaceWrapper.GetWrapper<IBankingDetails, BankingDetails>(bankingDetails);
        }
        bool IBankingDetailsList.Delete(int index)
        {
            int count = Class.BankingDetailsList.Count;

            Class.BankingDetailsList.RemoveAt(index);

            // Same result rule as the e-mail Delete: an empty list afterwards counts as success,
            // and otherwise the count must have fallen by one.
            return Class.BankingDetailsList.Count != 0 ? Class.BankingDetailsList.Count == count - 1 : true;
        }

        int IContactNumbers.Count
        {
            get { return Class.ContactNumbers.Count; }
        }
        IContactNumber IContactNumbers.this[int index]
        {
            get { return DynamicInterfaceWrapper.GetWrapper<IContactNumber, ContactNumber>(Class.ContactNumbers[index]); }
        }
        IContactNumber IContactNumbers.Add(string type, string dialingCode, string number)
        {
            // The contact type name is resolved through ContactNumberTypes.Items before the party
            // creates the number.
            ContactNumberType ti = ContactNumberTypes.Items[type];
            ContactNumber contactNumber = Class.AddContactNumber(ti, dialingCode, number);
            return DynamicInterfaceWrapper.GetWrapper<IContactNumber, ContactNumber>(contactNumber);
        }
        bool IContactNumbers.Delete(int index)
        {
            int count = Class.ContactNumbers.Count;

            Class.ContactNumbers.RemoveAt(index);

            return Class.ContactNumbers.Count != 0 ? Class.ContactNumbers.Count == count - 1 : true;
        }

        int IAddresses.Count
        {
            get { return Class.Addresses.Count; }
        }
        IAddress IAddresses.this[int index]
        {
            // Addresses have no Add here; PartyServiceInterop.AddAddress creates them after a
            // locality lookup.
            get { return DynamicInterfaceWrapper.GetWrapper<IAddress, Address>(Class.Addresses[index]); }
        }

        bool IAddresses.Delete(int index)
        {
            int count = Class.Addresses.Count;

            Class.Addresses.RemoveAt(index);

            return Class.Addresses.Count != 0 ? Class.Addresses.Count == count - 1 : true;
        }
    }
}
