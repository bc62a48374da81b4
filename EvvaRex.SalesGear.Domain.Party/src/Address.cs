/*
 * Models an address as a persistent entity: a subtype, three free-text lines, English and
 * Afrikaans suburb and city names, box and street codes and a street-delivery flag. Settable
 * properties go through SetValue. Read-only properties derive display forms by stripping the
 * subtype's line prefixes in either language and adding one back. PostalCode picks between the two
 * codes according to the subtype. Attribute-bound State and Rule methods mark which lines are
 * required and validate the whole address. Validation uses services resolved in Initialise, so
 * injection has to run before RuleValidAddress is evaluated.
 */
using System;
using System.Text.RegularExpressions;
using NHibernate.Mapping;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party.Info;
using Unity;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// Address
    /// </summary>
    public class Address : Entity<Guid>
    {
        #region Dependency Injection

        /// <summary>
        /// Unity calls this injection method while building up the entity; it resolves the waiting
        /// service and the contact validator that RuleValidAddress hands to the validation call.
        /// </summary>
        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);

            _waitingService = iocContainer.Resolve<IWaitingService>();
            _contactValidation = iocContainer.Resolve<IContactValidation>();
        }

        #endregion

        #region Fields

        private string _suburb_En = string.Empty;
        private string _suburb_Af = string.Empty;
        private string _city_En = string.Empty;
        private string _city_Af = string.Empty;

        private AddressSubType _subType;
        private string _line1, _line2, _line3, _boxCode, _streetCode;
        private bool _streetDelivery;

        private IWaitingService _waitingService;
        private IContactValidation _contactValidation;

        #endregion

        #region Properties

        public virtual AddressType Type
        {
            // Type has no field of its own; it comes from the subtype and is null while no subtype
            // is set.
            get { return (_subType != null) ? _subType.Type : null; }

            set
            {
                // A null value is ignored, and a value whose SubTypeAsType already equals the
                // current subtype changes nothing; in every other case SubType is replaced.
                if (_subType == null && value != null)
                {
                    SubType = value.SubTypeAsType;
                }
                else if (_subType != null && value != null && value.SubTypeAsType != _subType)
                {
                    SubType = value.SubTypeAsType;
                }
            }
        }

        [Extra("Type")]
        public virtual AddressSubType SubType
        {
            get { return _subType; }
            set { SetValue(ref _subType, value); }
        }

        [Extra("Line1Prefixed")]
        public virtual string Line1
        {
            get { return _line1; }
            set { SetValue(ref _line1, value); }
        }

        public virtual string Line1UnPrefixed
        {
            get
            {
                if (Line1 == null) return string.Empty;

                // Strips the neutral-culture prefix and then the af-ZA prefix, so text stored with
                // either language's prefix comes out bare; SubType has to be set before this is
                // read, because it is dereferenced here.
                string value = RemovePrefix(_line1, SubType.get_Prefix1(""));
                return RemovePrefix(value, SubType.get_Prefix1("af-ZA")).Trim();
            }
        }

        [Extra("Line2Prefixed")]
        public virtual string Line2
        {
            get { return _line2; }
            set { SetValue(ref _line2, value); }
        }

        public virtual string Line2nPrefixed
        {
            get
            {
                if (Line2 == null) return string.Empty;

                // Does the same stripping as Line1UnPrefixed, but with the second-line prefixes.
                string value = RemovePrefix(_line2, SubType.get_Prefix2(""));
                return RemovePrefix(value, SubType.get_Prefix2("af-ZA")).Trim();
            }
        }

        public virtual string Line3
        {
            get { return _line3; }
            set { SetValue(ref _line3, value); }
        }

        /// <summary>
        /// Removes the first occurrence of prefix anywhere in data, not only at its start, and
        /// returns data unchanged when prefix is null, empty or absent; for data "AB 5" and prefix
        /// "AB" the result is " 5", which callers then trim.
        /// </summary>
        private string RemovePrefix(string data, string prefix)
        {
            if (string.IsNullOrEmpty(prefix)) return data;

            var index = data.IndexOf(prefix);
            return (index != -1) ? data.Remove(index, prefix.Length) : data;
        }

        public virtual string Line1Prefixed
        {
            get
            {
                if (Line1 == null) return string.Empty;

                // Collapses each run of two or more spaces into one and writes the result back
                // through the Line1 setter, so reading this property can change the stored line.
                Line1 = Regex.Replace(Line1, "[ ]{2,}", " ");

                if (SubType == null) return Line1.Trim();

                if (!String.IsNullOrEmpty(Line2) || String.IsNullOrEmpty(SubType.Prefix2))
                {
                    var value = RemovePrefix(Line1, SubType.get_Prefix1(""));
                    value = RemovePrefix(value, SubType.get_Prefix1("af-ZA"));

                    // Any existing prefix in either language is stripped first so it is not
                    // doubled; text that is empty after stripping stays empty instead of becoming
                    // a bare prefix.
                    value = (string.IsNullOrEmpty(value)) ? value : SubType.Prefix1 + " " + value;

                    return value.Trim();
                }

                var value1 = RemovePrefix(Line1, SubType.get_Prefix2(""));
                value1 = RemovePrefix(value1, SubType.get_Prefix2("af-ZA"));

                value1 = (string.IsNullOrEmpty(value1)) ? value1 : SubType.Prefix2 + " " + value1;

                return value1.Trim();
            }
        }

        public virtual string Line2Prefixed
        {
            get
            {
                if (Line2 == null) return string.Empty;

                if (SubType == null) return Line2.Trim();

                // Follows the same steps as the second branch of Line1Prefixed, applied to the
                // second line.
                var value = RemovePrefix(Line2, SubType.get_Prefix2(""));
                value = RemovePrefix(value, SubType.get_Prefix2("af-ZA"));

                value = (string.IsNullOrEmpty(value)) ? value : SubType.Prefix2 + " " + value;

                return value.Trim();
            }
        }

        /// <summary>
        /// Combines the English and Afrikaans fields into one value, and the setter splits it back
        /// into them; JsonIgnore keeps this derived form out of JSON, where the two language fields
        /// carry the data.
        /// </summary>
        [JsonIgnore]
        public virtual CultureString SuburbString
        {
            get { return new CultureString(Suburb_En, Suburb_Af); }
            set
            {
                Suburb_En = value.English;
                Suburb_Af = value.Afrikaans;
            }
        }

        [JsonIgnore]
        public virtual CultureString CityString
        {
            get { return new CultureString(City_En, City_Af); }
            set
            {
                City_En = value.English;
                City_Af = value.Afrikaans;
            }
        }

        /// <summary>
        /// The text comes from CultureString.ToString over both suburb fields.
        /// </summary>
        [JsonIgnore]
        public virtual string Suburb
        {
            get
            {
                return SuburbString.ToString();
            }
        }

        [JsonIgnore]
        public virtual string City
        {
            get
            {
                return CityString.ToString();
            }
        }

        public virtual string Suburb_En
        {
            get { return _suburb_En; }
            set { SetValue(ref _suburb_En, value); }
        }

        public virtual string Suburb_Af
        {
            get { return _suburb_Af; }
            set { SetValue(ref _suburb_Af, value); }
        }

        public virtual string City_En
        {
            get { return _city_En; }
            set { SetValue(ref _city_En, value); }
        }

        public virtual string City_Af
        {
            get { return _city_Af; }
            set { SetValue(ref _city_Af, value); }
        }

        public virtual string BoxCode
        {
            get { return _boxCode; }
            set { SetValue(ref _boxCode, value); }
        }

        public virtual string StreetCode
        {
            get { return _streetCode; }
            set { SetValue(ref _streetCode, value); }
        }

        public virtual bool StreetDelivery
        {
            get { return _streetDelivery; }
            set { SetValue(ref _streetDelivery, value); }
        }

        /// <summary>
        /// Physical and postal subtypes prefer the street code and fall back to the box code, while
        /// other subtypes prefer the box code; with StreetCode null and BoxCode "0001" both paths
        /// give "0001", and with both codes null the result is empty.
        /// </summary>
        public virtual string PostalCode
        {
            get
            {
                if (SubType == AddressSubTypes.Physical || SubType == AddressSubTypes.Postal)
                {
                    return _streetCode ?? _boxCode ?? string.Empty;
                }

                return _boxCode ?? _streetCode ?? string.Empty;
            }
        }
        #endregion

        #region State

        [State("Line1")]
        // ReSharper disable UnusedParameter.Global
        // ReSharper disable InconsistentNaming
        public virtual void Line1State(Address sender, PropertyState e)
        // ReSharper restore InconsistentNaming
        // ReSharper restore UnusedParameter.Global
        {
            e.State = State.Required;
        }

        [State("Line2")]
        // ReSharper disable UnusedParameter.Global
        // ReSharper disable InconsistentNaming
        public virtual void Line2State(Address sender, PropertyState e)
        // ReSharper restore InconsistentNaming
        // ReSharper restore UnusedParameter.Global
        {
            if (PostalCode == "0000" && String.IsNullOrEmpty(City))
            {
                e.State = State.Required;
            }
        }

        #endregion

        #region Rules

        [Extra("Type", "SubType")]
        [Rule("Line1", "Line2", "Suburb_En", "Suburb", "City", "StreetCode", "BoxCode")]
        // ReSharper disable UnusedParameter.Global
        public virtual void RuleValidAddress(Address sender, Rule e)
        // ReSharper restore UnusedParameter.Global
        {
            // The rule re-runs for the listed properties, and its outcome rests entirely on
            // IContactValidation.Validate, which receives the waiting service and, on failure,
            // supplies the message reported with the error status.
            e.Status = Status.OK;
            string message;

            if (!_contactValidation.Validate(this, out message, _waitingService))
            {
                e.Status = Status.Error;
                e.Message = message;
            }
            else
            {
                e.Status = Status.OK;
            }
        }

        #endregion

        /// <summary>
        /// Reads as "&lt;party&gt; - Address" when a PartyCore parent exists, and as "Address"
        /// otherwise.
        /// </summary>
        public override string ToString()
        {
            var prefix = string.Empty;
            var party = this.GetParent<PartyCore>();

            if (party != null)
            {
                prefix = party + " - ";
            }

            return prefix + "Address";
        }
	}
}
