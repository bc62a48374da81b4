/*
 * Holds one e-mail entry of a party (a type and an address) and validates it with a rule that uses
 * services resolved from the Unity container. Initialise must run before the rule fires, because
 * the rule calls the validation service that Initialise resolves. The rule sets a null Type to
 * Other before validating. The validator can hand back a changed address through a ref parameter,
 * and the rule writes that value back into Address.
 */
using System;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Domain.Party
{
    public class EmailAddress : Entity<Guid>
    {
        #region Fields

        private EmailAddressType _type = EmailAddressTypes.Other;
        private String _address;
        private IWaitingService _waitingService;
        private IContactValidation _contactValidation;

        #endregion Fields

        #region Constructors

        public EmailAddress()
        { }

        #endregion Constructors

        /// <summary>
        /// Unity calls this after construction. The base call runs first so the Entity setup is
        /// done before the two services are resolved; until then both fields are null and
        /// RuleValidAddress would fail on the validator call.
        /// </summary>
        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);

            _waitingService = iocContainer.Resolve<IWaitingService>();
            _contactValidation = iocContainer.Resolve<IContactValidation>();
        }

        #region Properties

        public virtual EmailAddressType Type
        {
            get { return _type; }
            set { SetValue(ref _type, value); }
        }

        public virtual String Address
        {
            get { return _address; }
            set { SetValue(ref _address, value); }
        }

        #endregion Properties

        #region Rules

        /// <summary>
        /// A null or empty address fails with the required message and returns early, so the
        /// validator is never called and Type is left unchanged.
        /// </summary>
        [Rule("Address")]
        [Extra("Type")]
        public virtual void RuleValidAddress(Object sender, Rule e)
        {
            string validationMessage;
            
            var value = Address;
            if (string.IsNullOrEmpty(value))
            {
                e.Status = Status.Change;
                e.Message = Properties.Resources.ErrAddressRequired;
                return;
            }
            
            // A missing type becomes Other through the Type setter, so the change goes through
            // SetValue like any other assignment.
            if (Type == null)
                Type = EmailAddressTypes.Other;

            // The address is passed by ref, so the validator may change it. The result is copied
            // back below whether the check passes or fails.
            if (!_contactValidation.Validate(Type, ref value, out validationMessage, _waitingService))
            {
                e.Status = Status.Change;
                e.Message = validationMessage;
            }
            else
                e.Status = Status.Valid;

            // Comparing first means the setter runs only when the validator actually changed the
            // text.
            if (Address != value)
                Address = value;
        }

        #endregion Rules

        /// <summary>
        /// With a PartyCore parent this gives "&lt;party text&gt; - E-mail Address"; without a
        /// parent it is just "E-mail Address".
        /// </summary>
        public override String ToString()
        {
            var prefix = String.Empty;
            var party = GetParent<PartyCore>();

            if (party != null)
                prefix = party + " - ";

            return prefix + "E-mail Address";
        }
    }
}
