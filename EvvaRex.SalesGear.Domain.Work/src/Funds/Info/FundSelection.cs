/*
 * A selection item grouped by the contract group fund's marketing category and sub-category; when
 * built without a profile, its image index stays 1.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public sealed class FundSelection : CoreFundSelection
    {
        public FundSelection(FundAgreementInfo fundInfo, InvestmentObjectiveProfile profile)
            : base(fundInfo, profile)
        {

        }

        public FundSelection(FundAgreementInfo fundInfo)
            : base(fundInfo, null)
        {

        }

        public override string[] Groups
        {
            get
            {
                // The category name comes first, then the sub-category name; every link in both
                // chains must be non-null.
                return new string[] {
                    _fundInfo.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Name.ToString(),
                    _fundInfo.ContractGroupFundInfo.MarketingSubCategory.Name.ToString()
                };
            }
        }

    }
}
