/*
 * Extends Report with the legacy quote id and a write-only buffer that is decompressed into the
 * report data; a null buffer stores an empty string.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class MigrateReport : Domain.Work.WorkItems.Report
    {
        public virtual int QuoteID { get; set; }

        public virtual byte[] Data2
        {
            get { return null; }
            set
            {
                Data.AsString = MigrateUtils.BufferToString(value);
            }
        }
    }
}
