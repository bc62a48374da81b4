/*
 * Links a contract group fund to its optional IAT rating data and an active flag, and identifies
 * the agreement by that pair.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class FundAgreementInfo : Core.ReferenceObject<int>
    {
        public virtual ContractGroupFundInfo ContractGroupFundInfo { get; protected set; }
        public virtual IATFundInfo IATFundInfo { get; protected set; }
        public virtual bool Active { get; protected set; }

        public override bool Equals(object obj)
        {
            FundAgreementInfo target = obj as FundAgreementInfo;

            if (target == null)
                return false;

            // Compares both links with the == operator; the Id from the base class takes no part
            // in equality.
            return ContractGroupFundInfo == target.ContractGroupFundInfo && IATFundInfo == target.IATFundInfo;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return ContractGroupFundInfo.CoreFund.Name;
        }
    }
}
