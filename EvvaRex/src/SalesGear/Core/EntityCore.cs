using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using ActiveSharp.PropertyMapping;
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.EventBroker;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Base for data objects: each property change is validated through Rules, child entities and
    /// collections are linked to their parent, and amounts and dates are clamped on set. Setters
    /// must go through SetValue so the property name can be resolved from the backing field.
    /// </summary>
    [JsonObject]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Browsable(true)]
    [TypeDescriptionProvider(typeof(EntityTypeDescriptionProvider))]
    public abstract class EntityCore : INotifyPropertyChanged, IEntityClass, IPropertyStateInfo, IDisposable
    {
        public static decimal MaxValueAllowed;  //Set in static constructor below.
        public static DateTime MaxDateAllowed;  //Set in static constructor below.
        public static DateTime MinDateAllowed;
        public static DateTime MinDateOfBirthAllowed;
        

        private Rules _rules;
        private EntityMetaData _metaData;
        private PropertyChangedEventHandler _propertyChanged = null;
        private EntityCore _parent;
        private IUnityContainer _iocContainer;

        private IDateTimeService _dateTimeService;

        protected EntityCore()
        {
            //For now its a restriction that classes that inherit from this MUST implement this override
            //in this way. Means that the base classes PostPropertyChanged is always called first.

            //Note: This is only for the entity validation. The class can still have its own property changed
            //handler if needs be.
            ((INotifyPropertyChanged)this).PropertyChanged += PostPropertyChanged;
        }

        /// <summary>
        /// Unity calls every [InjectionMethod] of the class chain, the subclass's first: an
        /// override of Initialise carrying the attribute has then run, so Initialise runs here
        /// only when none did, once per object.
        /// </summary>
        [InjectionMethod]
        public virtual void InitialiseOnce(IUnityContainer iocContainer)
        {
            if (_iocContainer == null)
                Initialise(iocContainer);
        }

        /// <summary>
        /// Setup ioc container and any other dependencies.
        /// </summary>
        /// <param name="iocContainer"></param>
        public virtual void Initialise(IUnityContainer iocContainer)
        {
            _iocContainer = iocContainer;
            // Unity calls this after construction because of InjectionMethod; IDateTimeService
            // must be registered. Until it runs, IocContainer is null and lazy entity getters
            // cannot resolve children.
            _dateTimeService = iocContainer.Resolve<IDateTimeService>();
        }


        /// <summary>
        /// This method's existence is enforced by the usage of 'protected EntityCore()' above. Meaning
        /// this method will always be the final method called that relates to the base classes property changed
        /// facility.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PostPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipped during Json deserialisation (between Loading and Loaded) and after Dispose.
            if (SkipRules == false)
                Rules.Validate(e.PropertyName);
        }

        [OnDeserializingJson]
        public virtual void Loading(StreamingContext context)
        {
            SkipRules = true;
        }

        [OnDeserializedJson]
        public virtual void Loaded(StreamingContext context)
        {
            SkipRules = false;
        }

        private EntityMetaData MetaData
        {
            get
            {
                return _metaData ?? (_metaData = MetaDataHelper.GetMetaData(this));
            }
        }

        protected virtual IUnityContainer IocContainer
        {
            get { return _iocContainer; }
        }

        protected virtual IDateTimeService DateTimeService
        {
            get { return _dateTimeService; }
        }

        [JsonIgnore]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ValidValue
        {
            get { return true; }
        }

        [JsonIgnore]
        [Browsable(false)]
        public virtual Rules Rules
        {
            get
            {
                // Created and configured on first access; later calls return the same instance.
                if (_rules == null)
                {
                    _rules = new Rules(this);
                    _rules.Configure();
                }

                return _rules;
            }
        }

        private AllowParentAttribute AllowParent()
        {
            var attributes = GetType().GetCustomAttributes(typeof(AllowParentAttribute), true);
            return attributes.Length > 0 ? (AllowParentAttribute)attributes[0] : null;
        }

        protected internal virtual EntityCore Parent
        {
            get
            {
                return _parent;
            }
        }

        protected virtual void OnParentInitialized()
        {
            
        }

        protected virtual void ChildPropertyChanged(string propertyName, string childPropertyName)
        {
            // Names already carrying the "propertyName." prefix are not wrapped again. Example:
            // property "Address" with child change "City" raises "Address.City".
            if (childPropertyName.IndexOf((propertyName + ".")) < 0)
                OnPropertyChanged(propertyName + "." + childPropertyName);
        }

        public virtual T GetParent<T>() where T : class
        {
            // Stops at the first level without AllowParent; otherwise returns the nearest ancestor
            // assignable to T, or null.
            if (Parent == null) return null;

            if (AllowParent() == null) return null;

            var parent = Parent as T;

            if (parent != null)
                return Parent as T;

            return Parent.GetParent<T>(); 
        }

        /// <summary>
        /// Use this to validate a entity object that does not inherit from IEntity or similar. This is usually the
        /// case for Entities that are real "model" objects and are simply a DB Entity.
        /// </summary>
        public virtual void Validate()
        {
            var meta = MetaDataHelper.GetMetaData(this);

            foreach (var propertyDescriptor in meta.Properties.Values.Where(p => p.SkipIsValid == false))
            {
                switch (propertyDescriptor.Type)
                {
                    case PropertyType.Entity:
                        var value = propertyDescriptor.GetValue(this) as EntityCore;
                        // A property pointing back at this entity is skipped to avoid endless
                        // recursion.
                        if (value != null && !ReferenceEquals(value, this))
                        {
                            value.Validate(); //Its sub-entity handles te rules and is not one of us.
                        }
                        break;
                    case PropertyType.Collection:
                        var list = propertyDescriptor.GetValue(this) as IList;
                        if (list != null)
                        {
                            // Walks backwards and re-checks the bound on each pass because
                            // validating an item may shrink the list.
                            for (var i = list.Count - 1; i >= 0; i--)
                            {
                                if (i >= list.Count)
                                    continue;

                                var listEntity = list[i] as EntityCore;
                                if (listEntity != null)
                                {
                                    listEntity.Validate();
                                    // Also runs this property's collection rule for the single
                                    // item.
                                    Rules.Validate(propertyDescriptor.Name, listEntity);
                                }
                            }
                        }
                        break;
                }

                // Runs after the children, so the property rule sees them already validated.
                Rules.Validate(propertyDescriptor.Name);
            }

        }
        public virtual bool IsValid()
        {
            return IsValid(true);
        }

        public virtual bool IsValid(bool includeLogged)
        {

            bool subEntitiesIsValid = true;

            var meta = MetaDataHelper.GetMetaData(this);
            foreach (var propertyDescriptor in meta.Properties.Values.Where(prop => prop.SkipIsValid == false))
            {
                switch (propertyDescriptor.Type)
                {
                    case PropertyType.Entity:
                        var entity = (EntityCore) propertyDescriptor.GetValue(this);
                        // Uses & rather than && so every child's IsValid still runs after one has
                        // failed.
                        subEntitiesIsValid = subEntitiesIsValid & (entity == null || entity.IsValid(includeLogged));
                        break;
                    case PropertyType.Collection:
                        var list = (IList) propertyDescriptor.GetValue(this);
                        if (list == null)
                            break;
                        for (var i = list.Count - 1; i >= 0; i--)
                        {
                            var listEntity = list[i] as EntityCore;
                                subEntitiesIsValid = subEntitiesIsValid & (listEntity == null || listEntity.IsValid(includeLogged));
                        }
                        break;
                }
            }


            // Own rules are checked only after every child has been visited.
            if (Rules.IsValid(includeLogged) == false) //Has some errors.
                return false;

            
            return subEntitiesIsValid; //Return true if everything is valid.
        }

        /// <summary>
        /// Why IsValid() fails: the messages of the children's rules, then of its own, as the messaging
        /// service lists them.
        /// </summary>
        public virtual IEnumerable<IMessage> Errors()
        {
            var children = MetaDataHelper.GetMetaData(this).Properties.Values.Where(prop => prop.SkipIsValid == false).SelectMany(prop =>
                prop.Type == PropertyType.Entity ? new[] { prop.GetValue(this) } : prop.Type == PropertyType.Collection ? ((IList)prop.GetValue(this) ?? new object[0]).Cast<object>() : new object[0]);
            return children.OfType<EntityCore>().SelectMany(child => child.Errors()).Concat(Rules.Errors());
        }

        /// <summary>
        /// Set when you do not want any validation to take place. The view is considered the sole response
        /// for validation in this regard. Only assign it during the post back and move the diagram forward.
        /// Do not have it on the next screen since that would go against validation on entities in the controller.
        /// Public for webservices. It must not be serialized.. ever..
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool SkipRules { get; set; }

        public virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only messages whose state is exactly State.Error are gathered; each goes on its own
        /// line.
        /// </summary>
        private void ForEach(IEnumerable<PropertyDetails> propertyDescriptors, StringBuilder message)
        {
            PropertyStateInfo info;
            foreach (PropertyDetails descriptor in propertyDescriptors)
            {
                info = new PropertyStateInfo();
                ((IPropertyStateInfo) this).GetInfo(descriptor.Name, info);

                if (string.IsNullOrEmpty(info.Message) == false && info.State == State.Error)
                    message.AppendLine(info.Message);

            }
        }

        void IPropertyStateInfo.GetInfo(PropertyStateInfo info)
        {
            var message = new StringBuilder();
            var meta = MetaDataHelper.GetMetaData(this);

            ForEach(meta.Properties.Values, message);

            if (message.Length <= 0)
                return;

            info.Message = message.ToString();
            // ORed in so flags already set on info are kept.
            info.State |= State.Error;
        }

        void IPropertyStateInfo.GetInfo(string propertyName, PropertyStateInfo info)
        {
            Rules.GetPropertyInfo(propertyName, info);
        }

        /// <summary>
        /// Explicit so handlers land in _propertyChanged, which OnPropertyChanged raises.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected IEntityCollection<T> GetValue<T>(ref IEntityCollection<T> value)
        {
            return GetValue(ref value, null);
        }

        /// <summary>
        /// On first read an empty BindingBag is created and assigned through SetValue so rules and
        /// change bubbling attach; callBack runs only on that creation.
        /// </summary>
        protected IEntityCollection<T> GetValue<T>(ref IEntityCollection<T> value, Action<IEntityCollection<T>> callBack)
        {
            if (value ==null)
            {
                SetValue(ref value, new BindingBag<T>());
                if (callBack != null) callBack(value);
            }
            return value;
        }

        protected T GetValue<T>(ref T value, Action<T> callBack) where T : EntityCore, new()
        {
            if (value == null)
            {
                // Resolved from the container, so Initialise must have run first.
                SetValue(ref value, IocContainer.Resolve<T>());
                if (callBack != null) callBack(value);
            }
            return value;
        }


        protected T GetValue<T>(ref T value) where T : EntityCore, new()
        {
            return GetValue(ref value, null);
        }

        protected void SetValue<T>(ref T value, T newValue)
        {
            SetValue(ref value, newValue, true);
        }

        /// <summary>
        /// We protect our entity from accepting dates that are outside the bounds of accepable values.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="newValue"></param>
        protected void SetValue(ref DateTime value, DateTime newValue)
        {
            // Clamped to MinDateAllowed..MaxDateAllowed; e.g. a date 300 years back becomes
            // MinDateAllowed.
            if (newValue < MinDateAllowed)
                newValue = MinDateAllowed;
            if (newValue > MaxDateAllowed)
                newValue = MaxDateAllowed;

            SetValue(ref value, newValue, true);
        }

        /// <summary>
        /// We protect our entity from accepting dates that are outside the bounds of accepable values.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="newValue"></param>
        protected void SetValue(ref DateTime? value, DateTime? newValue)
        {
            // Null passes through unchanged.
            if (newValue != null)
            {
                if (newValue < MinDateAllowed)
                    newValue = MinDateAllowed;

                if (newValue > MaxDateAllowed)
                    newValue = MaxDateAllowed;
            }

            SetValue(ref value, newValue, true);
        }
        
        /// <summary>
        /// We protect our entity from accepting dates that are outside the bounds of accepable values.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="newValue"></param>
        protected void SetDateOfBirthValue(ref DateTime? value, DateTime? newValue)
        {
            if (newValue != null)
            {
                // Birth dates use a tighter lower bound, 125 years back, with the same upper
                // bound.
                if (newValue < MinDateOfBirthAllowed)
                    newValue = MinDateOfBirthAllowed;
                if (newValue > MaxDateAllowed)
                    newValue = MaxDateAllowed;
            }

            SetValue(ref value, newValue);
        }

        protected virtual void SetValue(ref decimal value, decimal newValue)
        {
            // Kept within 0..MaxValueAllowed; e.g. -5 becomes 0 and 123456789.5 becomes
            // 99999999.99.
            newValue = Math.Min(newValue, MaxValueAllowed);
            newValue = Math.Max(newValue, 0);

            SetValue(ref value, newValue, true);
        }

        protected virtual void SetValue(ref decimal? value, decimal? newValue)
        {
            if (newValue > MaxValueAllowed && newValue.HasValue) newValue = MaxValueAllowed;
            // Null stays null; zero and negatives become 0.
            if (newValue <= 0 && newValue.HasValue) newValue = 0;

            SetValue(ref value, newValue, true);
        }

        protected void SetValue(ref int? value, int? newValue)
        {
            // Math.Round(99999999.99) gives 100000000, so that is the cap. Zero and negatives
            // become null here, not 0 as in the decimal overloads.
            var roundedMax = (int)Math.Round(MaxValueAllowed);
            if (newValue > roundedMax && newValue.HasValue) newValue = roundedMax;
            if (newValue <= 0 && newValue.HasValue) newValue = null;

            SetValue(ref value, newValue, true);
        }

        /// <summary>
        /// Extra method on purpose for internal use only. Avoid having properties rely on it.
        /// Use this method when ever actually "importing" a model, since we do not want
        /// our rules to "get inherited" in the current model and fire when it should not. During
        /// "importing" of a model we dirty it and when it takes effect it might cause rules to fire
        /// in the current model - which is something we do not want. Re: Value changers on Input
        /// model.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="newValue"></param>
        /// <param name="assignRules"></param>
        protected void SetValue<T>(ref T value, T newValue, bool assignRules)
        {
            // The property is resolved from the ref to its backing field, so value must be a field
            // of this instance mapped to a property. This runs before the equality check, so an
            // unmapped field fails even when nothing changes.
            var propertyName = PropertyMap.GetProperty(this, ref value).Name;
            // Equal values return early, so no parent assignment, rule hookup or notification
            // happens.
            if (Equals(value, newValue)) return;

            value = newValue;

            var ice = newValue as IEntityClass;
            if (ice != null)
            {
                // The parent is set before any notification so handlers can already call
                // GetParent.
                ice.AssignParent(this);
            }

            var obc = newValue as IEntityCollection;
            if (obc != null)
            {
                Rules.SetCollection(propertyName, obc);
                // Any change inside the collection is reported as "<property>.Item".
                obc.CollectionChanged += (sender, e) => ChildPropertyChanged(propertyName, "Item");
            }
            else
            {
                var entity = newValue as EntityCore;
                if (entity != null)
                {
                    // When assignRules is false (importing a model), the child gets no rules here
                    // and its changes are not passed up as "<property>.<child>".
                    if (assignRules)
                    {
                        Rules.SetChild(propertyName, entity);
                        ((INotifyPropertyChanged)entity).PropertyChanged += (sender, e) => ChildPropertyChanged(propertyName, e.PropertyName);
                    }
                }



            }

            // This triggers PostPropertyChanged, which validates the property unless SkipRules is
            // set.
            OnPropertyChanged(propertyName);

            var message = MetaData.Properties[propertyName];
            // ExtraNotifiers names dependent properties that also receive a change notice.
            var extras = message.ExtraNotifiers;
            if (extras != null)
            {
                foreach (string notifierName in extras)
                {
                    OnPropertyChanged(notifierName);
                }
            }
        }

        void IEntityClass.AssignParent(EntityCore parent)
        {
            var allowParentAttribute = AllowParent();

            // Without AllowParent on this type the link is never set, so GetParent returns null.
            if (parent == null || allowParentAttribute == null)
                return;

            // A null ParentType accepts any parent; otherwise the parent must be assignable to it.
            if (allowParentAttribute.ParentType == null || allowParentAttribute.ParentType.IsAssignableFrom(parent.GetType()))
            {
                _parent = parent;
                OnParentInitialized();
            }
        }

        ~EntityCore()
        {
           Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // From the finalizer nothing happens; only an explicit Dispose stops rules and clears
            // this entity's messages.
            if (disposing == false)
                return;

            SkipRules = true;
            if (_rules != null && _rules.MessagingService != null)
                _rules.MessagingService.RemoveMessages(this);
        }

        void IDisposable.Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Computed once, when the type is first used, from DateTime.Today at that moment; the
        /// bounds then stay fixed for the life of the process.
        /// </summary>
        static EntityCore()
        {
            MaxValueAllowed = 99999999.99M;
            MaxDateAllowed = DateTime.Today.AddYears(200);
            MinDateAllowed = DateTime.Today.AddYears(-200);
            MinDateOfBirthAllowed = DateTime.Today.AddYears(-125);
        }
    }
}
