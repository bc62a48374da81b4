/*
 * Guid-keyed entity pairing an ArchiveType with its DataBlob payload through auto-properties.
 */
using System;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;


namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
    public class ArchiveData: Entity<Guid>
    {
        private DataBlob _data;

        #region Public properties
        public virtual ArchiveType Type { get; set; }

        public virtual DataBlob Data { get; set; }
        #endregion
    }
}
