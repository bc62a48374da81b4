/*
 * Supplies the goal-related section filters, row sources and formatted rate values used by the
 * investment analysis report for education, pre-retirement, voluntary savings and transfer goals.
 * The filter methods return a list that holds either the given context or nothing. They decide
 * using the productType field, the ClientData carried by the context or its parent, or amounts
 * read from the XML. The row methods run a relative XPath from the current node and wrap a clone
 * of each match in a new XmlReportingContext built with the current context. The string methods
 * read rates from XMLRootContext, divide them by 100 and apply the caller's format string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using EvvaRex.FrontOffice.Reporting.IAT;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase 
    {
        #region Reference Repair Methods

        /// <summary>
        /// Returns a one-item list holding the context when SingleAmount, read relative to the
        /// current node, is zero and IOPPremium is non-zero; otherwise it returns an empty list. A
        /// negative IOPPremium also counts as non-zero.
        /// </summary>
        public IList<XmlReportingContext> EducationGoalNotZeroRegularOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            var temSingleAmount = ReportUtils.GetXMLDoubleValue(context.XPath, "SingleAmount");
            // A null read is folded into 0, so a SingleAmount that yields null is treated like an
            // explicit 0 by the test below.
            var singleAmount = (temSingleAmount == null ? 0 : (double)temSingleAmount);

            var temIOPPremium = ReportUtils.GetXMLDoubleValue(context.XPath, "IOPPremium");
            var iopPremium = (temIOPPremium == null ? 0 : (double)temIOPPremium);

            //GoalAmount = 0 and Regular Contributions > 0 				
            if ((singleAmount == 0) && (iopPremium != 0))
            {
                result.Add(context);

            }

            return result;
        }


        /// <summary>
        /// Uses the same reads and null handling as EducationGoalNotZeroRegularOnly, but keeps the
        /// context only when both values are non-zero. For example, SingleAmount 5000 with
        /// IOPPremium 200 passes, while 5000 with a null IOPPremium (read as 0) does not. The two
        /// methods never both keep the same node, since one needs SingleAmount zero and the other
        /// non-zero.
        /// </summary>
        public IList<XmlReportingContext> EducationGoalNotZeroSingleAndRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            var temSingleAmount = ReportUtils.GetXMLDoubleValue(context.XPath, "SingleAmount");
            var singleAmount = (temSingleAmount == null ? 0 : (double)temSingleAmount);

            var temIOPPremium = ReportUtils.GetXMLDoubleValue(context.XPath, "IOPPremium");
            var iopPremium = (temIOPPremium == null ? 0 : (double)temIOPPremium);

            //GoalAmount != 0 and single contribution "+ Regular Contributions >0
            if ((singleAmount != 0) && (iopPremium != 0))
            {
                result.Add(context);

            }

            return result;
        }
        #endregion



		/// <summary>
		/// Reads the education inflation rate from the report root, not from the given context, so
		/// the result is the same for every context. The stored whole percentage is divided by 100
		/// before formatting: 7 becomes 0.07, which a custom format such as "0.0%" renders as
		/// "7.0%". A null read gives 0.
		/// </summary>
		public string EducationInflation(XmlReportingContext context, string formatStr)
        {
            
            var temEducationInflationRate = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Rates/EducationInflation");
            var educationInflationRate = (temEducationInflationRate == null ? 0 : (double)temEducationInflationRate);

            return (educationInflationRate / 100).ToString(formatStr);
        }

        /// <summary>
        /// Compares the education inflation rate with general inflation, both read from the report
        /// root with null taken as 0, then appends the CPI resource after a space. For example, 8
        /// against 6 picks AtARateExceeding and 5 against 6 picks AtARateBelow. The test is exact
        /// on doubles, so only identical values, including both being null, reach the equal-to
        /// branch.
        /// </summary>
        public string EducationIncreaseRate(XmlReportingContext context, string formatStr)
        {
           var temEducationInflationRate = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Rates/EducationInflation");
           var educationInflationRate = (temEducationInflationRate == null ? 0 : (double)temEducationInflationRate);

            var temInflation = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Rates/Inflation");
            var inflation = (temInflation == null ? 0 : (double)temInflation);

            var retStr = new System.Text.StringBuilder();
            if (educationInflationRate > inflation)
            {
                retStr.Append(ReportResources.AtARateExceeding);
            }
            else if (educationInflationRate < inflation)
            {
                retStr.Append(ReportResources.AtARateBelow);
            }
            else
            {
                retStr.Append(ReportResources.AtARateEqualTo);
            }
            retStr.AppendFormat(" {0}", ReportResources.CPI);

            return retStr.ToString();
        }

        /// <summary>
        /// Keeps the context only for the two pre-retirement product types, and only when its
        /// ClientData has a positive GoalAmount. A context object that is null or not ClientData
        /// gives an empty list. PreRetirementGoalIsZero applies the same product test with
        /// GoalAmount exactly 0, so a negative goal passes neither method.
        /// </summary>
        public IList<XmlReportingContext> PreRetirementGoalSummary(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.PreRetirementVoluntary || 
                productType == ProductType.PreRetirementCompulsory)
            {
                var contextData = context.ContextObject as ClientData;
                if ((contextData != null) && (contextData.GoalAmount > 0))
                {
                    result.Add(context);
                }
             }

            return result;
        }

        public IList<XmlReportingContext> PreRetirementGoalIsZero(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.PreRetirementVoluntary ||
                productType == ProductType.PreRetirementCompulsory)
            {
                var contextData = context.ContextObject as ClientData;
                if ((contextData != null) && (contextData.GoalAmount == 0))
                {
                    result.Add(context);
                }
                 
            }

            return result;
        }

        /// <summary>
        /// Unlike the neighbouring pre-retirement filters, this does not check productType: any
        /// context whose ClientData has a positive BudgetAmount is kept.
        /// </summary>
        public IList<XmlReportingContext> PreRetIncTotalBudget(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

                var contextData = context.ContextObject as ClientData;
                if ((contextData != null) && (contextData.BudgetAmount > 0))
                {
                    result.Add(context);
                }

            return result;
        }

        /// <summary>
        /// Yields one child context per Requirement/Budget/SavingsBudgetItem node under the current
        /// node, in document order; with no such nodes the list is empty.
        /// </summary>
        public IList<XmlReportingContext> PreRetIncAnalRow(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>(); ;

            
                var xpression = context.XPath.Compile(@"Requirement/Budget/SavingsBudgetItem");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    // The iterator's Current navigator moves as MoveNext advances, so Clone gives
                    // each child context its own navigator fixed on its item; without it the
                    // stored navigators could all follow the iterator.
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }
            return result;
        }

        /// <summary>
        /// Keeps the context when BudgetAmount is exactly 0, ExtraBudget is positive and the
        /// current node has a Requirement child. It adds a new context over the same navigator,
        /// with the original as second argument, rather than the context itself. A positive
        /// BudgetAmount goes to PreRetIncTotalBudget instead, so at most one of the two methods
        /// matches.
        /// </summary>
        public IList<XmlReportingContext> PreRetIncExtraBudget(XmlReportingContext context)
        {
             List<XmlReportingContext> result = new List<XmlReportingContext>(); 

                var contextData = context.ContextObject as ClientData;
                if ((contextData != null) && (contextData.BudgetAmount == 0) && (contextData.ExtraBudget > 0) && 
                    ReportUtils.NodeExist(context.XPath, "Requirement"))
                {
                    result.Add(new XmlReportingContext(context.XPath, context));
                }

            return result;
        }

        /// <summary>
        /// Yields a cloned child context for each Requirement/InPlace/InplaceItem node under the
        /// current node, and an empty list when there are none.
        /// </summary>
        public IList<XmlReportingContext> RetirementProvisionInplaceRow(XmlReportingContext context)
        {
                List<XmlReportingContext> result = new List<XmlReportingContext>();

                var xpression = context.XPath.Compile(@"Requirement/InPlace/InplaceItem");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }

            return result;
        }

        /// <summary>
        /// Maps the QuestionNo child of the current node to a resource label. Only "1", "5" and "6"
        /// have labels; any other value, including the default returned for an absent node, gives
        /// an empty string. The match is exact text, so " 1" or "01" get no label.
        /// </summary>
        public string GetRetirementProvisionDescr(XmlReportingContext context, string formatStr)
        {
            string descr = ReportUtils.GetXMLStringValue(context.XPath, "QuestionNo", "");
            switch (descr)
            {
                case "1":
                    return ReportResources.PoliciesOrUnitTrusts;
                case "5":
                    return ReportResources.RAPensionFunds;
                case "6":
                    return ReportResources.Other;
                default: 
                    return string.Empty;
            }           
        }


        /// <summary>
        /// Produces FVInPlace child contexts only when ClientData reports a positive
        /// FVInPlaceAmount. With 0, or with a context object that is not ClientData, the XML is not
        /// queried at all.
        /// </summary>
        public IList<XmlReportingContext> RetInPlaceFutureValue(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

                var contextData = context.ContextObject as ClientData;
                if ((contextData != null) && (contextData.FVInPlaceAmount > 0))
                {
                    var xpression = context.XPath.Compile(@"Requirement/FVInPlace");
                    XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                    while (itemNodes.MoveNext())
                    {
                        result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                    }
                }
            return result;

        }
        /// <summary>
        /// The path is relative and has no Requirement prefix, so it lists the InplaceItem children
        /// of whatever node the context is on. Given an FVInPlace context from
        /// RetInPlaceFutureValue, it lists that node's items.
        /// </summary>
        public IList<XmlReportingContext> RetInPlaceFutureValueRow(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

                var xpression = context.XPath.Compile(@"InplaceItem");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }
            return result;
        }

        /// <summary>
        /// PreRetirementVoluntary and NotPreRetirementVoluntary test opposite conditions on
        /// productType, so for any context exactly one of them returns it.
        /// </summary>
        public IList<XmlReportingContext> PreRetirementVoluntary(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.PreRetirementVoluntary)
            {
                result.Add(context);

            }
            return result;
        }

        public IList<XmlReportingContext> PreRetirementCompulsory(XmlReportingContext context)
        {
            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/SellType", "");
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            
            if  ( productType == ProductType.PreRetirementCompulsory)
            {
                result.Add(context);

            }

            return result;
        }
        public IList<XmlReportingContext> NotPreRetirementVoluntary(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType != ProductType.PreRetirementVoluntary)
            {
                result.Add(context);

            }

            return result;
        }

        /// <summary>
        /// Keeps the context for voluntary savings when either GoalAmount or BudgetAmount is
        /// positive; a goal of 0 with a budget of 500 still qualifies.
        /// TransferTaxFreeSavingsGoalSummary runs the same test for the SourceofMoney product type.
        /// </summary>
        public IList<XmlReportingContext> VoluntarySavingsGoalSummary(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.VoluntarySavings)
            {
                var contextData = context.ContextObject as ClientData;

                if ((contextData != null) && (contextData.GoalAmount > 0 || contextData.BudgetAmount > 0))
                {
                    result.Add(context);
                }
            }

            return result;
        }

        public IList<XmlReportingContext> TransferTaxFreeSavingsGoalSummary(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.SourceofMoney)
            {
                var contextData = context.ContextObject as ClientData;

                if ((contextData != null) && (contextData.GoalAmount > 0 || contextData.BudgetAmount > 0))
                {
                    result.Add(context);
                }
            }

            return result;
        }

        #region Reference Repair Methods

        /// <summary>
        /// Reads ClientData from ParentContext rather than from the context itself, so it expects a
        /// nested context whose parent carries the client data. ParentContext is dereferenced
        /// without a null check. For any product type except SourceofMoney, it keeps the context
        /// when there is a single amount but no regular amount.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryGoalNotZeroSingleOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ParentContext.ContextObject as ClientData;
                if ((productType != ProductType.SourceofMoney) && ((contextData != null) && ((contextData.HaveRegularAmount == 0) && (contextData.HaveSingleAmount > 0))))
                {
                    result.Add(context);
                }
            return result;
        }

        /// <summary>
        /// Uses the same parent lookup as VoluntaryGoalNotZeroSingleOnly, but tests for a positive
        /// transfer amount with no regular amount, and does not check productType.
        /// </summary>
        public IList<XmlReportingContext> TransferGoalNotZeroTransferOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ParentContext.ContextObject as ClientData;
            if ((contextData != null) && (contextData.HaveRegularAmount == 0) && (contextData.HaveTransferAmount > 0))
            {
                result.Add(context);
            }
            return result;
        }

        /// <summary>
        /// Needs both the regular and the single amount to be positive on the parent's ClientData,
        /// plus the VoluntarySavings product type. TransferGoalNotZeroSingleAndRegular applies the
        /// same test for SourceofMoney.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryGoalNotZeroSingleAndRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.VoluntarySavings)
            {
                var contextData = context.ParentContext.ContextObject as ClientData;
                if ((contextData != null) && ((contextData.HaveRegularAmount > 0) && (contextData.HaveSingleAmount > 0)))
                {
                    result.Add(context);
                }
            }

            return result;
        }

        public IList<XmlReportingContext> TransferGoalNotZeroSingleAndRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.SourceofMoney)
            {
                var contextData = context.ParentContext.ContextObject as ClientData;
                if ((contextData != null) && ((contextData.HaveRegularAmount > 0) && (contextData.HaveSingleAmount > 0)))
                {
                    result.Add(context);
                }
            }

            return result;
        }

        #endregion
        /// <summary>
        /// For product types other than compulsory pre-retirement and education, a zero GoalAmount
        /// yields one child context per Have node. The GalaxyElite branch is reached only when the
        /// first test fails. GalaxyElite is not an excluded type, so this happens when its
        /// GoalAmount is non-zero, and ProductSelections children are listed instead. Null
        /// ClientData gives an empty list in both branches.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryGoalZero(XmlReportingContext context)
        {
             List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ContextObject as ClientData;
            if ((contextData != null) && 
                ((productType != ProductType.PreRetirementCompulsory) && 
                 (productType != ProductType.Education) &&
                 (contextData.GoalAmount == 0)))
            {
                var xpression = context.XPath.Compile(@"Have");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }

            }
            else if ((contextData != null) && (productType == ProductType.GalaxyElite))
            {
                var xpression = context.XPath.Compile(@"ProductSelections");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }
            }

            return result;
        }


        #region Reference Repair Methods

        /// <summary>
        /// These three filters read ClientData from the context itself, not from the parent, and
        /// split on which Have amounts are positive: regular only, single only, or both. When both
        /// amounts are 0, none of them keeps the context.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryGoalZeroRegularOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ContextObject as ClientData;
            if ((contextData != null) && ((contextData.HaveRegularAmount > 0) && (contextData.HaveSingleAmount == 0)))
            {
                result.Add(context);
            }
            return result;
        }

        public IList<XmlReportingContext> VoluntaryGoalZeroSinlgeOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ContextObject as ClientData;
            if ((contextData != null) && ((contextData.HaveRegularAmount == 0) && (contextData.HaveSingleAmount > 0)))
            {
                result.Add(context);
            }
            return result;
        }

        public IList<XmlReportingContext> VoluntaryGoalZeroSingleAndRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ContextObject as ClientData;
            if ((contextData != null) && ((contextData.HaveRegularAmount > 0) && (contextData.HaveSingleAmount > 0)))
            {
                result.Add(context);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// For compulsory pre-retirement, yields a cloned child context for each Have node whatever
        /// the goal amount. VoluntaryGoalZero and VoluntaryGoalNotZero exclude this product type,
        /// so its Have rows come from here rather than from those two.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryLumpSumInvest(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (productType == ProductType.PreRetirementCompulsory)
            {
                var xpression = context.XPath.Compile(@"Have");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }

            }

            return result;
        }

        /// <summary>
        /// Complements the first branch of VoluntaryGoalZero: it excludes the same product types
        /// but needs a non-zero GoalAmount, which includes negative values. TransferGoalNotZero
        /// applies the identical test and returns the same Have child contexts.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryGoalNotZero(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ContextObject as ClientData;

                if ((contextData != null) &&
                    ((productType != ProductType.PreRetirementCompulsory) &&
                    (productType != ProductType.Education) && (contextData.GoalAmount != 0))
                   )
                {

                    var xpression = context.XPath.Compile(@"Have");
                    XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                    while (itemNodes.MoveNext())
                    {
                        result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                    }

                }

            return result;
        }

        public IList<XmlReportingContext> TransferGoalNotZero(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ContextObject as ClientData;

            if ((contextData != null) &&
                ((productType != ProductType.PreRetirementCompulsory) &&
                (productType != ProductType.Education) && (contextData.GoalAmount != 0))
                )
            {

                var xpression = context.XPath.Compile(@"Have");
                XPathNodeIterator itemNodes = context.XPath.Select(xpression);
                while (itemNodes.MoveNext())
                {
                    result.Add(new XmlReportingContext(itemNodes.Current.Clone(), context));
                }

            }
            return result;
        }

        #region Reference Repair Methods

        /// <summary>
        /// The parent-context counterpart of VoluntaryGoalZeroRegularOnly: it needs a positive
        /// regular amount and a zero single amount, read through ParentContext, which must not be
        /// null.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryGoalNotZeroRegularOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            var contextData = context.ParentContext.ContextObject as ClientData;
            if ((contextData != null) && ((contextData.HaveRegularAmount > 0) && (contextData.HaveSingleAmount == 0)))
            {
                result.Add(context);
            }
            return result;
        }

        /// <summary>
        /// Uses an absolute path, so the flag comes from the document root whichever node the
        /// context is on. The comparison is exact and case-sensitive: only the text "True" keeps
        /// the context, so "true" or "1" yield an empty list.
        /// </summary>
        public IList<XmlReportingContext> GeneralNotesSection(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string genNotes = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ReportGeneralNotes", "");

            if (genNotes == "True")
            {
                result.Add(context);
            }

            return result;
        }


        #endregion

        /// <summary>
        /// Reads the general inflation rate from the report root as text. When the text is numeric,
        /// it is divided by 100 and formatted; for example, "6" becomes 0.06 and shows as "6.00%"
        /// with the format "0.00%". Text that is not numeric is returned as read, without
        /// formatting. The methods below follow the same steps for their own ProductSelector nodes.
        /// </summary>
        public string InflationPercentage(XmlReportingContext context, string formatStr)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Rates/Inflation", "");
            if (ReportUtils.IsNumber(value))
            {
                // double.Parse reads the text using the current culture's number format.
                value = (double.Parse(value) / 100).ToString(formatStr);
            }
            return value;
        }

        /// <summary>
        /// Reads ProductSelector/Inflation directly, not the Rates/Inflation node used by
        /// InflationPercentage, so the two methods can show different values.
        /// </summary>
        public string IncProdInflation(XmlReportingContext context, string formatStr)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Inflation", "");
            if (ReportUtils.IsNumber(value))
            {
                value = (double.Parse(value) / 100).ToString(formatStr);
            }
            return value;
        }
        
        public string IncProdFundReturn(XmlReportingContext context, string formatStr)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/FundReturn", "");
            if (ReportUtils.IsNumber(value))
            {
                value = (double.Parse(value) / 100).ToString(formatStr);
            }
            return value;
        }
      
        public string IncProdRIY(XmlReportingContext context, string formatStr)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RIY", "");
            if (ReportUtils.IsNumber(value))
            {
                value = (double.Parse(value) / 100).ToString(formatStr);
            }
            return value;
        }

        public string IncProdNetRealReturn(XmlReportingContext context, string formatStr)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/NetRealReturn", "");
            if (ReportUtils.IsNumber(value))
            {
                value = (double.Parse(value) / 100).ToString(formatStr);
            }
            return value;
        }

        /// <summary>
        /// Applies the same text-to-percentage steps as InflationPercentage, to the Rates/Growth
        /// node.
        /// </summary>
        public string GrowthPercentage(XmlReportingContext context, string formatStr)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Rates/Growth", "");
            if (ReportUtils.IsNumber(value))
            {
                value = (double.Parse(value) / 100).ToString(formatStr);
            }
            return value;
        }
      
        /// <summary>
        /// Maps the Description child of the current node to a label. Only the exact texts
        /// "Policies" and "Other" are recognised; anything else, including different casing,
        /// returns an empty string.
        /// </summary>
        public string GetFutureValueInplaceDescr(XmlReportingContext context, string formatStr)
        {
            string descr = ReportUtils.GetXMLStringValue(context.XPath, "Description", "");
            switch (descr)
            {
                case "Policies":
                    return ReportResources.Policies;
                case "Other":
                    return ReportResources.Other;
                default:
                    return string.Empty;
            }
        }

    }
}
