namespace EvvaRex.SalesGear.Core.Data
{
    /// <summary>
    /// Raised by a <see cref="UnitOfWork"/> on commit and rollback.
    /// </summary>
    public delegate void UnitOfWorkEvent(UnitOfWork unitOfWork);
}
