namespace EvvaRex.SalesGear.Core.Data
{
    /// <summary>
    /// A class representing the changes to an <see cref="EntityCollection{T,TId}"/>, used for
    /// the <see cref="EntityCollection{T,TId}.CollectionChanged"/> event.
    /// </summary>
    public class EntityCollectionChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor with necessary values.
        /// </summary>
        /// <param name="changeType"><see cref="ChangeType"/></param>
        /// <param name="changedItem"><see cref="ChangedItem"/></param>
        /// <param name="propertyName"><see cref="PropertyName"/></param>
        public EntityCollectionChangedEventArgs(EntityCollectionChangeType changeType, object changedItem, string propertyName)
        {
            // All three values are assigned only here and the setters are private, so every
            // handler sharing one instance sees the same change. Nothing is validated; values are
            // kept exactly as passed, null included.
            ChangedItem = changedItem;
            ChangeType = changeType;
            PropertyName = propertyName;
        }

        /// <summary>
        /// The entity that was changed.
        /// </summary>
        public object ChangedItem { get; private set; }

        /// <summary>
        /// How the <see cref="ChangedItem"/> was changed.
        /// </summary>
        public EntityCollectionChangeType ChangeType { get; private set; }

        /// <summary>
        /// In case an item was changed, changed from that which would be accessible by the CollectionChanged event.
        /// </summary>
        public string PropertyName { get; private set; }
    };
}
