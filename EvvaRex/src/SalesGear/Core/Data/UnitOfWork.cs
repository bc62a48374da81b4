/*
 * Tags each unit of work with a new Guid and passes itself to OnCommit or OnRollback handlers when
 * Commit or Rollback runs; with no handler attached, nothing happens.
 */
using System;

namespace EvvaRex.SalesGear.Core.Data
{
    public class UnitOfWork : IDisposable
    {
        public Guid Id { get; set; }

        public event UnitOfWorkEvent OnRollback;
        public event UnitOfWorkEvent OnCommit;


        public UnitOfWork()
        {
            Id = Guid.NewGuid();
        }


        public void Commit()
        {
            if (OnCommit != null)
                OnCommit(this);

        }

        public void Rollback()
        {
            if (OnRollback != null)
                OnRollback(this);
        }

        /// <summary>
        /// Raises OnRollback on every disposal, even after Commit has run.
        /// </summary>
        public void Dispose()
        {
            Rollback();
        }
    }
}
