/*
 * Provides the list of work categories and a query that picks the categories to show for a
 * territory. No entries are built in code here: Items only creates the single instance, and
 * Unknown and All expect entries keyed UNKNOWN and ALL to be in it. All CategoryInfo setters are
 * protected except Hidden, which CategoriesByTerritory filters on.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Intermediary;

namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
	[DatabaseReferenceObject]
	public class CategoryInfos : ReferenceObjectList<CategoryInfo, string>
	{
		private static CategoryInfos _default;

		public new static CategoryInfos Items
		{
			get
			{
				// Creates the list on first access and reuses it afterwards.
				return _default ?? (_default = new CategoryInfos());
			}
		}

		public static CategoryInfo GetItem(string key)
		{
			return Items[key];
		}

		public static CategoryInfo Unknown
		{
			get { return Items["UNKNOWN"]; }
		}

		public static CategoryInfo All
		{
			get { return Items["ALL"]; }
		}
        /// <summary>
        /// Keeps visible categories whose territory matches, plus those with a null territory,
        /// which apply to every territory. With isGS true only IncludeGS categories remain; with
        /// isGS false IncludeGS is ignored. The query is deferred, so each enumeration re-reads
        /// Hidden and sees any changes made since.
        /// </summary>
        public static IEnumerable<CategoryInfo> CategoriesByTerritory(Territory territory, bool isGS)
        {            
            var cats = Items.InnerList;
            return cats
                .Where(cat => !cat.Hidden
                    && (cat.Territory == territory || cat.Territory == null)
                    && (!isGS || cat.IncludeGS))
                .OrderBy(cat => cat.Description);
        }
	}

	[DatabaseReferenceObject]
    public class CategoryInfo : ReferenceObject<string>
	{
        public CategoryInfo()
        {}

        public const string EldaLixCategoryID = "TELRIVIO_SA";
        public  const string EldaLixTransferCategoryID = "TELRIVIO_SA_TRF";
        public const string NAMTorlaTixTransferCategoryID = "MAXINV_TRANSFER_NAM";
        public virtual string Description { get; protected set; }
        public virtual bool IncludeGS { get; protected set; }
        public virtual int Provider { get; protected set; }
        public virtual string BusinessCode { get; protected set; }
        public virtual string ProductCode { get; protected set; }
        public virtual Territory Territory { get; protected set; }
        public virtual CategorySubType SubType { get; protected set; }
        public virtual bool SkipParties { get; protected set; }
        public virtual bool CanLoad { get; protected set; }
        public virtual bool Interop { get; protected set; }
        public virtual int QuoteType { get; protected set; }
        public virtual int Parameter { get; protected set; }
        public virtual int InfoId { get; protected set; }
        /// <summary>
        /// The only public setter here, so a category can be hidden at run time and then drops out
        /// of later CategoriesByTerritory results.
        /// </summary>
        public virtual bool Hidden { get; set; }
        public virtual string ClassName { get; protected set; }
        public virtual bool RequireStartDate { get; protected set; }
        public virtual string MenuNoteText { get; protected set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
