/*
 * Exposes a keyed, read-only view over a collection obtained from ReferenceObjectHelper, looked up
 * by typed key, by untyped code or by position. The base constructor fills the collection before a
 * derived constructor runs, so derived lists can add their fixed items through InnerList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Core
{
    public class ReferenceObjectList<T, TKey>: IReferenceObjectList, IEnumerable<T> where T: class, IIdObject<TKey> where TKey : IComparable
    {
        ReferenceObjectKeyCollection<T, TKey> _collection;

        protected ReferenceObjectList()
        {
            Populate();
        }

        IIdObject IReferenceObjectList.this[object code]
        {
            get
            {
                object id = null;

                // A long code is narrowed to int before the cast to TKey, so 2L finds the item
                // keyed 2 in an int-keyed list; any other code is cast unchanged and must already
                // be a TKey.
                if (code.GetType() == typeof (long))
                {
                    id = (int) ((long) code);
                }
                else
                {
                    id = code;
                }

                return _collection[(TKey) id];
            }
        }
        
        public T ItemByIndex(int index)
        {
            return _collection[index];
        }

        Type IReferenceObjectList.CodeType
        {
            get { return typeof(TKey); }
        }

        protected void Populate()
        {
            _collection = ReferenceObjectHelper.GetList<T, TKey>();
        }

        protected ReferenceObjectKeyCollection<T, TKey> InnerList
        {
            get { return _collection; }
        }

        public virtual T this[TKey code]
        {
            get
            {
                // Unlike the untyped indexer, a null or absent key returns null instead of
                // reaching the collection's indexer.
                if ((code != null) && _collection.Contains(code))
                {
                    return _collection[code];
                }
                return null;
            }
        }

        #region IEnumerable<T> Members

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        #endregion
        
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        #endregion
    }
}
