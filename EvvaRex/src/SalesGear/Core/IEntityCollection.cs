using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Entities owned by Parent that report adds, changes, removals and clears through
    /// CollectionChanged.
    /// </summary>
    public interface IEntityCollection : IEnumerable, IEntityClass
    {
        event EventHandler<EntityCollectionChangedEventArgs> CollectionChanged;

        EntityCore Parent { get; set; }
    }

    public interface IEntityCollection<T> : IList<T>, IEntityCollection
    {
        bool RaiseListChangedEvents { get; set; }

        event AddingNewEventHandler AddingNew;
    }
}
