using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Core.Sparse
{
    /// <summary>
    /// Converts a outer/join table into a inner table through the use of a SparseEntry.
    /// </summary>
    /// <typeparam name="TInner">The actual entity such as Invoice or Interest.</typeparam>
    /// <typeparam name="TOuter">The join table.</typeparam>
    public class SparseList<TInner, TOuter> : BindingBag<SparseEntry<TInner, TOuter>> where TInner : class
                                                                                      where TOuter : class
    {
        private readonly ICollection<TOuter> _outerCollection;
        private readonly Func<TOuter, TInner> _add;
        private readonly Func<TOuter, TInner> _find;
        private readonly Action<TOuter, TInner> _remove;
        private readonly IEntityCollection<TInner> _innerCollection;
        private readonly Func<TOuter, bool> _filter;
        private string _descriptionProperty;


        /// <summary>
        /// Only outer items passing the filter get an entry (a null filter admits all), and each
        /// starts with its Entity taken from find.
        /// </summary>
        public SparseList(IEntityCollection<TInner> innerCollection, ICollection<TOuter> outerCollection, string descriptionProperty, Func<TOuter,TInner> find, Func<TOuter,TInner> add, Action<TOuter,TInner> remove, Func<TOuter, bool> filter)
        {
            _descriptionProperty = descriptionProperty;

            //Save the OuterCollection.
            _outerCollection = outerCollection;

            //Attach for any changes on the outer collection.
            var obc = _outerCollection as IEntityCollection;
            // Live updates come only from an outer collection that implements IEntityCollection; a
            // plain ICollection is read once here and not watched afterwards.
            if (obc != null)
                obc.CollectionChanged += OuterCollectionChanged;

            //Save the inner collection and connect for any changes.
            _innerCollection = innerCollection;
            // innerCollection must not be null, since it is subscribed to straight away.
            _innerCollection.CollectionChanged += InnerCollectionChanged;

            //All the delegates used.
            _add = add;
            _find = find;
            _remove = remove;
            _filter = filter;

            //Setup from the data provided the data for convertion.
            foreach (var sparseEntry in _outerCollection.Where(item=>filter == null || filter(item)).Select(item => new SparseEntry<TInner,TOuter>(this, item,_descriptionProperty){Entity = find(item)}))
            {
                Add(sparseEntry);
            }
            

        }

        private void OuterCollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            var item = (TOuter)e.ChangedItem;

            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.Add:
                    // Filtered-out items never get an entry, so a later Remove for them finds
                    // nothing and is ignored.
                    if (_filter != null && !_filter(item))
                        return;

                    // Unlike the entries built in the constructor, this one is created without
                    // calling find.
                    var newSparseEntry = new SparseEntry<TInner, TOuter>(this, item,_descriptionProperty);
                    Add(newSparseEntry);
                    break;
                case EntityCollectionChangeType.Remove:
                    // Matched by reference so that equality by Id cannot pick a different entry
                    // holding an equal item.
                    var toRemove = this.FirstOrDefault(sp => ReferenceEquals(sp.Source, item));
                    if (toRemove != null)
                    {
                        toRemove.Selected = false; //We must explicitly call this one.
                        Remove(toRemove);
                    }
                    break;
                case EntityCollectionChangeType.Clear:
                    Clear();
                    break;
            }
        }

        public new SparseEntry<TInner, TOuter> this[int index] { get { return base[index]; }  set { base[index] = value; } }

        /// <summary>
        /// Only removals and clears are handled; they clear Selected on the affected entries, and
        /// adds to the inner collection change nothing here.
        /// </summary>
        private void InnerCollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            var innerItemInner = (TInner)e.ChangedItem;

            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.Remove:
                    var innerSparseEntry = this.FirstOrDefault(sp => ReferenceEquals(sp.Entity, innerItemInner));
                    if (innerSparseEntry != null)
                    {
                        innerSparseEntry.Selected = false;
                    }
                    break;
                case EntityCollectionChangeType.Clear:
                    foreach (var entry in Items.Where(item=>item.Selected)) //Hard on performance, but "clear" does not happen often..
                    {
                        entry.Selected = false;
                    }
                    break;

            }
        }

        /// <summary>
        /// Converts a OuterItem into a InnerItem. Used for when a inner item is added and then the outer collection must be generated.
        /// </summary>
        public Func<TOuter, TInner> FindItem
        {
            get { return _find; }
        }

        /// <summary>
        /// Removes a inner item from the outer collection.
        /// </summary>
        public Action<TOuter, TInner> RemoveItem
        {
            get { return _remove; }
        }

        /// <summary>
        /// Adds a inner item from the outer collection.
        /// </summary>
        public Func<TOuter, TInner> AddItem { get { return _add; } }
    }
}
