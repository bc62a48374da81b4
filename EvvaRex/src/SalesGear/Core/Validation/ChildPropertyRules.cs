/*
 * Validation rules for a property whose value is a child entity. Rules meant for the child are
 * kept here, attached to whichever entity is assigned to Child, and detached from the entity it
 * replaces. Validity, error lists and state info for the property also reflect the status of those
 * child rules and the child's own state. The child is moved onto the parent's messaging service
 * whenever that service changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core.EventBroker;

namespace EvvaRex.SalesGear.Core.Validation
{
    internal class ChildPropertyRules : PropertyRules
    {
        private EntityCore _child;
        private readonly List<Tuple<Action<object, PropertyState>, string[]>> _childStateRules = new List<Tuple<Action<object, PropertyState>, string[]>>();
        /// <summary>
        /// Each entry holds a rule, the child property names it watches, and an optional entity
        /// type; a null type applies to any child, otherwise only to children assignable to that
        /// type.
        /// </summary>
        private readonly List<Tuple<Rule, string[], Type>> _childRules = new List<Tuple<Rule, string[], Type>>();
        private readonly List<Tuple<Rule, string[], Type>> _childExtra = new List<Tuple<Rule, string[], Type>>();

        public ChildPropertyRules(PropertyDetails property, Rules parent)
            : base(property, parent)
        {

        }

        public List<Tuple<Rule, string[], Type>> ChildRules
        {
            get { return _childRules; }
        }

        public List<Tuple<Rule, string[], Type>> ChildExtra
        {
            get { return _childExtra; }
        }

        public List<Tuple<Action<object, PropertyState>, string[]>> ChildStateRules
        {
            get { return _childStateRules; }
        }

        public EntityCore Child
        {
            get { return _child; }
            set
            {
                // Detaching runs while _child is still the old child, so its runtime type picks
                // the same typed rules that were attached to it.
                if (_child != null)
                {
                    foreach (var ruleTuple in _childStateRules)
                        _child.Rules.UnRegisterStateRule(ruleTuple.Item1, ruleTuple.Item2, true);
                    foreach (var ruleTuple in _childRules.Where(rule => rule.Item3 == null || rule.Item3.IsAssignableFrom(_child.GetType())))
                        _child.Rules.UnRegisterRule(ruleTuple.Item1, ruleTuple.Item2);
                    foreach (var ruleTuple in _childExtra.Where(rule => rule.Item3 == null || rule.Item3.IsAssignableFrom(_child.GetType())))
                        _child.Rules.UnRegisterRuleOnExtraProperties(ruleTuple.Item1, ruleTuple.Item2);
                }
                _child = value;
                // Setting null only detaches; nothing is attached.
                if (_child == null)
                    return;

                foreach (var ruleTuple in _childStateRules)
                    _child.Rules.RegisterStateRule(ruleTuple.Item1, ruleTuple.Item2, true);

                foreach (var ruleTuple in _childRules.Where(rule => rule.Item3 == null || rule.Item3.IsAssignableFrom(_child.GetType())))
                    _child.Rules.RegisterRuleOnProperties(ruleTuple.Item1, ruleTuple.Item2);

                foreach (var ruleTuple in _childExtra.Where(rule => rule.Item3 == null || rule.Item3.IsAssignableFrom(_child.GetType())))
                    _child.Rules.RegisterRuleOnExtraProperties(ruleTuple.Item1, ruleTuple.Item2);
            }
        }

        public override void MessagingServiceChanged()
        {
            base.MessagingServiceChanged();
            if (Child != null)
            {
                // The child's messages are cleared from its previous service before it is handed
                // the parent's service.
                if (Child.Rules.MessagingService != null)
                    Child.Rules.MessagingService.RemoveMessages(Child);
                Child.Rules.MessagingService = Parent.MessagingService;
            }
        }

        public override bool IsValid(bool includeLogged)
        {
            bool isValid = base.IsValid(includeLogged);
            // Child rules can only tighten the result: Error always fails it, and Logged fails it
            // only when includeLogged is true.
            if (isValid && _childRules.Any(ruleColl => (ruleColl.Item1.Status == Status.Error || (includeLogged && ruleColl.Item1.Status == Status.Logged))))
                return false;
            return isValid;
        }

        public override IEnumerable<IMessage> Errors()
        {
            // Logged child rules are listed too, whatever includeLogged IsValid was given.
            return base.Errors().Concat(_childRules.Select(ruleColl => ruleColl.Item1).Where(rule => rule.Status == Status.Error || rule.Status == Status.Logged));
        }

        public override void GetInfo(PropertyStateInfo info)
        {
            base.GetInfo(info);
            if (_child == null)
                return;
            var childState = new PropertyStateInfo();
            ((IPropertyStateInfo)_child).GetInfo(childState);
            info.Message += childState.Message;
            // The child's message is appended with no separator and its state flags are OR-ed in,
            // so an error in the child also marks this property.
            info.State |= childState.State;
        }

    }
}
