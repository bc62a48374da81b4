using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvvaRex.SalesGear.Core.EventBroker;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// The validation of one entity: the rules and state rules of each property, built from the
    /// Rule/State attributes of the entity's methods by Configure and added to by other objects
    /// through the Register methods. Rule messages go to MessagingService.
    /// </summary>
    public class Rules
    {
        private readonly EntityCore _entity;
        private readonly Dictionary<string, PropertyRulesCore> _properties = new Dictionary<string, PropertyRulesCore>();
        private readonly List<Tuple<Action<object, PropertyState>, string[]>> _additionalState = new List<Tuple<Action<object, PropertyState>, string[]>>();
        private IMessagingService _messagingService;

        public Rules(EntityCore entity)
        {
            _entity = entity;
        }

        public EntityCore Entity
        {
            get { return _entity; }
        }

        /// <summary>
        /// Moving to another service takes every posted message off the old one and posts it to
        /// the new one.
        /// </summary>
        public IMessagingService MessagingService
        {
            get { return _messagingService; }
            set
            {
                if (ReferenceEquals(_messagingService, value))
                    return;
                foreach (var rules in _properties.Values)
                    rules.MessagingServiceChanging();
                _messagingService = value;
                foreach (var rules in _properties.Values)
                    rules.MessagingServiceChanged();
            }
        }

        /// <summary>
        /// State rules registered from outside the entity, so they can be carried to a copy.
        /// </summary>
        public IEnumerable<Tuple<Action<object, PropertyState>, string[]>> AdditionalState
        {
            get { return _additionalState; }
        }

        /// <summary>
        /// Hooks every method carrying rule or state attributes to the properties they name.
        /// </summary>
        public void Configure()
        {
            foreach (MethodMetaData method in MetaDataHelper.GetMetaData(_entity).Methods)
            {
                if (method.Type == MethodType.Rule)
                {
                    Rule rule = CreateRule(method.Method);
                    RegisterRuleOnProperties(rule, method.PropertyNames);
                    RegisterRuleOnExtraProperties(rule, method.ExtraPropertyNames);
                    foreach (var child in method.ChildPropertyNames)
                        GetRules<ChildPropertyRules>(child.Item1).ChildRules.Add(Tuple.Create(rule, child.Item2, child.Item3));
                    foreach (var child in method.ChildExtraPropertyNames)
                        GetRules<ChildPropertyRules>(child.Item1).ChildExtra.Add(Tuple.Create(rule, child.Item2, child.Item3));
                    foreach (var collection in method.CollectionPropertyNames)
                        GetRules<CollectionPropertyRules>(collection.Item1).RegisterRuleOnProperties(rule, collection.Item2, null, collection.Item3);
                }
                else
                {
                    Action<object, PropertyState> stateRule = CreateStateRule(method.Method);
                    RegisterStateRule(stateRule, method.PropertyNames, false);
                    foreach (var child in method.ChildPropertyNames)
                        GetRules<ChildPropertyRules>(child.Item1).ChildStateRules.Add(Tuple.Create(stateRule, child.Item2));
                }
            }
        }

        private Rule CreateRule(MethodInfo method)
        {
            Type senderType = method.GetParameters()[0].ParameterType;
            Delegate validation = Delegate.CreateDelegate(typeof(Action<,>).MakeGenericType(senderType, typeof(Rule)), _entity, method);
            return (Rule)typeof(Rules).GetMethod("CreateRule").MakeGenericMethod(senderType).Invoke(this, new object[] { validation });
        }

        private Action<object, PropertyState> CreateStateRule(MethodInfo method)
        {
            Type senderType = method.GetParameters()[0].ParameterType;
            Delegate state = Delegate.CreateDelegate(typeof(Action<,>).MakeGenericType(senderType, typeof(PropertyState)), _entity, method);
            return (Action<object, PropertyState>)typeof(Rules).GetMethod("CreateStateRule").MakeGenericMethod(senderType).Invoke(this, new object[] { state });
        }

        /// <summary>
        /// A rule running validationDelegate on the entity it is executed for.
        /// </summary>
        public Rule CreateRule<T>(Action<T, Rule> validationDelegate)
        {
            var rule = new Rule();
            rule.Configure(validationDelegate);
            return rule;
        }

        public Action<object, PropertyState> CreateStateRule<T>(Action<T, PropertyState> stateDelegate)
        {
            return (entity, state) => stateDelegate((T)entity, state);
        }

        private PropertyRulesCore GetRules(string propertyName)
        {
            PropertyRulesCore rules;
            if (!_properties.TryGetValue(propertyName, out rules))
            {
                PropertyDetails property = MetaDataHelper.GetMetaData(_entity).Properties[propertyName];
                switch (property.Type)
                {
                    case PropertyType.Collection:
                        rules = new CollectionPropertyRules(property, this);
                        break;
                    case PropertyType.Entity:
                        rules = new ChildPropertyRules(property, this);
                        break;
                    default:
                        rules = new PropertyRules(property, this);
                        break;
                }
                _properties[propertyName] = rules;
            }
            return rules;
        }

        private T GetRules<T>(string propertyName) where T : PropertyRulesCore
        {
            return (T)GetRules(propertyName);
        }

        /// <summary>
        /// The rule runs when one of the properties changes and its status counts for them.
        /// </summary>
        public void RegisterRuleOnProperties(Rule rule, params string[] properties)
        {
            foreach (string propertyName in properties)
            {
                var rules = GetRules(propertyName);
                var listed = rules as PropertyRules;
                if (listed != null && !listed.Rules.Exists(r => r.RuleDelegateName == rule.RuleDelegateName))
                    listed.Rules.Add(rule);
                rules.RulesEvent += rule.Execute;
            }
        }

        public void UnRegisterRule(Rule rule, params string[] properties)
        {
            foreach (string propertyName in properties)
            {
                var rules = GetRules(propertyName);
                var listed = rules as PropertyRules;
                if (listed != null)
                    listed.Rules.Remove(rule);
                rules.RulesEvent -= rule.Execute;
            }
        }

        /// <summary>
        /// The rule runs when one of the properties changes, without counting for them.
        /// </summary>
        public void RegisterRuleOnExtraProperties(Rule rule, params string[] properties)
        {
            foreach (string propertyName in properties)
                GetRules(propertyName).RulesEvent += rule.Execute;
        }

        public void UnRegisterRuleOnExtraProperties(Rule rule, params string[] properties)
        {
            foreach (string propertyName in properties)
                GetRules(propertyName).RulesEvent -= rule.Execute;
        }

        public void RegisterRuleExtra(Rule rule, params string[] properties)
        {
            RegisterRuleOnExtraProperties(rule, properties);
        }

        /// <summary>
        /// The rule runs, and counts, when one of the properties of an item of the collection changes,
        /// also in a collection the entity already holds without having set it (a constructor's).
        /// </summary>
        public void RegisterCollectionRule(Rule rule, string collectionProperty, params string[] properties)
        {
            var rules = GetRules<CollectionPropertyRules>(collectionProperty);
            if (rules.Collection == null)
                rules.Collection = (IEntityCollection)MetaDataHelper.GetMetaData(_entity).Properties[collectionProperty].GetValue(_entity);
            rules.RegisterRuleOnProperties(rule, properties, null, null);
        }

        public void UnRegisterCollectionRule(Rule rule, string collectionProperty, params string[] properties)
        {
            GetRules<CollectionPropertyRules>(collectionProperty).UnRegisterRuleOnProperties(rule, properties, null);
        }

        /// <summary>
        /// Adds a state rule to the properties; additional ones (registered from outside the
        /// entity) are listed in AdditionalState.
        /// </summary>
        public void RegisterStateRule(Action<object, PropertyState> stateRule, string[] properties, bool additional)
        {
            foreach (string propertyName in properties)
                GetRules(propertyName).StateRules += stateRule;
            if (additional)
                _additionalState.Add(Tuple.Create(stateRule, properties));
        }

        public void UnRegisterStateRule(Action<object, PropertyState> stateRule, string[] properties, bool additional)
        {
            foreach (string propertyName in properties)
                GetRules(propertyName).StateRules -= stateRule;
            if (additional)
                _additionalState.RemoveAll(t => t.Item1 == stateRule && t.Item2 == properties);
        }

        public void SetChild(string propertyName, EntityCore child)
        {
            GetRules<ChildPropertyRules>(propertyName).Child = child;
        }

        public void SetCollection(string propertyName, IEntityCollection collection)
        {
            GetRules<CollectionPropertyRules>(propertyName).Collection = collection;
        }

        /// <summary>
        /// Runs the rules of a property (names without rules, such as "Child.Name", do nothing).
        /// </summary>
        public void Validate(string propertyName)
        {
            PropertyRulesCore rules;
            if (propertyName == null || !_properties.TryGetValue(propertyName, out rules))
                return;
            var info = new PropertyStateInfo();
            rules.GetInfo(info);
            rules.ExecuteRules(info);
        }

        /// <summary>
        /// Runs the item rules of a collection property for one item.
        /// </summary>
        public void Validate(string propertyName, EntityCore item)
        {
            PropertyRulesCore rules;
            if (!_properties.TryGetValue(propertyName, out rules) || !(rules is CollectionPropertyRules))
                return;
            var info = new PropertyStateInfo();
            rules.GetInfo(info);
            ((CollectionPropertyRules)rules).ExecuteCollectionItemRules(item, info);
        }

        public bool IsValid(bool includeLogged)
        {
            return _properties.Values.All(rules => rules.IsValid(includeLogged));
        }

        /// <summary>
        /// The messages of what makes IsValid(true) false, as the messaging service lists them.
        /// </summary>
        public IEnumerable<IMessage> Errors()
        {
            return _properties.Values.SelectMany(rules => rules.Errors());
        }

        public void GetPropertyInfo(string propertyName, PropertyStateInfo info)
        {
            PropertyRulesCore rules;
            if (propertyName != null && _properties.TryGetValue(propertyName, out rules))
                rules.GetInfo(info);
        }
    }
}
