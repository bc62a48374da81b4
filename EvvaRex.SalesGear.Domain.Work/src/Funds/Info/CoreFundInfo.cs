/*
 * Holds the reference data for one fund: codes, fees, classification, territory, allowed
 * remuneration codes, and linked portfolio data such as fund managers, returns, quarterly returns
 * and security splits. Only the class itself or a subclass can set its properties, except
 * ShowIMLs, which is publicly settable. Asset allocations are not stored here but read through the
 * linked TrustInfo. ExcludeFromPortfolioInfo combines the four portfolio data members with the
 * ExcludeForPortfolioTool flag to decide whether the fund is left out of portfolio information.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class CoreFundInfo : ReferenceObject<int>, Calculators.Interfaces.ICoreFundInfo
    {
        /// <summary>
        /// Delegates to TrustInfo, so TrustInfo must be set before this is read; if TrustInfo is
        /// null the getter throws NullReferenceException.
        /// </summary>
        public virtual Domain.Work.Funds.Info.AssetAllocationInfo AssetAllocations { get { return this.TrustInfo.AssetAllocations; } }

        public virtual string ILBDCode { get; protected set; }
        public virtual string JSECode { get; protected set; }
        public virtual string Name { get; protected set; }
        public virtual decimal BuySellRate { get; protected set; }
        public virtual decimal AssetManagementFee { get; protected set; }
        public virtual decimal UnderlyingFOFFee { get; protected set; }
        public virtual decimal TotalExpenseRatio { get; protected set; }
        public virtual bool ExcludeForCompany { get; protected set; }
        public virtual bool InternationalFund { get; protected set; }
        public virtual bool PIGSCompliant { get; protected set; }
        public virtual PIGSModelType PIGSModel { get; protected set; }
        public virtual string Class { get; protected set; }
        public virtual FundType FundType { get; protected set; }
        public virtual FundGuaranteedType GuaranteedType { get; protected set; }
        public virtual PerformanceDataInfo PerformanceData { get; protected set; }
        public virtual Territory Territory { get; protected set; }
        /// <summary>
        /// These sets are System.Collections.Generic sets (Iesi 4 has no ISet).
        /// </summary>
        public virtual ISet<RemunerationCode> AllowedRemunerations { get; protected set; }
        public virtual string FactSheetURL { get; protected set; }
        public virtual string ShowMessage { get; protected set; }
        public virtual int Term { get; protected set; }
        public virtual TrustInfo TrustInfo { get; protected set; }
        public virtual ISet<FundManagerInfo> FundManagers { get; protected set; }
        public virtual ReturnDataInfo ReturnData { get; protected set; }
        public virtual ISet<QuarterlyReturnDataInfo> QuarterlyReturnData { get; protected set; }
        public virtual ISet<SecuritySplitInfo> SecuritySplit { get; protected set; }
        public virtual DateTime? PortfolioDate { get; protected set; }
        public virtual bool ExcludeForPortfolioTool { get; protected set; }
        public virtual bool ShowIMLs { get; set; }
        /// <summary>
        /// True when the fund has no portfolio data at all or when ExcludeForPortfolioTool is set.
        /// A null or empty set counts as no data, and so does a null ReturnData. For example, with
        /// no managers, no ReturnData, no quarterly returns and one security split, the result is
        /// false unless the flag is true.
        /// </summary>
        public virtual bool ExcludeFromPortfolioInfo() 
        { 
            return ((FundManagers == null || FundManagers.Count == 0) && 
                (ReturnData == null) &&
                (QuarterlyReturnData == null || QuarterlyReturnData.Count == 0) &&
                (SecuritySplit == null || SecuritySplit.Count == 0))
                || ExcludeForPortfolioTool; 
        }

        public virtual int RiskCategory { get; protected set; }
        public virtual decimal TransactionCost { get; protected set; }
        public virtual decimal Rebate { get; protected set; }
    }
}
