/*
 * Forwards persistence calls for an entity type to the repository given at construction, adding
 * defaults and small guards. SaveChanges without a flag saves atomically, GetById without a flag
 * does not lock, and GetAll wraps the results in a BindingBag.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Data;
using System;

namespace EvvaRex.SalesGear.Core
{
    public class Service<T, TId> : IService<T, TId> where T: Entity<TId>
    {
        readonly IRepository<T, TId> _repository;

        public Service(IRepository<T, TId> repository)
        {
            _repository = repository;
        }

        protected IRepository<T, TId> Repository
        {
            get { return _repository; }
        }

        public virtual void Update(T entity)
        {
            _repository.Update(entity);
        }

        public virtual void SaveChanges(T entity)
        {
            _repository.Save(entity, true);
        }

        public virtual void SaveChanges(T entity, bool atomic)
        {
            _repository.Save(entity, atomic);
        }

        public virtual void SaveChanges(IList<T> entities, bool atomic)
        {
            _repository.SaveAll(entities, atomic);
        }

        public virtual void Refresh(T entity)
        {
            // Entities that report IsTransient are skipped, so only already persisted entities are
            // reloaded.
            if (!entity.IsTransient())
            {
                _repository.Refresh(entity);
            }
        }

        public virtual Response Delete(T entity)
        {
            // Any exception is caught and returned as an error Response built with no message, so
            // the exception's message becomes the short text and its inner chain the long text;
            // success returns the shared Response.Success.
            try
            {
                _repository.Delete(entity);

                return Response.Success;
            }
            catch (Exception ex)
            {
                return Response.Exception(ex, null);
            }
        }

        public virtual IList<T> GetAll()
        {
            return new BindingBag<T>(_repository.GetAll());
        }

        public virtual T GetById(TId id)
        {
            return GetById(id, false);
        }

        public T GetById(TId id, bool shouldLock)
        {
            return _repository.GetById(id, shouldLock);
        }
    }
}
