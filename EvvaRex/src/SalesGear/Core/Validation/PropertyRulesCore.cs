/*
 * Shared base for property rules: it runs the subscribed rule handlers for one property of the
 * owning entity and tracks whether that property is required. StateRules handlers fill a
 * PropertyState, which GetState refreshes on each call and keeps in a single reused field. The
 * object is also its own IMessage, so the messaging service can show a required-but-empty message
 * built from that state. IsValid, Errors and GetInfo all read this state, and subclasses add their
 * own rules to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.EventBroker;

namespace EvvaRex.SalesGear.Core.Validation
{
    internal abstract class PropertyRulesCore : IMessage
    {
        private readonly PropertyDetails _property;
        private readonly Rules _parent;
        /// <summary>
        /// Reused on every GetState call, so the IMessage properties always show the result of the
        /// latest evaluation.
        /// </summary>
        private readonly PropertyState _propertyState = new PropertyState();

        protected PropertyRulesCore(PropertyDetails property, Rules parent)
        {
            _property = property;
            _parent = parent;
        }


        public event Action<object, string, PropertyStateInfo, IMessagingService> RulesEvent;

        protected string PropertyName
        {
            get { return _property.Name; }
        }

        protected PropertyDetails Property
        {
            get { return _property; }
        }

        protected Rules Parent
        {
            get { return _parent; }
        }

        public virtual void MessagingServiceChanging()
        {
            if (Parent.MessagingService != null)
                Parent.MessagingService.RemoveMessage(this);
        }

        public virtual void MessagingServiceChanged()
        {
            if (Parent.MessagingService != null)
                Parent.MessagingService.ProcessMessage(this);
        }

        public void ExecuteRules(PropertyStateInfo stateInfo)
        {
            ExecuteRules(Parent.Entity, stateInfo);
        }

        public virtual void ExecuteRules(object entity, PropertyStateInfo stateInfo)
        {
            // Handlers get the entity, the property name, the caller's info and the service
            // current at the moment of the call.
            IMessagingService messagingService = Parent.MessagingService;
            if (RulesEvent != null)
                RulesEvent(entity, PropertyName, stateInfo, messagingService);
        }

        private PropertyState GetState(bool updateMessage)
        {
            // Reset to Applicable first, so with no StateRules handlers the property never counts
            // as required.
            _propertyState.State = State.Applicable;

            if (StateRules != null && _property != null)
            {
                _propertyState.Title = Parent.Entity.ToString();
                if (Parent.Entity.Parent != null)
                    _propertyState.GroupTitle = Parent.Entity.Parent.ToString();
                _propertyState.PropertyName = PropertyName;
                // Cleared so that a handler which sets no description falls back to the standard
                // required-field text.
                _propertyState.Description = null;
                _propertyState.DisplayName = _property.DisplayName;
                StateRules(Parent.Entity, _propertyState);
            }

            if (Parent.MessagingService != null)
            {
                if (updateMessage)
                    Parent.MessagingService.ProcessMessage(this);
            }

            return _propertyState;
        }

        public event Action<object, PropertyState> StateRules;

        public virtual void GetInfo(PropertyStateInfo info)
        {
            if (StateRules == null)
                return;

            PropertyState state = GetState(true);
            if (state.State != State.Applicable)
            {
                info.State |= _propertyState.State;
                // Required gets the required-field resource text; any other state that isn't
                // Applicable gets a single period.
                info.Message = _propertyState.State == State.Required ? Properties.Resources.FieldIsRequired : ".";
            }
        }

        private bool ValidValue()
        {
            object value = _property.GetValue(Parent.Entity);
            // Example: an empty string, an empty collection or null counts as missing, while a
            // boxed 0 or false counts as present.
            if (value is string)
                return string.IsNullOrEmpty((string)value) == false;
            if (value is ICollection)
                return ((ICollection)value).Count > 0;
            if (value is EntityCore)
                return ((EntityCore)value).ValidValue;

            return !(value == null);
        }

        public virtual bool IsValid(bool includeLogged)
        {
            // Passes false so that checking validity does not resend this message to the service;
            // includeLogged plays no part here.
            return (GetState(false).State != State.Required || ValidValue());
        }

        /// <summary>
        /// The messages of what makes IsValid(true) false, as the messaging service lists them.
        /// </summary>
        public virtual IEnumerable<IMessage> Errors()
        {
            return ((IMessage)this).MessageType == MessageType.Error ? new IMessage[] { this } : new IMessage[0];
        }


        #region IMessage Members

        object IMessage.Origin
        {
            get { return Parent.Entity; }
        }

        string IMessage.OriginPropertyName
        {
            get { return _property.Name; }
        }

        string IMessage.Title
        {
            get { return _propertyState.Title; }
        }

        string IMessage.GroupTitle
        {
            get { return _propertyState.GroupTitle; }
        }

        string IMessage.Description
        {
            get
            {
                return _propertyState.Description ?? string.Format(Properties.Resources.RequiredFieldIsNull, _propertyState.DisplayName);
            }
        }

        string IMessage.LongDescription
        {
            get { return ((IMessage)this).Description; }
        }

        MessageType IMessage.MessageType
        {
            get
            {
                // Error only when the property is required and its value is missing; reading this
                // re-runs the state rules without sending the message again.
                if (GetState(false).State == State.Required &&
                    ValidValue() == false)
                    return MessageType.Error;
                return MessageType.None;
            }
        }

        #endregion


    }
}
