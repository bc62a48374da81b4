/*
 * Extends LegacySubmission with legacy columns, a category lookup and byte-array properties that
 * feed the four submission data holders. Each *2 property reads back the holder's Data and writes
 * through UncompressData. Null or empty input is ignored, so existing content stays.
 */
using System.Linq;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class MigrateSubmission : LegacySubmission
    {
        /// <summary>
        /// Picks the first category whose provider, business code and product code all equal this
        /// submission's values; with no match, Category becomes null. Set the three codes before
        /// calling.
        /// </summary>
        public virtual void TrySetCategory()
        {
            Category = CategoryInfos.Items.FirstOrDefault(
                cat =>
                    cat.Provider == ProviderID && cat.BusinessCode == BusCode &&
                    cat.ProductCode == ProductCode);
        }

        public virtual int IntermCode { get; set; }

        public virtual int ProviderID { get; set; }

        public virtual string ProductCode { get; set; }

        public virtual string BusCode { get; set; }

        public virtual string ModelNo { get; set; }

        /// <summary>
        /// Reads come from Data.Data while writes go to UncompressData, so the two sides are not
        /// the same member.
        /// </summary>
        public virtual byte[] Data2
        {
            get { return Data.Data; }
            set
            {
                if (value != null && value.Length > 0)
                {
                    Data.UncompressData = value;
                }
            }
        }

        public virtual byte[] OriginalData2
        {
            get { return OriginalData.Data; }
            set
            {
                if (value != null && value.Length > 0)
                {
                    OriginalData.UncompressData = value;
                }
            }
        }

        public virtual byte[] NodeData2
        {
            get { return NodeData.Data; }
            set
            {
                if (value != null && value.Length > 0)
                {
                    NodeData.UncompressData = value;
                }
            }
        }

        public virtual byte[] Messages2
        {
            get { return Messages.Data; }
            set
            {
                if (value != null && value.Length > 0)
                {
                    Messages.UncompressData = value;
                }
            }
        }
    }
}
