using System;
using System.Linq;
using System.Resources;
using System.Threading;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Calculators;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    /// <summary>
    /// Report methods for the FCash product. The recurring payment methods dereference
    /// GalaxyRecurringPaymentAgreement and the single payment methods dereference
    /// GalaxySinglePaymentAgreement without a null check, so each needs its agreement to be
    /// present.
    /// </summary>
    public class FCashReport : GalaxyCommonReport
    {
        private ResourceManager resMgr;

        /// <summary>
        /// FCash_Report
        /// </summary>
        /// <param name="rootEntity"></param>
        /// <param name="contract"></param>
        /// <param name="culture"></param>
        /// <param name="territory"></param>
        public FCashReport(WorkItem rootEntity, Contract contract, string culture, Territory territory)
            : base(rootEntity, contract, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
        }

        #region Public CSV output methods

        /// <summary>
        /// Return the FCash Money Market account name with the defined case sensitivity
        /// </summary>
        /// <param name="formatStr">The case sensitivity; Default is no conversion</param>
        /// <returns>The name of the FCash Money Market account</returns>
        public string FCashMoneyMarketAccount(ReportingContext context, string formatStr)
        {
            // Only "uc", "lc" and "n" are recognised. Any other format string, null included,
            // returns the resource text unchanged.
            switch (formatStr)
            {
                case "uc":
                    return ReportingResources.FCashMoneyMarketAccount.ToUpper();
                case "n":
                    return ReportingResources.FCashMoneyMarketAccount.ToString();
                case "lc":
                    return ReportingResources.FCashMoneyMarketAccount.ToLower();
                default:
                    return ReportingResources.FCashMoneyMarketAccount.ToString();
            }
        }
        
        /// <summary>
        /// The monthly premium for recurring payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The monthly premium for recurring payment</returns>
        public string InvestAmtRP(ReportingContext context, string formatStr)
        {
            // A missing payment is shown as 0 in the requested numeric format.
            return (GalaxyRecurringPaymentAgreement.Payment ?? 0).ToString(formatStr);
        }

        /// <summary>
        /// The frequency for recurring payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The frequency for recurring payment</returns>
        public string FreqRP(ReportingContext context, string formatStr)
        {
            return GalaxyRecurringPaymentAgreement.Frequency.Name;
        }

        /// <summary>
        /// The payment method for recurring payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The payment method for recurring payment</returns>
        public string PaymethodRP(ReportingContext context, string formatStr)
        {
            return GalaxyRecurringPaymentAgreement.PaymentMethod.Name;
        }

        /// <summary>
        /// The transaction date for recurring payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The transaction date for recurring payment</returns>
        public string TransactionDateRP(ReportingContext context, string formatStr)
        {
            if (GalaxyRecurringPaymentAgreement.DateOfEntry != null)
            {
                return GalaxyRecurringPaymentAgreement.DateOfEntry.Value.ToString(formatStr);
            }
            return string.Empty;
        }

        /// <summary>
        /// The payment method for single payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The payment method for single payment</returns>
        public string PaymethodSP(ReportingContext context, string formatStr)
        {
            return GalaxySinglePaymentAgreement.PaymentMethod.Name;
        }
       
        /// <summary>
        /// The transaction date for single payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The transaction date for single payment</returns>
        public string TransactionDateSP(ReportingContext context, string formatStr)
        {
            if (GalaxySinglePaymentAgreement.DateOfEntry != null)
            {
                return GalaxySinglePaymentAgreement.DateOfEntry.Value.ToString(formatStr);
            }
            return string.Empty;
        }

        /// <summary>
        /// The not applicable string
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The not applicable string</returns>
        public string NotApplicable(ReportingContext context, string formatStr)
        {
            return Common.ReportingResources.NotApplicable;
        }

        /// <summary>
        /// The annual escalation rate for the recurring payment in percentage format 
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The get annual escalation rate for the recurring payment the in percentage format</returns>
        public string EscalationRate(ReportingContext context, string formatStr)
        {
            // The stored rate is a whole percentage, so it is divided by 100 for a percent format.
            // For example, 10 becomes 0.10, which "P" shows as 10%. A missing rate gives 0.
            decimal prcRate = (GalaxyRecurringPaymentAgreement.PremiumIncreaseRate ?? 0) / 100;
            
            return prcRate.ToString(formatStr);
        }

        /// <summary>
        /// The month the annual premium escalation will occur in the year for the recurring payment
        /// </summary>
        /// <param name="context">The report context</param>
        /// <param name="formatStr">Format requested</param>
        /// <returns>The month the annual premium escalation will occur in the year for the recurring payment</returns>
        public string EscalationMonth(ReportingContext context, string formatStr)
        {
            if (GalaxyRecurringPaymentAgreement.PremiumIncreaseDate != null)
            {
                // Month is 1-based while MonthNames is 0-based, hence the -1. The name follows the
                // current UI culture, not the report's culture argument.
                return Thread.CurrentThread.CurrentUICulture.DateTimeFormat.MonthNames[GalaxyRecurringPaymentAgreement.PremiumIncreaseDate.Value.Month - 1];
            }
            return string.Empty;
        }
        #endregion
        #region Private calculated methods

        /// <summary>
        /// F Cash Trail Remuneration Percentage
        /// </summary>
        /// <returns>Trail Remuneration Percentage for the FCash product</returns>
        private decimal FCash_TrailRemunerationPercentage()
        {
            Remuneration remun = null;

            // The single payment agreement is checked first. The recurring agreement's
            // remunerations are used only when no single payment agreement exists.
            if (GalaxySinglePaymentAgreement != null)
            {
                remun = GalaxySinglePaymentAgreement.Remunerations.FirstOrDefault(itm => itm.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemuneration_FCash);
            }
            else if (GalaxyRecurringPaymentAgreement != null)
            {
                remun = GalaxyRecurringPaymentAgreement.Remunerations.FirstOrDefault(itm => itm.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemuneration_FCash);
            }

            // Standard Remuneration - 0.1%
            decimal trailRemunerationPercentage = (remun == null ? 0.1M : remun.Percentage ?? 0.1M);
            // VAT is added to the percentage only for this Namibian standalone product code. For
            // all other products the percentage is returned without VAT.
            if (GalaxyProduct.Info.ProductCode.Id == ProductCodes.NAM_LISP_ICA01_STANDALONE.Id)
            {
                trailRemunerationPercentage = CalcUtilities.AddVATToValue(GalaxyProduct.Info.Territory, trailRemunerationPercentage);
            }

            return trailRemunerationPercentage;
        }

        public string FCash_TotalTrailFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            //F Cash Total Trail Fee - asset management fee of the fund + relevant TRF 

            decimal assetManagementFee = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
            
            // The fund's asset management fee and the trail remuneration percentage are added
            // first, and only then converted to the report's percentage format.
            return ConvertToCorrectPercentageFormat(assetManagementFee + FCash_TrailRemunerationPercentage()).ToString(formatStr);
        }

        public string FCash_TrailRemunerationFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return ConvertToCorrectPercentageFormat(FCash_TrailRemunerationPercentage()).ToString(formatStr);
        }
        #endregion
    }
}
