/*
 * Holds reference objects keyed by their Id, either empty or filled from a sequence, so they can
 * be fetched by key or by index; a repeated Id makes Add throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.SalesGear.Core.Data
{
    public class ReferenceObjectKeyCollection<T, TKey> : KeyedCollection<TKey, T> where T : IIdObject<TKey> where TKey : IComparable
    {
        public ReferenceObjectKeyCollection()
        {

        }

        public ReferenceObjectKeyCollection(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                this.Add(item);
            }
        }

        protected override TKey GetKeyForItem(T item)
        {
            return item.Id;
        }
    }
}
