/*
 * A corporate-style party with registration, ownership, business-nature and trust-deed details.
 * Its rules and state handlers are linked to properties by attributes: rules set a Rule's Status
 * and Message, and state handlers set a PropertyState's State. The registration-code rule and the
 * trust-deed state read the Territory from the UI context, so their outcome depends on that
 * context and not only on the entity's values. The NatureOfBusinessCode getter derives its value
 * from NatureOfBusiness through the reference list and never reads its own field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Party
{
    public class Institution : PartyCore
    {
        #region Fields

        private String _legalName;
        private String _registrationCode;
        private DateTime? _registrationDate;
        private Boolean _locallyOwned = true;
        private InstitutionType _type = InstitutionTypes.Corporate;
        private String _natureOfBusiness;
        private String _natureOfBusinessCode;
        private String _natureOfBusinessOther;
        private String _holdingCompany;
        /// <summary>
        /// A static readonly decimal shared by every instance; 0.28M is a fraction, so it means 28
        /// percent.
        /// </summary>
        public static readonly Decimal CompanyTaxRate = 0.28M;
        private String _trustDeedNumber;

        #endregion Fields

        #region Constructors

        public Institution()
        { }

        #endregion Constructors

        #region Properties

        [CultureDisplayName("LegalName")]
        [Extra("FullName")]
        public virtual String LegalName
        {
            get { return _legalName; }
            set { SetValue(ref _legalName, value); }
        }

        [CultureDisplayName("InstitutionType")]
        public virtual InstitutionType InstitutionType
        {
            get { return _type; }
            set { SetValue(ref _type, value); }
        }

        [CultureDisplayName("RegistrationCode")]
        public virtual String RegistrationCode
        {
            get { return _registrationCode; }
            set { SetValue(ref _registrationCode, value); }
        }

        public virtual String NatureOfBusiness
        {
            get { return _natureOfBusiness; }
            set { SetValue(ref _natureOfBusiness, value); }
        }

        /// <summary>
        /// The getter ignores _natureOfBusinessCode. It returns the None code when NatureOfBusiness
        /// is null or empty; otherwise it returns the code of the one list item whose Description
        /// equals NatureOfBusiness exactly. Single throws when no item matches or more than one
        /// does.
        /// </summary>
        public virtual String NatureOfBusinessCode
        {
            get
            {
                if (String.IsNullOrEmpty(_natureOfBusiness))
                    return NatureOfBusinessList.None.Code;

                return
                    NatureOfBusinessList.Items.Where(nob => nob.Description == NatureOfBusiness).Single().Code;
            }
            set { SetValue(ref _natureOfBusinessCode, value); }
        }

        [CultureDisplayName("NatureOfBusinessOther")]
        public virtual String NatureOfBusinessOther
        {
            get { return _natureOfBusinessOther; }
            set { SetValue(ref _natureOfBusinessOther, value); }
        }

        public virtual DateTime? RegistrationDate
        {
            get { return _registrationDate; }
            set { SetValue(ref _registrationDate, value); }
        }

        public virtual String HoldingCompany
        {
            get { return _holdingCompany; }
            set { SetValue(ref _holdingCompany, value); }
        }

        public virtual Boolean LocallyOwned
        {
            get { return _locallyOwned; }
            set { SetValue(ref _locallyOwned, value); }
        }

        /// <summary>
        /// An institution without a LegalName shows "&lt;New&gt;". FullNameByFirstName below
        /// returns the same text.
        /// </summary>
        public override String FullName
        {
            get { return LegalName ?? "<New>"; }
        }

        public override String FullNameByFirstName
        {
            get { return FullName; }
        }

        public virtual String TrustDeedNumber
        {
            get { return _trustDeedNumber; }
            set { SetValue(ref _trustDeedNumber, value); }
        }

        #endregion Properties

        #region Rules

        /// <summary>
        /// Comparisons against a null DateTime? are false, so a null RegistrationDate falls through
        /// to Valid. Non-null dates must lie between 1800-01-01 and the current local time.
        /// </summary>
        [Rule("RegistrationDate")]
        public virtual void RuleValidRegistrationDate(Institution sender, Rule e)
        {
            if (RegistrationDate < new DateTime(1800, 1, 1))
            {
                e.Status = Status.Change;
                e.Message = Properties.Resources.RuleRegistrationDateBelowMin;
            }
            else if (RegistrationDate > DateTime.Now)
            {
                e.Status = Status.Change;
                e.Message = Properties.Resources.RuleRegistrationDateInFuture;
            }
            else
                e.Status = Status.Valid;
        }

        /// <summary>
        /// The length is measured after trimming, so "  1234567890  " passes (10 characters) and
        /// "12345678901" fails (11). Null or empty values are valid.
        /// </summary>
        [Rule("TrustDeedNumber")]
        public virtual void RuleTrustDeedNumberLength(Institution sender, Rule e)
        {
            e.Status = Status.Valid;
            
            if(!String.IsNullOrEmpty(TrustDeedNumber) && TrustDeedNumber.Trim().Length > 10)
            {
                e.Status = Status.Change;
                e.Message = Properties.Resources.RuleTrustDeedNumberLength;
            }
        }

        /// <summary>
        /// This rule always reports Valid. Its real job is to clear NatureOfBusinessOther whenever
        /// the selected nature does not contain "(please specify)". It pairs with
        /// NatureOfBusinessOtherState below.
        /// </summary>
        [Rule("NatureOfBusiness")]
        public virtual void RuleClearNatureOfBusinessOther(Institution sender, Rule e)
        {
            e.Status = Status.Valid;

            if(NatureOfBusiness == null || !NatureOfBusiness.Contains("(please specify)"))
            {
                NatureOfBusinessOther = String.Empty;
            }
        }

        /// <summary>
        /// For Namibia the rule returns before touching e, so Status and Message stay as they were.
        /// Otherwise an empty code is valid.
        /// </summary>
        [Rule("RegistrationCode")]
        public virtual void RuleValidRegistrationCode(Institution sender, Rule e)
        {
            Territory territory = UIContext.GetContext<Territory>();

            if (territory != null && territory == Territories.Namibia)
                return;

            long n;

            e.Status = Status.Valid;

            //The registration code is: Always 12 characters (only numbers)
            //First four digits must be a year since 1900.
            //The last two digits are prefix integer (i.e.  values:  06- 11 (CC) and 20 – 26(C).)

            if (!String.IsNullOrEmpty(RegistrationCode))
            {
                //1) 12 Characters
                if (RegistrationCode.Length < 12)
                {
                    e.Status = Status.Change;
                    e.Message = "Registration Code has to be 12 digits only.";
                    return;
                }

                if (RegistrationCode.Length > 12)
                {
                    e.Status = Status.Change;
                    e.Message = "Registration Code has to be 12 digits only.";
                    return;
                }

                // Codes of the wrong length return early, but the three checks below do not
                // return. Each failing check overwrites the Message, so the last failure wins.
                // Example: "189912345699" parses, then the year 1899 fails, then "99" fails the
                // suffix check, so the suffix message is the one reported.
                if (RegistrationCode.Length == 12)
                {
                    //2) All numbers

                    Boolean result = Int64.TryParse(RegistrationCode, out n);

                    if (!result)
                    {
                        e.Status = Status.Change;
                        e.Message = "Registration Code has to be 12 digits only.";
                    }

                    //3) First 4 digits – Year (1900 – Current year)

                    String year = RegistrationCode.Substring(0, 4);

                    int iYear;

                    // Convert.ToInt32 throws FormatException when the first four characters are
                    // not a number, for example "20A1". That is caught and reported with the
                    // digits message.
                    try
                    {
                        iYear = Convert.ToInt32(year);
                        int currentYear = DateTime.Now.Year;
                        if (iYear > currentYear || iYear < 1900)
                        {
                            e.Status = Status.Change;
                            e.Message = "Registration Code: first four digits must be a year between 1900 and " + currentYear + ".";
                        }
                    }
                    catch (FormatException)
                    {
                        e.Status = Status.Change;
                        e.Message = "Registration Code has to be 12 digits only.";
                    }

                    //4) Last two digits

                    String lastTwoDigits = RegistrationCode.Substring(RegistrationCode.Length - 2);

                    // Allowed suffixes are 06 to 11 and 20 to 26, matched as two-character
                    // strings.
                    List<String> lstLastTwoDigits = new List<string>(
                        new String[] { "06", "07", "08", "09", "10", "11", "20", "21", "22", "23", "24", "25", "26" });

                    if (!lstLastTwoDigits.Contains(lastTwoDigits))
                    {
                        e.Status = Status.Change;
                        e.Message = "Registration Code: last two digits are invalid.";
                    }

                }
            }
        }

        #endregion Rules

        #region State

        /// <summary>
        /// LegalName and InstitutionType share this handler and are always given
        /// NotEditableNullable.
        /// </summary>
        [State("LegalName", "InstitutionType")]
        public virtual void RequiredState(Institution sender, PropertyState e)
        {
            e.State = State.NotEditableNullable;
        }

        [State("TrustDeedNumber")]
        public virtual void TrustDeedNumberState(Institution sender, PropertyState e)
        {
            // When there is no territory, the handler returns without setting e.State, so the
            // state is whatever e already held.
            Territory territory = UIContext.GetContext<Territory>();

            //For old business if quote does not have territory set we accept null

            if (territory == null)
                return;

            if (territory == Territories.SouthAfrica)
                e.State = State.Editable;
            else
                e.State = State.Hidden;
        }

        [State("NatureOfBusinessOther")]
        public virtual void NatureOfBusinessOtherState(Institution sender, PropertyState e)
        {
            // Matches RuleClearNatureOfBusinessOther: the free-text field is open only while the
            // chosen nature asks for it, and that rule blanks it otherwise.
            if (NatureOfBusiness != null && NatureOfBusiness.Contains("(please specify)"))
            {

                e.State = State.NotEditableNullable;
            }
            else
            {

                e.State = State.NotEditable;
            }
        }

        #endregion State

        /// <summary>
        /// Only delegates to the base Defaults, which does nothing in PartyCore.
        /// </summary>
        public override void Defaults(Territory territory)
        {
            base.Defaults(territory);
        }
    }
}
