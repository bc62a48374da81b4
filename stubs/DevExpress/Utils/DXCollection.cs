// Stands in for DevExpress (no package is served): the one collection base the stand-in's collections share.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    /// <summary>A list that tells its owner when it changes.</summary>
    public class DXCollection<T> : Collection<T>
    {
        public event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnItemAdded(item); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnItemAdded(item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        protected virtual void OnItemAdded(T item) { }

        protected void OnChanged()
        {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
