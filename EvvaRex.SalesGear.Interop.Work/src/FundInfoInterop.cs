/*
 * Exposes a fund agreement to the interop layer by reading through the wrapped FundAgreementInfo,
 * reached as Class, and its contract-group fund. Ids and category names are read fresh on every
 * call. Nested domain objects are turned into interface wrappers by
 * DynamicInterfaceWrapper.GetWrapper the first time they are asked for, then kept in private
 * fields. Because of that caching, a wrapper stays bound to the domain object that existed at
 * first access, even if the agreement later points at a different one.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Interop.Core;

namespace EvvaRex.SalesGear.Interop.Work
{
    public class FundInfoInterop : Interop<FundAgreementInfo, IFundInfo>, IFundInfoInterop
    {
        #region Private members

        /// <summary>
        /// Lazily filled caches, one per wrapped member; each starts null and is set by its getter
        /// on first use.
        /// </summary>
        private ICoreFundInfo _coreFund;
        private IContractGroupFundInfo _contractGroup;
        private IPerformanceDataInfo _performanceData;
        private IAssetAllocationInfo _assetAllocations;
        private IIATFundInfo _iatFund;
        private IFundManagerInfo[] _fundManagers;

        #endregion

        public FundInfoInterop(FundAgreementInfo @class) : base(@class) { }

        public int Id
        {
            // The id comes from the contract-group fund, not from the agreement itself.
            get { return Class.ContractGroupFundInfo.Id; }
        }

        public bool Active
        {
            get { return Class.Active; }
        }

        public IContractGroupFundInfo ContractGroup
        {
            get
            {
                return _contractGroup ??
                       (_contractGroup =
                        DynamicInterfaceWrapper.GetWrapper<IContractGroupFundInfo, ContractGroupFundInfo>(
                            Class.ContractGroupFundInfo));
            }
        }

        public ICoreFundInfo Core
        {
            get
            {
                return _coreFund ??
                       (_coreFund =
                        DynamicInterfaceWrapper.GetWrapper<ICoreFundInfo, CoreFundInfo>(
                            Class.ContractGroupFundInfo.CoreFund));
            }
        }

        public IPerformanceDataInfo PerformanceData
        {
            get
            {
                // The wrapper is built only when the core fund has performance data; if it has
                // none, nothing is cached, so each later call checks the source again and returns
                // null until data appears.
                if (_performanceData == null && Class.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                    _performanceData =
                        DynamicInterfaceWrapper.GetWrapper<IPerformanceDataInfo, PerformanceDataInfo>(
                            Class.ContractGroupFundInfo.CoreFund.PerformanceData);
                return _performanceData;
            }
        }

        public IAssetAllocationInfo AssetAllocations
        {
            get
            {
                if (_assetAllocations == null && Class.ContractGroupFundInfo.CoreFund.TrustInfo.AssetAllocations != null)
                    _assetAllocations =
                        DynamicInterfaceWrapper.GetWrapper<IAssetAllocationInfo, AssetAllocationInfo>(
                            Class.ContractGroupFundInfo.CoreFund.TrustInfo.AssetAllocations);

                return _assetAllocations;
            }
        }

        public IFundManagerInfo[] FundManagers
        {
            get
            {
                // The manager list is wrapped once into an array. A core fund with no managers
                // caches an empty array, and every later caller gets that same array instance.
                if (_fundManagers == null)
                {
                    var temp = new List<IFundManagerInfo>();
                    foreach (var item in Class.ContractGroupFundInfo.CoreFund.FundManagers)
                        temp.Add(DynamicInterfaceWrapper.GetWrapper<IFundManagerInfo, FundManagerInfo>(item));

                    _fundManagers = temp.ToArray();
                }
                return _fundManagers;
            }
        }

        public string IATCategory
        {
            get
            {
                // Without IAT fund info the result is an empty string rather than null. Otherwise
                // the name comes from the IAT subcategory's parent marketing category, whereas
                // Category uses the contract-group fund's subcategory.
                if (Class.IATFundInfo != null)
                    return Class.IATFundInfo.MarketingSubCategory.MarketingCategory.Name;

                return string.Empty;
            }
        }

        public string SubCategory
        {
            get { return Class.ContractGroupFundInfo.MarketingSubCategory.Name; }
        }

        public int SubCategoryId
        {
            get { return Class.ContractGroupFundInfo.MarketingSubCategory.Id; }
        }

        public string Category
        {
            get { return Class.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Name; }
        }

        public int CategoryId
        {
            get { return Class.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id; }
        }


        public string IATSubCategory
        {
            get
            {
                if (Class.IATFundInfo != null)
                    return Class.IATFundInfo.MarketingSubCategory.Name;

                return string.Empty;
            }
        }

        public IIATFundInfo IATFund
        {
            get
            {
                if (_iatFund == null && Class.IATFundInfo != null)
                    _iatFund =
                        DynamicInterfaceWrapper.GetWrapper<IIATFundInfo, Domain.Work.Funds.Info.IATFundInfo>(
                            Class.IATFundInfo);
               
                return _iatFund;
            }
        }

        /// <summary>
        /// Explicit implementation so IFundInfoInterop callers get the base class's This typed as
        /// IFundInfo.
        /// </summary>
        IFundInfo IFundInfoInterop.This
        {
            get { return This; }
        }
    }
}
