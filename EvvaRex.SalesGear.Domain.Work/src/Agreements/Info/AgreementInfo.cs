/*
 * Describes one agreement's configuration as read-only reference data, and filters its allowed
 * funds for a given intermediary. GetNormalFunds and GetIATFunds pass each fund in AllowedFunds
 * through FundAllowed. They can also drop funds that are not PIGS-compliant or not green. They
 * then sort by marketing category, sub-category, and then core fund name or IAT display order.
 * Each remaining fund is wrapped in a selection object that carries the investment objective
 * profile. The shorter overloads pass a null profile and never exclude PIGS funds, FindByILBDCode
 * and FindByCoreFundId return a single allowed fund, and SortIAT applies the IAT ordering as a
 * comparer.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Reference.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Domain.Intermediary.Info;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    /// <summary>
    /// Every property has a protected setter, so outside code can read these settings but can
    /// change them only through this class or a subclass such as TransferAgreementInfo.
    /// </summary>
    public class AgreementInfo : ReferenceObject<int>
    {
        public virtual AgreementType Type { get; protected set; }

        public virtual string Description { get; protected set; }

        public virtual CultureString PaymentName { get; protected set; }

        public virtual bool DefaultIncluded { get; protected set; }

        public virtual State StateIncluded { get; protected set; }

        public virtual decimal MinPayment { get; protected set; }

        public virtual decimal MinPaymentExistingFundValue { get; protected set; }

        public virtual bool ApplyMinPaymentIfMultiplePayments { get; protected set; }

        public virtual decimal? MinPaymentNotFixedBondsOnly { get; protected set; }

        public virtual decimal? MaxPaymentDebitOrder { get; protected set; }

        public virtual decimal? DefaultPayment { get; protected set; }

        public virtual int? MaxFundsAllowed { get; protected set; }

        public virtual ISet<RemunerationAgreementInfo> AllowedRemunerations { get; protected set; }

        public virtual PaymentMethodType DefaultPaymentMethod { get; protected set; }

        public virtual State StatePaymentMethod { get; protected set; }

        public virtual bool ShowDebitOrderInfoTip { get; protected set; }

        public virtual ISet<PaymentMethodType> AllowedPaymentMethods { get; protected set; }

        public virtual PhaseIn DefaultPhaseIn { get; protected set; }

        public virtual State StatePhaseIn { get; protected set; }

        public virtual ISet<PhaseIn> AllowedPhaseIns { get; protected set; }

        public virtual bool DefaultPIGS { get; protected set; }

        public virtual State StatePIGS { get; protected set; }

        public virtual bool PIGSForexApplicable { get; protected set; }

        public virtual State StateAssetAllocationEllipse { get; protected set; }

        public virtual State StateAssetAllocationGraph { get; protected set; }

        public virtual bool IMLSApplicable { get; protected set; }

        public virtual ISet<FundAgreementInfo> AllowedFunds { get; protected set; }

        public virtual int? PaymentDecimals { get; protected set; }

        public virtual int? FundSplitDecimals { get; protected set; }

        public virtual CultureString PaymentText { get; protected set; }

        public virtual CultureString DateOfEntryText { get; protected set; }

        public virtual bool ShowVATNote { get; protected set; }

        public virtual CultureString VATNoteText { get; protected set; }

        public virtual bool ShowAdviserFeeNote { get; protected set; }

        public virtual bool ShowPaymentAmountNote { get; protected set; }

        public virtual CultureString PaymentAmountNote { get; protected set; }

        public virtual decimal MinFundSplit { get; protected set; }

        public virtual int DisplayOrder { get; protected set; }

        public virtual FundAgreementInfo DefaultFund { get; protected set; }

        public virtual State StateFundAmountInGrid { get; protected set; }

        public virtual State StateReg28Text { get; protected set; }

        public virtual bool ShowStandardFundsNote { get; protected set; }

        public virtual ISet<StepInfo> AllowedSteps { get; protected set; }

        public virtual bool DefaultConsolidation { get; protected set; }

        public virtual State StateConsolidation { get; protected set; }

        public virtual bool DefaultTransfer { get; protected set; }

        public virtual State StateTransfer { get; protected set; }

        public virtual MinStartDateStrategy GetMinStartDate { get; protected set; }

        public virtual MaxStartDateStrategy GetMaxStartDate { get; protected set; }

        public virtual DefaultStartDateStrategy GetDefaultStartDate { get; protected set; }

        public virtual RemunerationStrategy GetRemunerationAllowed { get; protected set; }

        public virtual MinPaymentStrategy GetMinPayment { get; protected set; }

        public virtual MaxPaymentStrategy GetMaxPayment { get; protected set; }

        public virtual bool Active { get; protected set; }

        public virtual bool EducationInflationApplicable { get; protected set; }

        public virtual State StateCPI { get; protected set; }

        public virtual IEnumerable<CoreFundSelection> GetNormalFunds(InvestmentObjectiveProfile profile, IntermediaryProfile intermediaryProfile, bool excludePigs, bool excludeNonGreen)
        {
            // Agreements with Id 204, 205 or 206 use a narrower query: funds that have IAT info
            // are left out, and excludeNonGreen is not applied, so asking for green funds only
            // does not filter them.
            if (this.Id == 204 || this.Id == 205 || this.Id == 206)
            {
                // The query is deferred, so AllowedFunds is read and FundAllowed runs only when
                // the result is enumerated. Changes made to the set before that point appear in
                // the result.
                return (from fund in AllowedFunds
                        where fund.IATFundInfo == null
                        && FundAllowed(fund, intermediaryProfile)
                        && (!excludePigs || fund.ContractGroupFundInfo.CoreFund.PIGSCompliant)  // remove PIGS funds
                        orderby fund.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.DisplayOrder,
                                fund.ContractGroupFundInfo.MarketingSubCategory.DisplayOrder,
                                fund.ContractGroupFundInfo.CoreFund.Name
                        select new FundSelection(fund, profile)).Cast<CoreFundSelection>();
            }
            else
            {

                // This branch keeps funds with and without IAT info alike. Funds that tie on both
                // display orders fall back to the core fund name.
                return (from fund in AllowedFunds
                        where FundAllowed(fund, intermediaryProfile)
                        && (!excludePigs || fund.ContractGroupFundInfo.CoreFund.PIGSCompliant)  // remove PIGS funds
                        && (!excludeNonGreen || fund.ContractGroupFundInfo.GreenFund)
                        orderby fund.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.DisplayOrder,
                                fund.ContractGroupFundInfo.MarketingSubCategory.DisplayOrder,
                                fund.ContractGroupFundInfo.CoreFund.Name
                        select new FundSelection(fund, profile)).Cast<CoreFundSelection>();
            }
        }

        public virtual IEnumerable<CoreFundSelection> GetNormalFunds(IntermediaryProfile intermediaryProfile, bool getOnlyGreenFunds)
        {
            // Passes a null objective profile to each FundSelection and never excludes PIGS funds.
            // getOnlyGreenFunds becomes excludeNonGreen.
            return GetNormalFunds(null, intermediaryProfile, false, getOnlyGreenFunds);
        }

        public virtual IEnumerable<CoreFundSelection> GetIATFunds(IntermediaryProfile intermediaryProfile, bool getOnlyGreenFunds)
        {
            // Passes a null objective profile to each IATFundSelection and never excludes PIGS
            // funds. getOnlyGreenFunds becomes excludeNonGreen.
            return GetIATFunds(null, intermediaryProfile, false, getOnlyGreenFunds);
        }

        public virtual bool FundAllowed(FundAgreementInfo info, IntermediaryProfile profile)
        {
            // The checks run in order and the first failure decides the result, so an inactive
            // fund is rejected without reading profile at all. Because && stops at the first false
            // operand, later checks read a profile flag only when the matching fund flag is set.
            if (!info.Active)
            {
                return false;
            }
            if (info.ContractGroupFundInfo.ExclusiveAllIn &&
                !profile.ExclusiveAllIn)
            {
                return false;
            }
            if (info.ContractGroupFundInfo.RetirementFund &&
                !profile.RetirementFunds)
            {
                return false;
            }
            // A fund that is both Matador and Elite needs EliteMatador, and the next check also
            // requires Matador. For example, a profile with EliteMatador true and Matador false
            // still rejects it.
            if (info.ContractGroupFundInfo.Matador && info.ContractGroupFundInfo.Elite && !profile.EliteMatador)
            {
                return false;
            }
            if (info.ContractGroupFundInfo.Matador && !profile.Matador)
            {
                return false;
            }

            return true;
        }

        public virtual IEnumerable<CoreFundSelection> GetIATFunds(InvestmentObjectiveProfile profile, IntermediaryProfile intermediaryProfile, bool excludePigs, bool excludeNonGreen)
        {
            // Only funds with IAT info qualify. Sorting uses the IAT category display order, then
            // the sub-category display order, then the fund's IAT display order, which are the
            // same keys SortIAT compares.
            return (from fund in AllowedFunds
                    where fund.IATFundInfo != null && FundAllowed(fund, intermediaryProfile)
                    && (!excludePigs || fund.ContractGroupFundInfo.CoreFund.PIGSCompliant)  // remove PIGS funds
                    && (!excludeNonGreen || fund.ContractGroupFundInfo.GreenFund)
                    orderby fund.IATFundInfo.MarketingSubCategory.MarketingCategory.DisplayOrder,
                            fund.IATFundInfo.MarketingSubCategory.DisplayOrder,
                            fund.IATFundInfo.DisplayOrder
                    select new IATFundSelection(fund, profile)).Cast<CoreFundSelection>();
        }

        public virtual FundAgreementInfo FindByILBDCode(string code)
        {
            // AllowedFunds is copied into a list so that List.Find can be used. Find returns the
            // first match in the set's enumeration order, or null when nothing matches.
            List<FundAgreementInfo> fundList = new List<FundAgreementInfo>(AllowedFunds);
            return fundList.Find(fnd => fnd.ContractGroupFundInfo.CoreFund.ILBDCode == code);

        }

        public virtual FundAgreementInfo FindByCoreFundId(int id)
        {
            List<FundAgreementInfo> fundList = new List<FundAgreementInfo>(AllowedFunds);
            // Matches the id against the contract group fund's Id, not the core fund's.
            return fundList.Find(fnd => fnd.ContractGroupFundInfo.Id == id);
        }

        /// <summary>
        /// Comparer that orders funds by IAT marketing category display order, then by sub-category
        /// display order, then by the fund's own IAT display order.
        /// </summary>
        internal class SortIAT : IComparer<FundAgreementInfo>
        {
            #region IComparer<FundAgreementInfo> Members

            public int Compare(FundAgreementInfo x, FundAgreementInfo y)
            {
                // Both sub-categories are read up front, so a null IATFundInfo on either argument
                // throws before any comparison is made.
                IATMarketingSubCategoryInfo subCategoryX = x.IATFundInfo.MarketingSubCategory;
                IATMarketingSubCategoryInfo subCategoryY = y.IATFundInfo.MarketingSubCategory;

                int result = subCategoryX.MarketingCategory.DisplayOrder.CompareTo(subCategoryY.MarketingCategory.DisplayOrder);
                // Each later key is compared only when all earlier keys tie. For example,
                // categories 1 and 1 with sub-categories 3 and 2 give a positive result, which
                // places y first.
                if (result == 0)
                {
                    result = subCategoryX.DisplayOrder.CompareTo(subCategoryY.DisplayOrder);
                }

                if (result == 0)
                {
                    result = x.IATFundInfo.DisplayOrder.CompareTo(y.IATFundInfo.DisplayOrder);
                }

                return result;
            }

            #endregion IComparer<FundAgreementInfo> Members
        }
    }
}
