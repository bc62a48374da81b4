/*
 * Defines a two-level marketing grouping: each sub-category points to its parent category, and
 * both carry a culture-dependent name and a display order.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class MarketingCategoryInfo : Core.ReferenceObject<int>
    {
        public virtual int DisplayOrder { get; protected set; }
        public virtual Core.Utils.CultureString Name { get; protected set; }
    }
    public class MarketingSubCategoryInfo : Core.ReferenceObject<int>
    {
        public virtual int DisplayOrder { get; protected set; }
        public virtual Core.Utils.CultureString Name { get; protected set; }
        public virtual MarketingCategoryInfo MarketingCategory { get; protected set; }
    }
}
