namespace EvvaRex.SalesGear.Core.EventBroker
{
    /// <summary>
    /// What a property holds: a plain value, a child entity or an entity collection.
    /// </summary>
    public enum PropertyType
    {
        Simple,
        Entity,
        Collection
    }
}
