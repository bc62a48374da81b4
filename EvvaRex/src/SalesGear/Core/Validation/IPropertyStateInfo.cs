namespace EvvaRex.SalesGear.Core.Validation
{
    /// <summary>
    /// Fills a <see cref="PropertyStateInfo"/> with the state and messages of one property, or of
    /// the whole object.
    /// </summary>
    public interface IPropertyStateInfo
    {
        void GetInfo(string propertyName, PropertyStateInfo info);

        void GetInfo(PropertyStateInfo info);
    }
}
