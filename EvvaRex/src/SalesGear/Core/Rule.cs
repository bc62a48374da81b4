using System;
using EvvaRex.SalesGear.Core.EventBroker;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// EvvaRex implementation of <see cref="IMessage"/> to be used by <see cref="RuleAttribute"/>.
    /// </summary>
    public class Rule : EventArgs, IMessage
    {
        /// <summary>
        /// Implementation of the Execution of a Rule.
        /// Contains code that must be injected at invokation by reflection,
        /// since the code is and must be the same for every rule.
        /// Kind of a poor-mans Interceptorpattern.
        /// </summary>
        public Action<object, string, PropertyStateInfo, IMessagingService> Execute;

        string _groupTitle;

        /// <summary>
        /// <see cref="IMessage.Status"/>.
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// <see cref="IMessage.Message"/>.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// <see cref="IMessage.PropertyName"/>..
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// <see cref="IMessage.RuleDelegateName"/>..
        /// </summary>
        public string RuleDelegateName { get; private set; }

        /// <summary>
        /// <see cref="IMessage.Busy"/>..
        /// </summary>
        public bool Busy { get; set; }

        /// <summary>
        /// <see cref="IMessage.ExecutionCount"/>..
        /// </summary>
        public int ExecutionCount { get; private set; }

        /// <summary>
        /// Execute is built once per rule and closes over this instance, so every run updates the
        /// same Rule object that is removed from and passed to the messaging service.
        /// </summary>
        internal void Configure<T>(Action<T, Rule> validationDelegate)
        {
            RuleDelegateName = validationDelegate.Method.Name;
            Execute = (entity, propertyName, propertyStatus, service) =>
            {
                if (service != null)
                {
                    service.RemoveMessage(this); // In case validation rule was called explicitly, show only latest message.
                }

                // PropertyName and Title are set before the delegate runs so it can read or
                // override them. The entity must be a T or the cast throws InvalidCastException; a
                // null entity throws at ToString.
                PropertyName = propertyName;
                Title = entity.ToString();

                validationDelegate((T)entity, this);
                // Status is not reset between runs, so a delegate that leaves it unset reports the
                // previous result. ExecutionCount counts only non-Success runs.
                if (Status != Status.Success)
                {
                    ExecutionCount++;
                }

                if (service != null)
                {
                    // Origin is assigned only when a service is present; without one it keeps its
                    // previous value.
                    Origin = entity;
                    service.ProcessMessage(this); // Will also remove from message grid if status becomes Success.

                    // Override fixed or information to success or else text will remain
                    if ((Status == Status.Fixed) || (Status == Status.Information))
                    {
                        Status = Status.Success;
                    }
                }
            };
        }

        /// <summary>
        /// <see cref="IMessage.Origin"/>.
        /// </summary>
        public object Origin { get; internal set; }

        string IMessage.OriginPropertyName
        {
            get
            {
                return PropertyName;
            }
        }

        /// <summary>
        /// Title of the group this message is going to belong to.
        /// </summary>
        public string GroupTitle
        {
            get
            {
                if (_groupTitle == null)
                {
                    // Origin must be an EntityCore here. A null parent leaves the title null, so
                    // it is looked up again on the next read; a non-null title is cached.
                    EntityCore parent = ((EntityCore)Origin).Parent;
                    if (parent != null)
                        _groupTitle = parent.ToString();
                }

                return _groupTitle;
            }

            set
            {
                _groupTitle = value;
            }
        }

        /// <summary>
        /// <see cref="IMessage.Description"/>.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        string IMessage.Description
        {
            get
            {
                return Message;
            }
        }

        string IMessage.LongDescription
        {
            get
            {
                return String.Empty;
            }
        }

        MessageType IMessage.MessageType
        {
            get
            {
                // Fixed is reported as Information; Success and any other status map to None.
                switch (Status)
                {
                    case Status.Error:
                        return MessageType.Error;
                    case Status.Fixed:
                    case Status.Information:
                        return MessageType.Information;
                    case Status.Logged:
                        return MessageType.Logged;
                    default:
                        return MessageType.None;
                }
            }
        }
    }
}
