/*
 * Extends WorkItem with legacy quote columns, a category lookup and a setter that decompresses the
 * quote XML.
 */
using System.Linq;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class MigrateQuotation : Domain.Work.WorkItems.WorkItem
    {
        /// <summary>
        /// Matches a category on QuoteType, Parameter and the territory of the intermediary's sales
        /// office. With no intermediary or no office the territory is null, so only categories
        /// whose territory equals null can match. No match sets Category to null.
        /// </summary>
        public virtual void TrySetCategory(Domain.Intermediary.Intermediary primaryIntermediary)
        {
            Reference.Shared.Territory terr = null;
            if (primaryIntermediary != null && primaryIntermediary.SalesOffice != null)
            {
                terr = primaryIntermediary.SalesOffice.Territory;
            }
            Category =
                Domain.Work.WorkItems.Info.CategoryInfos.Items.FirstOrDefault(
                    cat => cat.QuoteType == QuoteType && cat.Parameter == Parameter && cat.Territory == terr);
        }

        public virtual byte[] Xml2
        {
            get { return null; }
            set
            {
                // Null or empty input keeps the existing Xml; other input is decompressed, and a
                // failed decompression stores an empty string.
                if (value != null && value.Length > 0)
                {
                    Xml = MigrateUtils.BufferToString(value);
                }
            }
        }

        public virtual System.Collections.Generic.ISet<MigrateReport> Reports2 { get; set; }
        public virtual int QuoteID { get; set; }

        public virtual int PreparerID { get; set; }

        public virtual int QuoteType { get; set; }

        public virtual int Parameter { get; set; }

        public virtual string ClientName { get; set; }
    }
}
