using System.Collections.Generic;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Domain service over one entity type; <see cref="Service{T,TId}"/> implements it on a
    /// repository.
    /// </summary>
    public interface IService<T, TId> where T : Entity<TId>
    {
        void Update(T entity);

        void SaveChanges(T entity);

        void SaveChanges(T entity, bool atomic);

        void SaveChanges(IList<T> entities, bool atomic);

        void Refresh(T entity);

        Response Delete(T entity);

        IList<T> GetAll();

        T GetById(TId id);

        T GetById(TId id, bool shouldLock);
    }
}
