using Unity;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// A registered gateway to an optional service (the client system plugins): it names the
    /// service and builds it from the container only when it is asked for.
    /// </summary>
    public interface IProxyObject<T>
    {
        /// <summary>
        /// Name shown to the user; PartyService matches a party's ExternalSystem against it.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Code matched, without regard to case, against a party's ExternalSource.
        /// </summary>
        string Code { get; }
        /// <summary>
        /// Tells whether the service may be used in this session.
        /// </summary>
        bool IsAvailable();
        /// <summary>
        /// Builds (or returns) the service, taking what it needs from the container.
        /// </summary>
        T Resolve(IUnityContainer iocContainer);
    }
}
