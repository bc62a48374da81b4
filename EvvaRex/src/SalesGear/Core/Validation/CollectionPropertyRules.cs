/*
 * Validation rules for a property that holds a collection of entities. Rules aimed at the items'
 * properties are grouped by item property name in PropertyRules created on first use, and they run
 * when the collection reports an item added or changed; removals and clears take the affected
 * messages off the messaging service. The parent's messaging service is pushed onto the items when
 * the collection is assigned and when the service changes. Validity, errors and state info combine
 * this property's own state with every per-item-property group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.EventBroker;

namespace EvvaRex.SalesGear.Core.Validation
{
    internal class CollectionPropertyRules : PropertyRulesCore
    {
        private IEntityCollection _collection;
        /// <summary>
        /// Keyed by item property name and filled only through GetPropertyEventRules.
        /// </summary>
        private readonly Dictionary<string, PropertyRules> _rules = new Dictionary<string, PropertyRules>();

        public CollectionPropertyRules(PropertyDetails property, Rules parent)
            : base(property, parent)
        {

        }

        private void HookCollection()
        {
            if (Parent.MessagingService == null)
                return;
            // Every item must be an EntityCore; otherwise the cast in the foreach throws.
            foreach (EntityCore item in _collection)
                item.Rules.MessagingService = Parent.MessagingService;
        }

        private Type ItemProperty
        {
            // Walks up the base types until it finds a generic one, then takes its first type
            // argument; for a property typed as a class deriving from List<Order>, it yields
            // Order. The property type or one of its bases must be generic.
            get
            {
                Type type = Property.Info.PropertyType;
                while (!type.IsGenericType)
                    type = type.BaseType;
                return type.GetGenericArguments()[0];
            }
        }

        public IEntityCollection Collection
        {
            get { return _collection; }
            set
            {
                // Unsubscribing first stops a replaced collection from still raising changes into
                // these rules.
                if (_collection != null)
                    _collection.CollectionChanged -= CollectionChanged;
                _collection = value;
                if (_collection == null)
                    return;
                _collection.CollectionChanged += CollectionChanged;

                HookCollection();
            }
        }

        internal void ExecuteCollectionItemRules(EntityCore entity, PropertyStateInfo stateInfo)
        {
            foreach (string key in _rules.Keys)
            {
                PropertyRules rule = _rules[key];
                rule.ExecuteRules(entity, stateInfo);
            }
        }

        private void CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            var collection = sender as IEntityCollection;
            // Changes are ignored while the collection's owning entity has SkipRules set.
            if (collection != null && collection.Parent != null && collection.Parent.SkipRules)
            {
                return;
            }

            var item = e.ChangedItem as EntityCore;
            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.Remove:
                    if (Parent.MessagingService != null)
                        Parent.MessagingService.RemoveMessages(e.ChangedItem);

                    // If items remain, PropertyChanged is raised on the first remaining item for
                    // each watched item property name, and then on the owner for this collection
                    // property.
                    if (collection.Cast<EntityCore>().Count() > 0)
                    {
                        foreach (var rules in _rules)
                        {
                            collection.Cast<EntityCore>().First().OnPropertyChanged(rules.Key);
                        }
                    }
                    var info = new PropertyStateInfo();
                    GetInfo(info);
                    Parent.Entity.OnPropertyChanged(PropertyName);
                    break;
                case EntityCollectionChangeType.Clear:
                    if (Parent.MessagingService != null)
                        foreach (object messageEntity in _collection)
                            Parent.MessagingService.RemoveMessages(messageEntity);
                    break;
                case EntityCollectionChangeType.Add:
                    // Only an added item gets the parent's service here; changed items keep the
                    // service they have.
                    if (item != null && Parent.MessagingService != null && item.Rules.MessagingService != Parent.MessagingService)
                        item.Rules.MessagingService = Parent.MessagingService;
                    var info1 = new PropertyStateInfo();
                    GetInfo(info1);
                    // The item rules write into a fresh info that GetInfo has already filled for
                    // this property.
                    ExecuteCollectionItemRules(item, info1);
                    Parent.Entity.OnPropertyChanged(PropertyName);
                    break;
                case EntityCollectionChangeType.Change:
                    var info2 = new PropertyStateInfo();
                    GetInfo(info2);
                    ExecuteCollectionItemRules(item, info2);
                    Parent.Entity.OnPropertyChanged(PropertyName);
                    break;

            }
        }

        public override void MessagingServiceChanged()
        {
            base.MessagingServiceChanged();
            IMessagingService service = Parent.MessagingService;
            if (_collection != null)
            {
                // Items get the new service even when it is null; the per-property groups are
                // refreshed only for a non-null service.
                foreach (var item in _collection.OfType<EntityCore>())
                {
                    item.Rules.MessagingService = service;
                }
            }
            if (service == null)
                return;
            foreach (var pair in _rules)
                pair.Value.MessagingServiceChanged();
        }

        public override void GetInfo(PropertyStateInfo info)
        {
            base.GetInfo(info);

            var sb = new System.Text.StringBuilder();
            // Collects this property's own message when it is in error, plus each group's
            // non-empty message, and skips text already gathered; if anything was gathered, it
            // replaces info.Message and forces the Error flag.
            if (info.State == State.Error && (sb.ToString().Contains(info.Message) == false))
                sb.AppendLine(info.Message);

            foreach (var pair in _rules)
            {
                var result = new PropertyStateInfo();
                pair.Value.GetInfo(result);
                if (string.IsNullOrEmpty(result.Message) == false && (sb.ToString().Contains(result.Message) == false))
                    sb.AppendLine(result.Message);
            }
            if (sb.Length <= 0)
                return;
            info.Message = sb.ToString();
            info.State |= State.Error;
        }

        internal PropertyRules GetPropertyEventRules(string propertyName, Type childType)
        {
            PropertyRules rules;
            if (!_rules.TryGetValue(propertyName, out rules))
            {
                // A name not seen before is looked up in the metadata of childType, or of the
                // collection's item type when childType is null.
                PropertyDetails property = MetaDataHelper.GetMetaData(childType ?? ItemProperty).Properties[propertyName];
                rules = new PropertyRules(property, Parent);
                _rules[propertyName] = rules;
            }
            return rules;
        }

        public void RegisterRule(Rule rule)
        {
            // Attaches the rule to this property's own event, not to any item property group.
            RulesEvent += rule.Execute;
        }

        public void RegisterRuleOnProperties(Rule rule, string[] properties, string[] extraProperties, Type childType)
        {
            foreach (PropertyRules propertyEventRules in properties.Select(propName => GetPropertyEventRules(propName, childType)))
            {
                // The Rules list is keyed by RuleDelegateName, so it holds one rule per delegate
                // name.
                if (!propertyEventRules.Rules.Exists(rul => rul.RuleDelegateName == rule.RuleDelegateName))
                    propertyEventRules.Rules.Add(rule);
                propertyEventRules.RulesEvent += rule.Execute;
            }
            if (extraProperties == null || extraProperties.Length <= 0)
                return;
            // Extra properties only trigger the rule through the event; the rule is not listed
            // there, so it adds nothing to their IsValid, GetInfo or Errors.
            foreach (PropertyRules propertyEventRules in extraProperties.Select(propName => GetPropertyEventRules(propName, childType)))
                propertyEventRules.RulesEvent += rule.Execute;
        }

        public void UnRegisterRuleOnProperties(Rule rule, string[] properties, string[] extraProperties)
        {
            if (rule == null)
                return;
            // These lookups pass no child type, so a name not seen before is resolved against the
            // item type, and an empty group is created for it.
            foreach (PropertyRules propertyEventRules in properties.Select(propName => GetPropertyEventRules(propName, null)))
            {
                propertyEventRules.Rules.Remove(rule);
                propertyEventRules.RulesEvent -= rule.Execute;
            }
            if (extraProperties == null || extraProperties.Length <= 0)
                return;
            foreach (PropertyRules propertyEventRules in extraProperties.Select(propName => GetPropertyEventRules(propName, null)))
                propertyEventRules.RulesEvent -= rule.Execute;
        }

        public override bool IsValid(bool includeLogged)
        {
            var isValid = base.IsValid(includeLogged);
            // Fails as soon as any item property group is invalid.
            if (isValid && _rules.Any(ruleColl => ruleColl.Value.IsValid(includeLogged) == false))
                return false;
            return isValid;
        }

        public override IEnumerable<IMessage> Errors()
        {
            return base.Errors().Concat(_rules.Values.SelectMany(rules => rules.Errors()));
        }
    }
}
