/*
 * Phone number storage and validation for a contact. Setters keep digits only and ignore empty
 * input. A rule passes the number, dialing code and type to the injected IContactValidation, which
 * can rewrite the number before it is written back. Both fields are always Required.
 */
using System;
using System.Text.RegularExpressions;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Domain.Party
{
    public partial class ContactNumber
    {
        #region Type

        public virtual ContactNumberType Type
        {
            get { return _type; }
            set { base.SetValue(ref _type, value); }
        }
        #endregion

        #region Number

        private string _number;

        public virtual string Number
        {
            get { return _number; }
            set
            {
                // Null or empty input is ignored, so the stored number cannot be cleared through
                // this setter; otherwise everything but digits is removed, e.g. " 082-555 1234 "
                // becomes "0825551234".
                if (!string.IsNullOrEmpty(value))
                {
                    string number = Regex.Replace(value.Trim(), "[^0-9]", string.Empty);
                    SetValue(ref _number, number);
                }
            }
        }
        #endregion

        #region DialingCode

        private string _dialingCode;

        public virtual string DialingCode
        {
            get { return _dialingCode; }
            set
            {
                // As with Number, empty input leaves the current code in place; a non-empty code
                // is stored as given.
                if (!string.IsNullOrEmpty(value))
                    base.SetValue(ref _dialingCode, value);
            }
        }
        #endregion

        #region Rule
        private IContactValidation _contactValidation;

        [Extra("DialingCode","Type")]
        [Rule("Number")]
        public virtual void RuleValidNumber(ContactNumber sender, Core.Rule e)
        {

            string msg;
            string number = Number;
            string dialingCode = DialingCode;

            // With either part missing the rule returns without touching e.Status.
            if (string.IsNullOrEmpty(number))
                return;

            if (string.IsNullOrEmpty(dialingCode))
                return;

            // Needs _contactValidation from Initialise. Validate may change number and dialingCode
            // through ref, and the rewritten number is what gets written back at the end.
            if (!_contactValidation.Validate(Type, ref number, ref dialingCode, out msg, _waitingService))
            {
                // A number shorter than two characters is taken whole.
                string firstTwo = number.Length < 2 ? number : number.Substring(0, 2).ToString();

                // A 10-digit stored number in a cellular field is accepted despite the non-cell
                // message when the number returned by Validate starts 06, 07 or 08, e.g.
                // 0821234567.
                if (Type == ContactNumberTypes.Cellular && msg.Contains("Non Cell Number In Cell Field") && Number.Length == 10)
                {
                    if (firstTwo.Contains("06") || firstTwo.Contains("07") || firstTwo.Contains("08"))
                    {
                        e.Status = Status.None;
                        e.Message = string.Empty;
                    }
                    else
                    {
                        e.Status = Status.Error;
                        e.Message = msg;
                    }
                }
                else
                {
                    e.Status = Status.Error;
                    e.Message = msg;
                }
            }

            else
                e.Status = Status.None;

            // Assigning through the setter strips non-digits again and skips an empty result.
            Number = number; // final 'formatted' number
        }
        #endregion


        #region State

        /// <summary>
        ///  required fields
        /// </summary>
        [State("DialingCode", "Number")]
        public virtual void RequiredFields(ContactNumber sender, PropertyState e)
        {
            e.State = State.Required;
        }
        #endregion

        #region Overwritten and virtual methods

        public override string ToString()
        {
            string owner = string.Empty;
            PartyCore parent = GetParent<PartyCore>();
            if (parent != null) owner = parent + " - ";

            return owner + "Contact Number";
        }
        #endregion
    }
}
