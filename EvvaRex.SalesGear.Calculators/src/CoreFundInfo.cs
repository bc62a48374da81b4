using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Interfaces;


namespace EvvaRex.SalesGear.Calculators
{
    public class CoreFundInfo : ICoreFundInfo
    {
        public string ILBDCode { get; set; }

        public string JSECode { get; set; }

        public string Name { get; set;}
        
        public decimal BuySellRate { get; set; }

        public decimal AssetManagementFee { get; set; }

        public decimal UnderlyingFOFFee { get; set; }

        public int Id { get; set; }

        public Territory Territory { get; set; }

        public int Term { get; set; }

        public FundGuaranteedType GuaranteedType { get; set; }

        public int RiskCategory { get; set; }

        public decimal TransactionCost { get; set; }

        public decimal Rebate { get; set; }

        public decimal TotalExpenseRatio { get; set; }

        public CoreFundInfo()
        {
            
        }

        /// <summary>
        /// The source must not be null. This copies the fees, codes, identity, territory, term, guarantee
        /// type, risk category, transaction cost, rebate and expense ratio. A property added later
        /// needs its own line here to carry over.
        /// </summary>
        public CoreFundInfo(ICoreFundInfo fundInfo)
        {
            AssetManagementFee = fundInfo.AssetManagementFee;
            UnderlyingFOFFee = fundInfo.UnderlyingFOFFee;
            BuySellRate = fundInfo.BuySellRate;
            Id = fundInfo.Id;
            ILBDCode = fundInfo.ILBDCode;
            JSECode = fundInfo.JSECode;
            Name = fundInfo.Name;
            Territory = fundInfo.Territory;
            Term = fundInfo.Term;
            GuaranteedType = fundInfo.GuaranteedType;
            RiskCategory = fundInfo.RiskCategory;
            TransactionCost = fundInfo.TransactionCost;
            Rebate = fundInfo.Rebate;
            TotalExpenseRatio = fundInfo.TotalExpenseRatio;
        }
    }
}
