/*
 * Supplies report conditions for the current work item: most methods take a ReportingContext and
 * return a list holding that same context when a test on the product, contract, agreements or
 * funds passes, and an empty list when it fails. The tests read shared members MaxProduct,
 * MaxContract, MaxTransferAgreement, MaxRecurringPaymentAgreement and MaxSinglePaymentAgreement,
 * so these must be populated before any method here runs. Fund tests pass a FundTypeCheck value to
 * CheckOnFundType. PlanChargeBands instead yields one typed context per charge band. The
 * stop-order product loops can add the context more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using static EvvaRex.SalesGear.Reporting.Common.ReportFunctions;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work;

namespace EvvaRex.SalesGear.Reporting.Max
{
    public partial class MaxCommonReport: FrontOfficeReport<EvvaRex.SalesGear.Domain.Work.WorkItems.WorkItem>
    {

        #region Product Checks
        #region WhenLISPPureLicense
        /// <summary>
        /// Tests only the current product's license; an empty list means the condition failed.
        /// </summary>
        public IList<ReportingContext> WhenLISPPureLicense(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            if (MaxProduct.Info.ProductCode.License == LicenseType.LISP)
                filteredContextList.Add(context);

            return filteredContextList;
        }
        #endregion

        #region WhenLIFELicense
        /// <summary>
        /// Matches any LIFE product, whether or not it has a transfer agreement or an RA sell type.
        /// </summary>
        public IList<ReportingContext> WhenLIFELicense(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            if (MaxProduct.Info.ProductCode.License == LicenseType.LIFE)
                filteredContextList.Add(context);

            return filteredContextList;
        }
        #endregion

        #region WhenLIFEPureLicense

        /// <summary>
        /// Narrower than WhenLIFELicense because it also needs no transfer agreement and a sell
        /// type other than RA. A LIFE product without a transfer therefore matches either this
        /// method or WhenLIFERALicense, never both. With a transfer it matches neither.
        /// </summary>
        public IList<ReportingContext> WhenLIFEPureLicense(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            
            if ((MaxProduct.Info.ProductCode.License == LicenseType.LIFE) && (MaxTransferAgreement == null ) && (MaxProduct.Info.ProductCode.SellType != SellType.RA))
                filteredContextList.Add(context);

            return filteredContextList;
        }

        #endregion

        #region WhenLIFERALicense
        public IList<ReportingContext> WhenLIFERALicense(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();

            // The same three tests as WhenLIFEPureLicense, except that the sell type must be RA.
            if (MaxProduct.Info.ProductCode.License == LicenseType.LIFE && MaxTransferAgreement == null && (MaxProduct.Info.ProductCode.SellType == SellType.RA))
                filteredContextList.Add(context);

            return filteredContextList;
        }
        #endregion
        #region WhenPureInvestment
        public IList<ReportingContext> WhenPureInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();

            // No license test is made here, so a product with any license qualifies if it has no
            // transfer agreement and is not sold as RA.
            if (MaxTransferAgreement == null && (MaxProduct.Info.ProductCode.SellType != SellType.RA))
                filteredContextList.Add(context);

            return filteredContextList;
        }
        #endregion

        #region WhenRetirementAnnuity
        public IList<ReportingContext> WhenRetirementAnnuity(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // WhenNotRetirementAnnuity below is the exact complement, so for any product exactly
            // one of the two returns the context.
            if (MaxProduct.Info.ProductCode.SellType == SellType.RA)
                filteredContextList.Add(context);

            return filteredContextList;
        }
        public IList<ReportingContext> WhenNotRetirementAnnuity(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            if (MaxProduct.Info.ProductCode.SellType != SellType.RA)
                filteredContextList.Add(context);

            return filteredContextList;
        }
        #endregion

        #region PurposeOfSaving
        public IList<ReportingContext> WhenPurposeOfSavingNotNull(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Trim makes a whitespace-only reason such as "   " count as missing. The null test
            // comes first so that Trim is not called on null.
            if ((MaxProduct.ReasonForProduct != null) && (MaxProduct.ReasonForProduct.Trim().Length > 0))
            {
                filteredContextList.Add(context);
            }
            return filteredContextList;
        }
        #endregion

        #region WhenFocussedInvestment
        public IList<ReportingContext> WhenFocussedInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // The decision rests entirely on isFocussedProduct.
            if (isFocussedProduct())
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenFocussedWithoutStopOrder
        /// <summary>
        /// Scans every included product in the contract, not only MaxProduct. ToUpper makes the
        /// FOCUS match case-insensitive. Stop-order agreements on those products are counted, and
        /// the context is returned only when the count is zero. The count is also zero when no
        /// focus product is included. Example: two included focus products with one stop order each
        /// give a counter of 2, so the list is empty.
        /// </summary>
        public IList<ReportingContext> WhenFocussedWithoutStopOrder(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Only compared with zero; its size is never used.
            int FocusCounter = 0;
            foreach (Product curProduct in MaxContract.Products)
            {
                if (curProduct.Included)
                {
                    if (curProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("FOCUS"))
                    {
                        foreach (Agreement x in curProduct.Agreements)
                        {
                            if (x.PaymentMethod.Id == "StopOrder")
                            {
                                FocusCounter++;
                            }
                        }
                    }
                }
            }

            if (FocusCounter == 0)
            {
                filteredContextList.Add(context);
            }
            return filteredContextList;
        }
        #endregion

        #region WhenFocussedWithStopOrder

        /// <summary>
        /// Adds the context once for each included focus product that has at least one stop-order
        /// agreement. The break leaves only the agreement loop, so two such products give two
        /// entries. Only an empty list means the condition failed.
        /// </summary>
        public IList<ReportingContext> WhenFocussedWithStopOrder(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();

            foreach (Product curProduct in MaxContract.Products)
            {
                if (curProduct.Included)
                {
                    if (curProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("FOCUS"))
                    {
                        foreach (Agreement x in curProduct.Agreements)
                        {
                            if (x.PaymentMethod.Id == "StopOrder")
                            {
                                filteredContextList.Add(context);
                                break;
                            }
                        }
                    }
                }
            }
            return filteredContextList;
        }


        


        #endregion

        #region PlanChargeBands
        /// <summary>
        /// Wraps each band returned by CalcWrapper.GetMaxTransfersTrailSummary for the current
        /// contract and product in its own typed context, keeping the calculator's order. An empty
        /// summary gives an empty list.
        /// </summary>
        public IList<TypedReportingContext<Limit<Decimal>>> PlanChargeBands(ReportingContext context)
        {
            var filteredContextList = new List<TypedReportingContext<Limit<Decimal>>>();
            int count = 0;
            var tieredCharges = CalcWrapper.GetMaxTransfersTrailSummary(MaxContract, MaxProduct);
            foreach (Limit<Decimal> charge in tieredCharges)
            {
                var localContext = new TypedReportingContext<Limit<Decimal>>(charge, context);
                // Index is the zero-based position of the band. LimitTotal copies the band's lower
                // limit for the template.
                localContext.Parameters["Index"] = count;
                localContext.Parameters["LimitTotal"] = charge.LowerLimit;
               
                filteredContextList.Add(localContext);
                count++;
            }
            // Last is set only when there are two or more bands, so a single band is never
            // flagged. Example: three bands get indexes 0, 1 and 2, and Last is set on index 2.
            if (count > 1)
                filteredContextList[count - 1].Parameters["Last"] = true;
            return filteredContextList;

        }
        #endregion

        #region FlexibleInvestment
        public IList<ReportingContext> WhenFlexibleInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Delegates entirely to isFlexibleProduct.
            if (isFlexibleProduct())
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region FlexibleInvestment
        public IList<ReportingContext> WhenFlexibleOrSelectInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Passes when either product test holds. isSelectProduct is evaluated only if the
            // product is not flexible.
            if (isFlexibleProduct() || isSelectProduct())
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenFlexibleOrFocussedInvestment
        public IList<ReportingContext> WhenFlexibleOrFocussedInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // The same short-circuit rule applies: isFocussedProduct is evaluated only when the
            // product is not flexible.
            if (isFlexibleProduct() || isFocussedProduct())
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenFlexWithoutStopOrder

        /// <summary>
        /// Unlike the focus version, the FLEX test reads MaxProduct's back-end code rather than
        /// curProduct's, so it gives the same answer on every pass. When the current product is not
        /// FLEX the counter stays 0 and the context is returned. Otherwise stop orders are counted
        /// across every included product of the contract.
        /// </summary>
        public IList<ReportingContext> WhenFlexWithoutStopOrder(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            int FlexCounter = 0;
            foreach (Product curProduct in MaxContract.Products)
            {
                if (curProduct.Included)
                {
                    if (MaxProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("FLEX"))
                    {
                        foreach (Agreement x in curProduct.Agreements)
                        {
                            if (x.PaymentMethod.Id == "StopOrder")
                            {
                                FlexCounter++;
                            }
                        }
                    }
                }
            }

            if (FlexCounter == 0)
            {
                filteredContextList.Add(context);
            }
            return filteredContextList;
        }

        #endregion
        #region WhenFlexWithStopOrder

        /// <summary>
        /// Also keyed on MaxProduct's code. When the current product is FLEX, the context is added
        /// once for each included product that has a stop-order agreement, so several such products
        /// give several entries.
        /// </summary>
        public IList<ReportingContext> WhenFlexWithStopOrder(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();

            foreach (Product curProduct in MaxContract.Products)
            {
                if (curProduct.Included)
                {
                    if (MaxProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("FLEX"))
                    {
                        foreach (Agreement x in curProduct.Agreements)
                        {
                            if (x.PaymentMethod.Id == "StopOrder")
                            {
                                filteredContextList.Add(context);
                                break;
                            }
                        }
                    }
                }
            }
            return filteredContextList;
        }
        #endregion


        #region WhenCommittedInvestment
        public IList<ReportingContext> WhenCommittedInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Delegates entirely to isCommittedProduct.
            if (isCommittedProduct())
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenSelectInvestment
        public IList<ReportingContext> WhenSelectInvestment(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Delegates entirely to isSelectProduct.
            if (isSelectProduct())
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region Agreements

        /// <summary>
        /// Either kind of payment agreement is enough. The payment method is not inspected.
        /// </summary>
        public IList<ReportingContext> WhenScheduledOrOnceOff(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            if (MaxRecurringPaymentAgreement != null || MaxSinglePaymentAgreement != null)
                filteredContextList.Add(context);
            return filteredContextList;
        }

        /// <summary>
        /// Paired with WhenScheduledDontExist, so exactly one of the two returns the context.
        /// </summary>
        public IList<ReportingContext> WhenScheduledExist(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            if (MaxRecurringPaymentAgreement != null)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        public IList<ReportingContext> WhenScheduledDontExist(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            if (MaxRecurringPaymentAgreement == null)
                filteredContextList.Add(context);
            return filteredContextList;
        }

        /// <summary>
        /// The entity is cast with as to RecurringAgreement, so this check expects a recurring
        /// agreement. The lifted comparison makes a null PremiumIncreaseRate compare false with 0,
        /// which gives no context.
        /// </summary>
        public IList<ReportingContext> WhenScheduledWithEsc(TypedReportingContext<Agreement> context)
        {
            var filteredContextList = new List<ReportingContext>();
            if ((context.Entity as RecurringAgreement).PremiumIncreaseRate > 0)
            {
                filteredContextList.Add(context);
            }
            return filteredContextList;
        }

        public IList<ReportingContext> WhenScheduledWithoutEsc(TypedReportingContext<Agreement> context)
        {
            var filteredContextList = new List<ReportingContext>();
            // A null rate is treated as 0, so both null and 0 return the context. A positive rate
            // goes to WhenScheduledWithEsc instead, and a negative rate matches neither method.
            if (((context.Entity as RecurringAgreement).PremiumIncreaseRate ?? 0) == 0)
            {
                filteredContextList.Add(context);
            }
            return filteredContextList;
        }

        /// <summary>
        /// The single-payment agreement counts as a debit order for either id DebitOrder or
        /// OnceOffDebitOrder. The recurring agreement counts only for DebitOrder. A missing
        /// agreement contributes false, and one match from either agreement is enough.
        /// </summary>
        public IList<ReportingContext> WhenAgreementWithDebitOrder(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            bool isDebitOrder1 = false;
            if (MaxSinglePaymentAgreement != null)
            {
                isDebitOrder1 = (MaxSinglePaymentAgreement.PaymentMethod.Id == "DebitOrder" || MaxSinglePaymentAgreement.PaymentMethod.Id == "OnceOffDebitOrder");
            }

            bool isDebitOrder2 = false;
            if (MaxRecurringPaymentAgreement != null)
            {
                isDebitOrder2 = (MaxRecurringPaymentAgreement.PaymentMethod.Id == "DebitOrder");
            }

            if ((isDebitOrder1) || (isDebitOrder2))
                filteredContextList.Add(context);

            return filteredContextList;
        }

        public IList<ReportingContext> WhenStopOrderOnAnyAgreement(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Only the recurring agreement's payment method is checked; the single-payment
            // agreement plays no part.
            if ((MaxRecurringPaymentAgreement != null) && (MaxRecurringPaymentAgreement.PaymentMethod.Id == "StopOrder"))
                filteredContextList.Add(context);
            return filteredContextList;
        }

        public IList<ReportingContext> WhenNoStopOrderOnAnyAgreement(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // The exact complement of WhenStopOrderOnAnyAgreement: it passes when there is no
            // recurring agreement or when that agreement is paid by other than a stop order.
            if ((MaxRecurringPaymentAgreement == null) || ((MaxRecurringPaymentAgreement != null) && (MaxRecurringPaymentAgreement.PaymentMethod.Id != "StopOrder")))
                filteredContextList.Add(context);
            return filteredContextList;
        }

        
        public IList<ReportingContext> WhenNoStopOrderOnSchedule(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // Unlike WhenNoStopOrderOnAnyAgreement, this needs a recurring agreement to exist, so
            // an absent one gives an empty list.
            if ((MaxRecurringPaymentAgreement != null) && (MaxRecurringPaymentAgreement.PaymentMethod.Id != "StopOrder"))
                filteredContextList.Add(context);
            return filteredContextList;
        }
        
        public IList<ReportingContext> WhenEscalationAtCPI(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // The null test guards the PremiumIncrease read; with no recurring agreement, the
            // context is not returned.
            if (MaxRecurringPaymentAgreement != null && MaxRecurringPaymentAgreement.PremiumIncrease == PremiumIncreases.CPI)
            {
                filteredContextList.Add(context);
            }
            return filteredContextList;
        }
        
        /// <summary>
        /// Reads MaxRecurringPaymentAgreement without a null test, so a recurring agreement must be
        /// present, for example after WhenEscalationAtCPI has passed. The context argument is not
        /// used.
        /// </summary>
        public string CPIRate(ReportingContext context, string formatStr)
        {
            // Turns a stored percentage into a fraction, and a null rate becomes 0. Example: a
            // rate of 6 becomes 0.06, which a percent format string then renders as six percent.
            decimal CPIPerc = (MaxRecurringPaymentAgreement.PremiumIncreaseRate ?? 0) / 100;
            return CPIPerc.ToString(formatStr);
        }
        #endregion
        #endregion

        #region FundChecks
        #region Unit Trust


        public IList<ReportingContext> WhenCapitalDefenderIncomeFund(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // All the fund checks follow this shape: pass one FundTypeCheck value to
            // CheckOnFundType and return the context when the result is true.
            bool isInCapDef = CheckOnFundType(FundTypeCheck.CapitalDefenderIncomeFund);
            if (isInCapDef)
                filteredContextList.Add(context);
            return filteredContextList;
        }

        #region WhenWealthDefenderFund
        public IList<ReportingContext> WhenWealthDefenderFund(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            bool isInWealthDefFund = CheckOnFundType(FundTypeCheck.WealthDefenderFund);
            if (isInWealthDefFund)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenNoFeederOrFundOfFunds
        
        public IList<ReportingContext> WhenFeederOrFundOfFunds(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // WhenNoFeederOrFundOfFunds below makes the same call and negates it, so exactly one
            // of the two returns the context.
            bool isFunds = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
            if (isFunds)
                filteredContextList.Add(context);
            return filteredContextList;
        }

        public IList<ReportingContext> WhenNoFeederOrFundOfFunds(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            bool isFunds = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
            if (!isFunds)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenAnyUnitTrustFund
 
        public IList<ReportingContext> WhenAnyUnitTrustFund(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            bool isUnitTrust = CheckOnFundType(FundTypeCheck.AnyUnitTrustFund);
            if (isUnitTrust)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenExternalUnitTrustFund

        public IList<ReportingContext> WhenExternalUnitTrustFund(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            bool isExtUnitTrust = CheckOnFundType(FundTypeCheck.ExternalUnitTrustFund);
            if (isExtUnitTrust)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #region WhenLifeFund

        public IList<ReportingContext> WhenLifeFund(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            bool isLifeFund = CheckOnFundType(FundTypeCheck.LifeFund);
            if (isLifeFund)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #endregion
        #region Performance Fees

        /// <summary>
        /// Unlike the other checks, this returns the typed context built by
        /// GetFundsByType_PerformanceFees rather than the incoming context, so the section receives
        /// the matching funds as its entity. That context is returned only when it holds at least
        /// one fund, and the incoming context is not used.
        /// </summary>
        public IList<ReportingContext> WithFunds_PerformanceFees(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            var Funds = GetFundsByType_PerformanceFees(FundTypeCheck.PerformanceFees);
            if(Funds.Entity.Count >0)
                filteredContextList.Add(Funds);
            return filteredContextList;
        }
        #region PerformanceFees
        public IList<ReportingContext> WhenPerformanceFees(ReportingContext context)
        {
            var filteredContextList = new List<ReportingContext>();
            // The boolean form of the performance-fee test, for sections that need only a yes or
            // no rather than the fund list.
            bool isPerformanceFees = CheckOnFundType(FundTypeCheck.PerformanceFees);
            if (isPerformanceFees)
                filteredContextList.Add(context);
            return filteredContextList;
        }
        #endregion
        #endregion

        #endregion



    }
}
