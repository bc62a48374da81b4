namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// An object with an identifier, read without knowing its type.
    /// </summary>
    public interface IIdObject
    {
        object IdObject { get; }
    }

    public interface IIdObject<T> : IIdObject
    {
        T Id { get; }
    }
}
