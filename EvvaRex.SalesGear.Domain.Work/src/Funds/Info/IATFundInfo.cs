/*
 * Defines the IAT rating data for a fund, plus the selection item and marketing categories that go
 * with it. Each of the six rating groups holds a rating with a minimum and a default.
 * CoreFundSelection picks the group whose number equals the investment objective profile id.
 * IATFundSelection places a fund under the IAT marketing category and sub-category instead of the
 * contract group's, and the two category classes form that two-level tree.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class IATFundInfo : Core.ReferenceObject<int>
    {
        public virtual int Rating1 { get; protected set; }
        public virtual decimal Rating1Minimum { get; protected set; }
        public virtual decimal Rating1Default { get; protected set; }
        public virtual int Rating2 { get; protected set; }
        public virtual decimal Rating2Minimum { get; protected set; }
        public virtual decimal Rating2Default { get; protected set; }
        public virtual int Rating3 { get; protected set; }
        public virtual decimal Rating3Minimum { get; protected set; }
        public virtual decimal Rating3Default { get; protected set; }
        public virtual int Rating4 { get; protected set; }
        public virtual decimal Rating4Minimum { get; protected set; }
        public virtual decimal Rating4Default { get; protected set; }
        public virtual int Rating5 { get; protected set; }
        public virtual decimal Rating5Minimum { get; protected set; }
        public virtual decimal Rating5Default { get; protected set; }
        public virtual int Rating6 { get; protected set; }
        public virtual decimal Rating6Minimum { get; protected set; }
        public virtual decimal Rating6Default { get; protected set; }
        public virtual int DisplayOrder { get; protected set; }
        public virtual IATMarketingSubCategoryInfo MarketingSubCategory { get; protected set; }
    }

    /// <summary>
    /// The wrapped agreement must carry IATFundInfo with a sub-category and a category, since
    /// Groups reads both names through it.
    /// </summary>
    public sealed class IATFundSelection : CoreFundSelection
    {
        public IATFundSelection(FundAgreementInfo fundInfo, InvestmentObjectiveProfile profile)
            : base(fundInfo, profile)
        {

        }

        public override string[] Groups
        {
            get
            {
                return new string[] {
                    _fundInfo.IATFundInfo.MarketingSubCategory.MarketingCategory.Name.ToString(),
                    _fundInfo.IATFundInfo.MarketingSubCategory.Name.ToString()
                };
            }
        }
    }

    /// <summary>
    /// Top level of the IAT grouping, with a culture-dependent name and a display order value; each
    /// sub-category below points back to one of these.
    /// </summary>
    public class IATMarketingCategoryInfo : Core.ReferenceObject<int>
    {
        public virtual int DisplayOrder { get; protected set; }
        public virtual Core.Utils.CultureString Name { get; protected set; }
    }
    public class IATMarketingSubCategoryInfo : Core.ReferenceObject<int>
    {
        public virtual int DisplayOrder { get; protected set; }
        public virtual Core.Utils.CultureString Name { get; protected set; }
        public virtual IATMarketingCategoryInfo MarketingCategory { get; protected set; }
    }
}
