/*
 * Decides whether each report section prints by returning a one-item list or an empty one. The
 * plan-level checks read the report's tax-free and flexible product flags, the Lisp plan count and
 * TELRIVIORecurringPaymentAgreement_Life. The investment-product checks find the first included
 * transfer, single and recurring agreement on the product and each test one exact combination, so
 * at most one of those seven returns the context. The agreement-level checks test only the
 * agreement the context carries. No method changes state, so they can be called in any order and
 * more than once.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        #region Recurring Agreement
        /// <summary>
        /// Every method here returns a list holding the given context when its condition holds and
        /// an empty list otherwise, so the caller prints the section once or not at all.
        /// </summary>
        public IList<ReportingContext> WhenContractHasOnlyLisp(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();
            // Both flags must match exactly. A contract that also has tax-free plans gets an empty
            // list here and is covered by WhenContractHasBothPlans instead.
            if (_hasTaxFreeProduct == false && _hasFlexibleProduct == true)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Both tax-free and flexible plans are present, regardless of any recurring payment
        /// agreement.
        /// </summary>
        public IList<ReportingContext> WhenContractHasBothPlans(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();
            // Only the two flags decide; the Lisp plan count and the recurring agreement play no
            // part.
            if (_hasTaxFreeProduct && _hasFlexibleProduct)
            {
                contextList.Add(context);
            }
            return contextList;
        }

        /// <summary>
        /// Like WhenContractHasBothPlans, but it also needs TELRIVIORecurringPaymentAgreement_Life
        /// to be set.
        /// </summary>
        public IList<ReportingContext> WhenContractHasBothPlansWithRegularOnTaxFree(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();
            // Whenever this returns the context, WhenContractHasBothPlans does too, so both
            // sections can print for the same contract.
            if (_hasTaxFreeProduct && _hasFlexibleProduct && TELRIVIORecurringPaymentAgreement_Life != null)
            {
                contextList.Add(context);
            }
            return contextList;
        }

        /// <summary>
        /// Tax-free plans without flexible plans, and only when
        /// TELRIVIORecurringPaymentAgreement_Life is set.
        /// </summary>
        public IList<ReportingContext> WhenContractOnlyTaxFreeWithRegular(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();
            // With TELRIVIORecurringPaymentAgreement_Life set and tax-free plans present, exactly
            // one of this method and WhenContractHasBothPlansWithRegularOnTaxFree matches,
            // depending on the flexible flag.
            if (_hasTaxFreeProduct && !_hasFlexibleProduct && TELRIVIORecurringPaymentAgreement_Life != null)
            {
                contextList.Add(context);
            }
            return contextList;
        }

        /// <summary>
        /// Picks the plural layout; a count of zero matches neither this method nor
        /// WhenContractOneLispPlan.
        /// </summary>
        public IList<ReportingContext> WhenContractHasMoreThanOneLispPlan(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();

            // For example, a count of 2 gives the plural layout here, and a count of 1 goes to
            // WhenContractOneLispPlan.
            if (_LispProductCount > 1 )
            {
                contextList.Add(context);
            }
           return contextList;
        }

        public IList<ReportingContext> WhenContractOneLispPlan(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();
            // Exactly one plan; counts of 0 and 2 or more both give an empty list.
            if(_LispProductCount == 1)
            {
                contextList.Add(context);
            }
            return contextList;
        }

        /// <summary>
        /// Only Transfer
        /// </summary>
        public IList<ReportingContext> WhenHasTransferOnly(TypedReportingContext<InvestmentProduct> context)
        {
            // Each lookup keeps only the first included agreement of its type, so extra included
            // agreements of the same type are ignored and cannot change which section is chosen.
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            // The as cast also gives null for an included agreement typed Single that is not a
            // SingleAgreement instance, so such an agreement counts as absent.
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();


            // Transfer alone. An included single or recurring agreement alongside it moves the
            // product to one of the combined checks below.
            if (transfer != null && recurring == null && single == null)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Only Single only
        /// </summary>
        public IList<ReportingContext> WhenHasSingleOnly(TypedReportingContext<InvestmentProduct> context)
        {
            // These are the same three lookups as in WhenHasTransferOnly, so all seven checks see
            // the same agreements and their conditions stay mutually exclusive.
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();

            // Excluded agreements are never found by the lookups. So an included single agreement
            // with an excluded recurring agreement still counts as single only.
            if (single != null && recurring == null && transfer == null)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Only Recurring
        /// </summary>
        public IList<ReportingContext> WhenHasRecurringOnly(TypedReportingContext<InvestmentProduct> context)
        {
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();

            // Recurring alone; an included single or transfer agreement on the same product turns
            // this off.
            if (single == null && recurring != null && transfer == null)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Only Transfer and Single
        /// </summary>
        public IList<ReportingContext> WhenHasTransferAndSingle(TypedReportingContext<InvestmentProduct> context)
        {
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();

            // Transfer and single together, with no included recurring agreement.
            if (single != null && transfer != null && recurring == null )
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Only Transfer and Recurring
        /// </summary>
        public IList<ReportingContext> WhenHasTransferAndRecurring(TypedReportingContext<InvestmentProduct> context)
        {
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();

            // Transfer and recurring together, with no included single agreement.
            if (single == null && recurring != null && transfer != null)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Only Single and Recurring
        /// </summary>
        public IList<ReportingContext> WhenHasBothSingleAndRecurring(TypedReportingContext<InvestmentProduct> context)
        {
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();

            // Single and recurring together, with no included transfer agreement.
            if (single != null && recurring != null && transfer == null)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Transfer, Single and Recurring
        /// </summary>
        public IList<ReportingContext> WhenHasTransferAndSingleAndRecurring(TypedReportingContext<InvestmentProduct> context)
        {
            var transfer = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;
            var single = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;
            var recurring = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;
            var contextList = new List<ReportingContext>();

            // All three present. When none of the three types has an included agreement, all seven
            // checks return an empty list.
            if (single != null && recurring != null && transfer != null )
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Tests only the agreement in the context, not the other agreements on its product.
        /// </summary>
        public IList<ReportingContext> WhenTransferExist(TypedReportingContext<Agreement> context)
        {
            var contextList = new List<ReportingContext>();

            // A null entity or one of another agreement type fails the cast and gives an empty
            // list.
            if ((context.Entity as TransferAgreement) != null && (context.Entity as TransferAgreement).Included)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Returns the context only for an included SingleAgreement entity that is not also an
        /// included TransferAgreement; an excluded agreement gives an empty list.
        /// </summary>
        public IList<ReportingContext> WhenSingleExist(TypedReportingContext<Agreement> context)
        {
            var contextList = new List<ReportingContext>();

            //Transfer has first preference
            if ((context.Entity as TransferAgreement) != null && (context.Entity as TransferAgreement).Included == true)
            {

            }
            else
            {
                //Then single
                if ((context.Entity as SingleAgreement) != null && (context.Entity as SingleAgreement).Included)
                {
                    contextList.Add(context);
                }

            }

            return contextList;
        }

        /// <summary>
        /// Only the entity's own Included flag decides; the product flags and other agreements play
        /// no part.
        /// </summary>
        public IList<ReportingContext> WhenRecurringExist(ReportingContext context)
        {
            var contextList = new List<ReportingContext>();

            // This takes a plain ReportingContext rather than a typed Agreement context, so any
            // entity that is not a RecurringAgreement simply gives an empty list.
            if (context.Entity as RecurringAgreement != null && ((RecurringAgreement)context.Entity).Included)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        #endregion 
    }
}
