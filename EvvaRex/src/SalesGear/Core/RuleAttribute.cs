using System;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// An attribute used to decorate AppServices, which provides information about which properties are processed
    /// by the service. This attribute is used at runtime by the client/server-communication within
    /// <see cref="CommunicationDataSyncronizer"/> and on the client-side by
    /// <see cref="AtRuleProvider"/>.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method,
        AllowMultiple = false,
        Inherited = true
        )]
    public class RuleAttribute : PropertyListAttribute
    {
        /// <summary>
        /// Constructor using params string[].
        /// </summary>
        /// <param name="properties">Property name(s) to fetch.</param>
        public RuleAttribute(params string[] properties)
            : base(properties)
        {

        }
    }
}
