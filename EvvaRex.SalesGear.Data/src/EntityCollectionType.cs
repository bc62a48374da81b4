using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using NHibernate.Collection;
using NHibernate.Collection.Generic;
using NHibernate.Engine;
using NHibernate.Persister.Collection;
using NHibernate.UserTypes;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Data
{
    /// <summary>
    /// Maps an IEntityCollection&lt;T&gt; property as a bag (collection-type of the bag element):
    /// the session's collection holds a BindingBag, so items keep their parent and changes are
    /// reported as in a new entity.
    /// </summary>
    public class EntityCollectionType<T> : IUserCollectionType
    {
        public IPersistentCollection Instantiate(ISessionImplementor session, ICollectionPersister persister)
        {
            return new PersistentEntityCollection<T>(session);
        }

        public IPersistentCollection Wrap(ISessionImplementor session, object collection)
        {
            return new PersistentEntityCollection<T>(session, (IList<T>)collection);
        }

        public IEnumerable GetElements(object collection)
        {
            return (IEnumerable)collection;
        }

        public bool Contains(object collection, object entity)
        {
            return ((IList<T>)collection).Contains((T)entity);
        }

        public object IndexOf(object collection, object entity)
        {
            return ((IList<T>)collection).IndexOf((T)entity);
        }

        public object ReplaceElements(object original, object target, ICollectionPersister persister, object owner, IDictionary copyCache, ISessionImplementor session)
        {
            var result = (IList<T>)target;
            var merged = new List<T>();
            // An element in the same place is merged into the one the list holds (a component's values are copied into
            // it); a merge that leaves the same elements changes nothing: each change runs the rules of the entity that
            // holds the list, and of the editor showing it.
            foreach (T item in (IEnumerable)original)
                merged.Add((T)persister.ElementType.Replace(item, merged.Count < result.Count ? (object)result[merged.Count] : null, session, owner, copyCache));
            bool same = result.Count == merged.Count;
            for (int i = 0; same && i < merged.Count; i++)
                same = ReferenceEquals(result[i], merged[i]);
            if (same)
                return result;
            result.Clear();
            foreach (var item in merged)
                result.Add(item);
            return result;
        }

        public object Instantiate(int anticipatedSize)
        {
            return new BindingBag<T>();
        }
    }

    /// <summary>
    /// A bag of the session whose items sit in a BindingBag. Parent and handlers given before the
    /// bag is loaded are passed on to it once it is, so that setting the property never loads it.
    /// </summary>
    public class PersistentEntityCollection<T> : PersistentGenericBag<T>, IEntityCollection<T>
    {
        private EntityCore _parent;
        private bool _raiseListChangedEvents = true;
        private EventHandler<EntityCollectionChangedEventArgs> _collectionChanged;
        private AddingNewEventHandler _addingNew;
        private IEntityCollection<T> _bag;

        public PersistentEntityCollection(ISessionImplementor session)
            : base(session)
        {
        }

        public PersistentEntityCollection(ISessionImplementor session, IList<T> list)
            : base(session, list)
        {
            HookBag();
        }

        public override bool AfterInitialize(ICollectionPersister persister)
        {
            bool result = base.AfterInitialize(persister);
            HookBag();
            return result;
        }

        private void HookBag()
        {
            var bag = InternalBag as IEntityCollection<T>;
            if (bag == null || ReferenceEquals(bag, _bag))
                return;

            _bag = bag;
            // A wrapped bag (an entity being saved) keeps the parent it has; one loaded takes ours.
            if (_parent == null)
                _parent = bag.Parent;
            else
                bag.Parent = _parent;
            bag.RaiseListChangedEvents = _raiseListChangedEvents;
            bag.CollectionChanged += (sender, e) =>
            {
                if (_collectionChanged != null)
                    _collectionChanged(this, e);
            };
            bag.AddingNew += (sender, e) =>
            {
                if (_addingNew != null)
                    _addingNew(this, e);
            };
        }

        public event EventHandler<EntityCollectionChangedEventArgs> CollectionChanged
        {
            add { _collectionChanged += value; }
            remove { _collectionChanged -= value; }
        }

        public event AddingNewEventHandler AddingNew
        {
            add { _addingNew += value; }
            remove { _addingNew -= value; }
        }

        public EntityCore Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                if (_bag != null && _bag.Parent != value)
                    _bag.Parent = value;
            }
        }

        public bool RaiseListChangedEvents
        {
            get { return _raiseListChangedEvents; }
            set
            {
                _raiseListChangedEvents = value;
                if (_bag != null)
                    _bag.RaiseListChangedEvents = value;
            }
        }

        public void AssignParent(EntityCore parent)
        {
            Parent = parent;
        }

        public void Loading(StreamingContext context)
        {
        }

        public void Loaded(StreamingContext context)
        {
        }
    }
}
