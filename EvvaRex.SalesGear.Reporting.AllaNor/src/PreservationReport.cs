/*
 * Supplies value and filter callbacks for a report built on AllaNorCommonReport, all driven by the
 * AllaNorProduct member of that base class. Two filters return the incoming context as a one-item
 * list or an empty list, depending on the product's type and code. The getters turn the same
 * product into text: a formatted retirement age, or a fee label taken from ReportingResources. No
 * method changes state, so they can be called in any order.
 */
#region Imports
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using System;
using System.Collections.Generic;
#endregion

namespace EvvaRex.SalesGear.Reporting.AllaNor
{
    public class PreservationReport : AllaNorCommonReport
    {
        #region Fields
        private System.Resources.ResourceManager resMgr;
        #endregion

        #region Ctors
        public PreservationReport(
            WorkItem rootEntity,
            EvvaRex.SalesGear.Domain.Work.Contracts.Contract contract,
            string culture,
            EvvaRex.SalesGear.Reference.Shared.Territory territory)
            : base(rootEntity, contract, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The context is added only when the product is a RetirementProduct whose code is
        /// SA_LISP_UT_PRESPEN. A null product fails the is test, so it gives an empty list like any
        /// other product.
        /// </summary>
        public IList<ReportingContext> WhenPension(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if (AllaNorProduct is RetirementProduct && ((RetirementProduct)AllaNorProduct).Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPEN)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Uses the same test as WhenPension, but matches SA_LISP_UT_PRESPROV instead.
        /// </summary>
        public IList<ReportingContext> WhenProvident(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if (AllaNorProduct is RetirementProduct && ((RetirementProduct)AllaNorProduct).Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPROV)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Returns an empty string, not null, when the product is not a RetirementProduct or has no
        /// retirement age. Otherwise the age value is formatted with formatStr.
        /// </summary>
        public string RetirementAge(ReportingContext context, string formatStr)
        {
            RetirementProduct product = AllaNorProduct as RetirementProduct;
            if ((Entity<Guid>)product != null && product.RetirementAge != null)
            {
                return product.RetirementAge.Value.ToString(formatStr);
            }
            return string.Empty;
        }

        /// <summary>
        /// Either of the two codes used by the filters gives AnnualServiceFee. Any other code, a
        /// non-retirement product or a null product gives AssetManagementFees.
        /// </summary>
        public string ManagementFeeType(ReportingContext context, string formatStr)
        {
            RetirementProduct product = AllaNorProduct as RetirementProduct;
            if ((Entity<Guid>)product != null && (product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPEN || product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPROV))
                return ReportingResources.AnnualServiceFee;             
            else
                return ReportingResources.AssetManagementFees;
        }

        /// <summary>
        /// This two-code test is repeated in all three label methods, so a code added to one should
        /// be added to each of them.
        /// </summary>
        public string FeeType(ReportingContext context, string formatStr)
        {
            RetirementProduct product = AllaNorProduct as RetirementProduct;
            if ((Entity<Guid>)product != null && (product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPEN || product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPROV))
                return ReportingResources.AdvisorFees;
            else
                return ReportingResources.Commission;
        }

        /// <summary>
        /// Matching products get CapitalAdviserFees and all others get CapitalCommission.
        /// </summary>
        public string CapitalFeeType(ReportingContext context, string formatStr)
        {
            RetirementProduct product = AllaNorProduct as RetirementProduct;
            if ((Entity<Guid>)product != null && (product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPEN || product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPROV))
                return ReportingResources.CapitalAdviserFees;
            else
                return ReportingResources.CapitalCommission;
        }

        #endregion
    }
}
