namespace EvvaRex.SalesGear.Core.Data
{
    /// <summary>
    /// How an entity collection changed (<see cref="EntityCollectionChangedEventArgs"/>). Clear is
    /// raised before the items go and Cleared after; Replace is the whole list being replaced.
    /// The other names are the same changes under the names some handlers use.
    /// </summary>
    public enum EntityCollectionChangeType
    {
        Add,
        Remove,
        Change,
        Clear,
        Cleared,
        Replace,
        Added = Add,
        AddItem = Add,
        Removed = Remove,
        RemoveItem = Remove,
        ItemRemoved = Remove,
        ClearItems = Clear
    }
}
