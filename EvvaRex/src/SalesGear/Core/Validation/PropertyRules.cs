/*
 * Validation rules for a single property, kept as a list of Rule objects whose Error and Logged
 * statuses decide validity, state info and listed errors. The base required-field check from
 * PropertyRulesCore is applied alongside them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvvaRex.SalesGear.Core.EventBroker;

namespace EvvaRex.SalesGear.Core.Validation
{
    internal class PropertyRules : PropertyRulesCore
    {
        private readonly List<Rule> _rules = new List<Rule>();

        public PropertyRules(PropertyDetails property, Rules parent)
            : base(property, parent)
        {
        }

        public List<Rule> Rules
        {
            get { return _rules; }
        }

        public override void MessagingServiceChanged()
        {
            base.MessagingServiceChanged();
            IMessagingService service = Parent.MessagingService;
            if (service == null)
                return;
            foreach (Rule rule in Rules)
            {
                // Each rule gets the owning entity as its origin before the service processes it.
                rule.Origin = Parent.Entity;
                service.ProcessMessage(rule);
            }
        }

        public override void GetInfo(PropertyStateInfo info)
        {
            var sb = new StringBuilder();
            // Messages from rules in error take precedence; the base state info is used only when
            // no rule is in error.
            foreach (var rule in _rules.Where(rule => rule.Status == Status.Error))
                sb.AppendLine(rule.Message);
            if (sb.Length > 0)
            {
                info.Message = sb.ToString();
                info.State |= State.Error;
            }
            else
            {
                base.GetInfo(info);
            }
        }

        public override bool IsValid(bool includeLogged)
        {
            return Rules.Any(rule => rule.Status == Status.Error || (includeLogged && rule.Status == Status.Logged)) == false && base.IsValid(includeLogged);
        }

        public override IEnumerable<IMessage> Errors()
        {
            // Logged rules are listed whatever includeLogged IsValid was given.
            return Rules.Where(rule => rule.Status == Status.Error || rule.Status == Status.Logged).Concat(base.Errors());
        }

    }
}
