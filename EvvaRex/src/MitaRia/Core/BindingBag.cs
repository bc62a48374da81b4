/*
 * Keeps a bindable list of entities tied to an owning parent and reports changes through
 * CollectionChanged as well as the usual ListChanged events. Each item that is added or replaced
 * is hooked. If it is an IEntityClass, its property changes are relayed as Change events naming
 * the item and property, and it receives the bag's current Parent. Removing an item raises Remove
 * and clearing raises Clear then Cleared; each item that leaves is unhooked and disposed when it
 * is IDisposable. Setting Parent pushes the new value to every IEntityClass item already held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Core
{
  [JsonArrayAttribute]
  public class BindingBag<T> : BindingList<T>, IEntityCollection<T>
  {
    private EventHandler<EntityCollectionChangedEventArgs> _collectionChanged;
    public event EventHandler<EntityCollectionChangedEventArgs> CollectionChanged
    {
      add { _collectionChanged += value; }
      remove { _collectionChanged -= value; }
    }

    private void ChildPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (_collectionChanged != null)
        _collectionChanged(this, new EntityCollectionChangedEventArgs(EntityCollectionChangeType.Change, sender, e.PropertyName));
    }

    public void AddRange(IEnumerable<T> collection)
    {
      foreach (var item in collection)      
        Add(item);      
    }

    /// <summary>
    /// Only IEntityClass items are hooked, and such items are cast to INotifyPropertyChanged, so
    /// they must implement it too or the cast throws.
    /// </summary>
    private void HookItem(T item)
    {
      var ep = item as IEntityClass;
      if (ep != null)
      {
        ((INotifyPropertyChanged) item).PropertyChanged += ChildPropertyChanged;
        ep.AssignParent(Parent);
      }
    }

    /// <summary>
    /// Hooking first means the item already has the bag's parent when ListChanged and the Add event
    /// are raised.
    /// </summary>
    protected override void InsertItem(int index, T item)
    {
      HookItem(item);
      base.InsertItem(index, item);
      if (_collectionChanged != null)
        _collectionChanged(this, new EntityCollectionChangedEventArgs(EntityCollectionChangeType.Add, item, null));
    }

    protected override void SetItem(int index, T item)
    {
      HookItem(item);
      base.SetItem(index, item);
      if (_collectionChanged != null)
        _collectionChanged(this, new EntityCollectionChangedEventArgs(EntityCollectionChangeType.Add, item, null));
    }

    /// <summary>
    /// The given list is wrapped rather than copied, so items already in it never pass through
    /// InsertItem and are not hooked or parented.
    /// </summary>
    public BindingBag(IList<T> list) : base(list)
    {      
    }

    public BindingBag()
    {
    }

    protected void OnRemovingItem(T removingItem)
    {
      if (_collectionChanged != null)
        _collectionChanged(this, new EntityCollectionChangedEventArgs(EntityCollectionChangeType.Remove, removingItem, null));
    }

    private void UnhookItem(T item)
    {
      var disposable = item as IDisposable;
      if (disposable != null)
        disposable.Dispose();
      var notifier = item as INotifyPropertyChanged;
      if (notifier != null)
        notifier.PropertyChanged -= ChildPropertyChanged;
    }

    /// <summary>
    /// The item is read before the base removal, so Remove fires after it has left the list but
    /// before it is disposed.
    /// </summary>
    protected override void RemoveItem(int index)
    {
      var item = this[index];
      base.RemoveItem(index);
      OnRemovingItem(item);
      UnhookItem(item);
    }

    /// <summary>
    /// Clear goes out while the items are still present, and Cleared goes out once the list is
    /// empty.
    /// </summary>
    protected override void ClearItems()
    {
      if (_collectionChanged != null)
        _collectionChanged(this, new EntityCollectionChangedEventArgs(EntityCollectionChangeType.Clear, default(T), null));

      foreach (var item in Items)
        UnhookItem(item);

      base.ClearItems();

      if (_collectionChanged != null)
        _collectionChanged(this, new EntityCollectionChangedEventArgs(EntityCollectionChangeType.Cleared, default(T), null));
    }

    private EntityCore _parent;
    public EntityCore Parent
    {
      get { return _parent; }
      set
      {
        _parent = value;
        foreach (var item in Items.OfType<IEntityClass>())
          item.AssignParent(_parent);
      }
    }

    public void Loading(StreamingContext context)
    {
    }

    public void Loaded(StreamingContext context)
    {
    }

    void IEntityClass.AssignParent(EntityCore parent)
    {
      Parent = parent;
    }

    bool IEntityCollection<T>.RaiseListChangedEvents
    {
      get { return RaiseListChangedEvents; }
      set { RaiseListChangedEvents = value; }
    }

    event AddingNewEventHandler IEntityCollection<T>.AddingNew
    {
      add { AddingNew += value; }
      remove { AddingNew -= value; }
    }
  }
}
