/*
 * Decides which report sections appear and how often, for the quote XML behind an investment
 * analysis report. Each public method takes an XmlReportingContext and returns either text or a
 * list of contexts. The list is empty when its condition fails, holds the incoming context once
 * when it passes, or holds one child context per matching XML node. Conditions read report state
 * (SourceOfMoney, productType, productCode, goal, IsAfrikaans) or query the quote XML, either
 * relative to the context's navigator or from the document root via XMLRootContext. Fund-level
 * checks expect a ProductSelection node and find its Product under /Quote/Contracts by matching
 * ProductUniqueID to the product's UniqueID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Windows.Forms;

using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.FrontOffice.Reporting.IAT;


namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        #region View Dependent Methods

        public IList<XmlReportingContext> NotSourceOfMoney2(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            // Exact string comparison, so this is the complement of any check that passes only on
            // "2".
            if (SourceOfMoney != "2")
                contextList.Add(context);

            return contextList;
        }

        public IList<XmlReportingContext> SourceOfMoney4or8(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            if (SourceOfMoney == "4" || SourceOfMoney == "8")
                contextList.Add(context);

            return contextList;
        }

        public IList<XmlReportingContext> SourceProvident(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            // For the GalaxyElite INVESTOR combination, SourceOfMoney is ignored and only the
            // selection's SellType decides. For example, SellType "PRESPRO" passes even when
            // SourceOfMoney is "8".
            if (productType == ProductType.GalaxyElite && productCode == "INVESTOR")
            {
                string sellType = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/SellType", "");

                if (sellType == "PRESPRO")
                    contextList.Add(context);
            }
            else if (SourceOfMoney == "4" || SourceOfMoney == "2")
                contextList.Add(context);

            return contextList;
        }

        public IList<XmlReportingContext> SourcePension(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            // Mirrors SourceProvident, but matches SellType "PRESPEN". In the other branch it
            // accepts "8" or "2" instead of "4" or "2".
            if (productType == ProductType.GalaxyElite && productCode == "INVESTOR")
            {
                string sellType = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/SellType", "");

                if (sellType == "PRESPEN")
                    contextList.Add(context);
            }
            else if (SourceOfMoney == "8" || SourceOfMoney == "2")
                contextList.Add(context);
            return contextList;
        }

        public IList<XmlReportingContext> GalaxyIncomePlan(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            // Uses the goal field, not the Goal element that InvestmentIncomePlanning reads from
            // the XML. NotGalaxyIncomePlan is its exact complement.
            if (goal == "9")
                contextList.Add(context);

            return contextList;
        }

        public IList<XmlReportingContext> NotGalaxyIncomePlan(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            if (goal != "9")
                contextList.Add(context);

            return contextList;
        }

        public IList<XmlReportingContext> HasRegularProducts(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            string nodeName = "";

            // When goal is "8", selections are chosen by the selector's ScheduledSelected flag
            // rather than by premium type. String.Format with no arguments returns the pattern
            // unchanged.
            if (goal == "8")
            {
                nodeName = String.Format(@"/Quote/Advice/AdviceRecord/ProductSelector[ScheduledSelected='True']/ProductSelections/ProductSelection");
            }
            else
            {
                nodeName = String.Format(@"/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']");
            }



            // The path is absolute, so it is evaluated from the root of the document the context
            // navigator belongs to, not from the context node.
            XPathExpression xpath = context.XPath.Compile(nodeName);

            XPathNodeIterator iter = context.XPath.Select(xpath);

            // Only the first match is used, so the result holds at most one child context,
            // positioned on the first qualifying ProductSelection. Clone keeps that position fixed
            // independently of the iterator.
            if (iter.MoveNext())
            {
                fundContextList.Add(new XmlReportingContext(iter.Current.Clone(), context));
            }

            return fundContextList;
        }

        public IList<XmlReportingContext> HasLumpSumProducts(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            // HasTransferProducts runs the same query under the opposite productType test. For a
            // given report, at most one of the two can return a context.
            if (productType != ProductType.SourceofMoney) //If not transfer/salesmoney
            {
                string nodeName = "";

                // The goal "8" case filters on SingleSelected, mirroring ScheduledSelected in
                // HasRegularProducts.
                if (goal == "8")
                {
                    nodeName = String.Format(@"/Quote/Advice/AdviceRecord/ProductSelector[SingleSelected='True']/ProductSelections/ProductSelection");
                }
                else
                {
                    nodeName = String.Format(@"/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Single']");
                }



                XPathExpression xpath = context.XPath.Compile(nodeName);

                XPathNodeIterator iter = context.XPath.Select(xpath);

                if (iter.MoveNext())
                {
                    fundContextList.Add(new XmlReportingContext(iter.Current.Clone(), context));
                }


            }
            return fundContextList;
        }

        public IList<XmlReportingContext> HasTransferProducts(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            // Same query and single-result rule as HasLumpSumProducts, but only when productType
            // is SourceofMoney.
            if (productType == ProductType.SourceofMoney)
            {
                string nodeName = "";

                if (goal == "8")
                {
                    nodeName = String.Format(@"/Quote/Advice/AdviceRecord/ProductSelector[SingleSelected='True']/ProductSelections/ProductSelection");
                }
                else
                {
                    nodeName = String.Format(@"/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Single']");
                }



                XPathExpression xpath = context.XPath.Compile(nodeName);

                XPathNodeIterator iter = context.XPath.Select(xpath);

                if (iter.MoveNext())
                {
                    fundContextList.Add(new XmlReportingContext(iter.Current.Clone(), context));
                }


            }
            return fundContextList;
        }

        /// <summary>
        /// Returns the resource text for the SourceofMoney product type and an empty string for
        /// every other type.
        /// </summary>
        public string IsTransferStrategy(XmlReportingContext context)
        {
            if (productType == ProductType.SourceofMoney)
            {
                return ReportResources.Transfer_Investment_Strategy;
            }

            return string.Empty;
        }

        #region Product Selection Regular


        /// <summary>
        /// Returns one child context per Regular-premium selection that belongs to the current
        /// client.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> selectionList = new List<XmlReportingContext>();

            //This is only applicable to a single client request
            ClientData clientData = context.ContextObject as ClientData;

            // Without ClientData in ContextObject the result is empty, whatever the XML holds.
            if (clientData != null)
            {
                //Filter the selections by client
                string nodeName = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']";

                // Queries from the document root rather than from the incoming context, so it sees
                // every Regular selection in the quote.
                XPathExpression xpath = XMLRootContext.XPath.Compile(nodeName);

                XPathNodeIterator iter = XMLRootContext.XPath.Select(xpath);

                while (iter.MoveNext())
                {
                    int? iterClientid = ReportUtils.GetXMLIntValue(iter.Current, "ClientID");
                    // A selection with no ClientID is treated as shared and is included for every
                    // client. One with a ClientID is included only on an exact match. For example,
                    // with client 5 and selections tagged 5, untagged and 7, the first two are
                    // returned.
                    if (iterClientid == null)
                        {
                            XmlReportingContext fundContext = new XmlReportingContext(iter.Current.Clone(), context);
                            // ContextObject is set on each child so nested checks such as
                            // LearnerHasFunds still find the ClientData.
                            fundContext.ContextObject = context.ContextObject;
                            selectionList.Add(fundContext);
                        }
                        else
                        {
                            if (iterClientid.Value == clientData.ClientID.Value)
                            {
                                XmlReportingContext fundContext = new XmlReportingContext(iter.Current.Clone(), context);
                                fundContext.ContextObject = context.ContextObject;
                                selectionList.Add(fundContext);
                            }

                        }
                    

                    }
            }

            return selectionList;
        }
        #endregion

        #region Product Selection Single

        /// <summary>
        /// Same client filtering as ProductSelectionRegular, applied to Single-premium selections.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionSingle(XmlReportingContext context)
        {
            List<XmlReportingContext> selectionList = new List<XmlReportingContext>();

            //This is only applicable to a single client request
            ClientData clientData = context.ContextObject as ClientData;

            if (clientData != null)
            {
                //Filter the selections by client
                string nodeName = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Single']";

                XPathExpression xpath = XMLRootContext.XPath.Compile(nodeName);

                XPathNodeIterator iter = XMLRootContext.XPath.Select(xpath);

                while (iter.MoveNext())
                {
                    // Missing ClientID means the selection is shared; otherwise it must equal the
                    // current client's ID.
                    int? iterClientid = ReportUtils.GetXMLIntValue(iter.Current, "ClientID");
                    if (iterClientid == null)
                    {
                        XmlReportingContext fundContext = new XmlReportingContext(iter.Current.Clone(), context);
                        fundContext.ContextObject = context.ContextObject;
                        selectionList.Add(fundContext);
                    }
                    else
                    {
                        if (iterClientid.Value == clientData.ClientID.Value)
                        {
                            XmlReportingContext fundContext = new XmlReportingContext(iter.Current.Clone(), context);
                            fundContext.ContextObject = context.ContextObject;
                            selectionList.Add(fundContext);
                        }

                    }


                }
            }

            return selectionList;
        }
        #endregion

        #region Investment Income Planning

        /// <summary>
        /// Expects a ProductSelection navigator. It reads ProductUniqueID from that selection's
        /// first option path and returns a clone of the first Product whose UniqueID equals it, or
        /// null when none matches.
        /// </summary>
        private XPathNavigator GetProductNodeFromSelectionNode(XPathNavigator nav)
        {
            string productID = ReportUtils.GetXMLStringValue(nav, "ProductOptions/ProductOption/ProductUniqueID", "");

            // The ID is placed between single quotes in the XPath, so a value containing a quote
            // character would make the expression invalid.
            string nodeName = String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']", productID);

            XPathExpression xpath = XMLRootContext.XPath.Compile(nodeName);

            XPathNodeIterator iter = XMLRootContext.XPath.Select(xpath);

            if (iter.MoveNext())
            {
                return iter.Current.Clone();
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetProductNodeFromSelectionNode, but the ID comes from a ProductID child
        /// of the context node.
        /// </summary>
        private XPathNavigator GetProductNodeFromRationaleNode(XmlReportingContext context)
        {
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");

            string nodeName = String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']", productID);

            XPathExpression xpath = XMLRootContext.XPath.Compile(nodeName);

            XPathNodeIterator iter = XMLRootContext.XPath.Select(xpath);

            if (iter.MoveNext())
            {
                return iter.Current.Clone();
            }

            return null;
        }

        public IList<XmlReportingContext> InvestmentIncomePlanning(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            // The leading // searches from the document root for any Advice/AdviceRecord/Goal, so
            // the result does not depend on where the context node sits.
            string goalField = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/Goal", "");
            if (goalField != null)
            {
                // Goals "8" and "9" pass here. OtherGoals accepts "1", "3" and "7", so a value
                // such as "2" passes neither.
                if (goalField == "8" || goalField == "9")
                {
                    contextList.Add(context);
                }
            }

            return contextList;
        }

        public IList<XmlReportingContext> OtherGoals(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            string goalField = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/Goal", "");
            if (goalField != null)
            {
                if (goalField == "1" || goalField == "3" || goalField == "7")
                {
                    contextList.Add(context);
                }
            }

            return contextList;
        }

        public IList<XmlReportingContext> IsElevator(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();


            // The variable holds a ProductCode, not a SellType. It is read from the document root,
            // so the result is the same for every context passed in.
            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode", "");

            // Exact, case-sensitive match against five codes, including variants with a trailing
            // underscore. NotElevator tests the same five with the opposite outcome.
            if (sellType == "FLEXINV_ELEVATOR" || sellType == "FLEXINV_ED_ELEVATOR" || sellType == "FLEXINV_RA_ELEVATOR" || sellType=="FLEXINV_ELEVATOR_" || sellType == "FLEXINV_ED_ELEVATOR_")
                contextList.Add(context);


            return contextList;
        }

        public IList<XmlReportingContext> NotElevator(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode", "");

            // Complement of IsElevator: any code not in the five, including an empty result,
            // passes.
            if (sellType != "FLEXINV_ELEVATOR" && sellType != "FLEXINV_ED_ELEVATOR" && sellType != "FLEXINV_RA_ELEVATOR" && sellType != "FLEXINV_ELEVATOR_" && sellType != "FLEXINV_ED_ELEVATOR_")
                contextList.Add(context);


            return contextList;
        }

        public IList<XmlReportingContext> IsOptimal(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode", "");

            // IsOptimalOnly accepts only "OPTIINV", so it passes on a subset of the cases that
            // pass here.
            if (sellType == "OPTIINV" || sellType == "TELRIVIO" || sellType == "TELRIVIO_")
                contextList.Add(context);


            return contextList;
        }

        public IList<XmlReportingContext> IsOptimalOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode", "");

            if (sellType == "OPTIINV")
                contextList.Add(context);


            return contextList;
        }
        public IList<XmlReportingContext> NotOptimal(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode", "");

            // Complement of IsOptimal over the same three codes.
            if (sellType != "OPTIINV" && sellType != "TELRIVIO" && sellType != "TELRIVIO_")
                contextList.Add(context);


            return contextList;
        }

        /// <summary>
        /// Passes the selection context through once when its product has at least one fund with
        /// nonzero Premium and a FundInfo Rating of 1, 2 or 3.
        /// </summary>
        public IList<XmlReportingContext> MatchedFunds(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            // If the selection's product cannot be found, the result is empty.
            if (productNode == null) return fundContextList;

            // Under XPath 1.0, a Fund with no Premium element fails Premium != 0. A FundInfo with
            // no Rating fails both this filter and the != filter in UnMatchedFunds, so it appears
            // in neither set.
            string nodeName = @"Funds/Fund[Premium != 0]/FundInfo[Rating='1' or Rating='2' or Rating='3']";

            XPathExpression xpath = productNode.Compile(nodeName);

            XPathNodeIterator iter = productNode.Select(xpath);

            if (iter.MoveNext())
            {
                fundContextList.Add(context);
            }
            return fundContextList;
        }

        public IList<XmlReportingContext> HasFunds(XmlReportingContext context)
        {
            // Unlike the rating checks, this does not test productNode for null before handing it
            // to ReportUtils.GetNodes.
            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            string nodeName = @"Funds/Fund[Premium != 0]";

            XPathNodeIterator iter = ReportUtils.GetNodes(productNode, nodeName);

            if (iter.MoveNext())
            {
                fundContextList.Add(context);
            }
            return fundContextList;
        }

        /// <summary>
        /// Requires both a funded product, as in HasFunds, and ClientData in ContextObject marked
        /// as a learner.
        /// </summary>
        public IList<XmlReportingContext> LearnerHasFunds(XmlReportingContext context)
        {
            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            string nodeName = @"Funds/Fund[Premium != 0]";

            XPathNodeIterator iter = ReportUtils.GetNodes(productNode, nodeName);

            if (iter.MoveNext())
            {
                // ClientData is checked only after a fund is found, so a missing ClientData simply
                // yields an empty list.
                ClientData clientData = context.ContextObject as ClientData;

                if (clientData != null && clientData.ClientIsLearner)
                    fundContextList.Add(context);

            }
            return fundContextList;
        }

        public IList<XmlReportingContext> UnMatchedFunds(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            if (productNode == null) return fundContextList;

            // The != comparisons use XPath node-set semantics: a FundInfo passes only if it has a
            // Rating other than 1, 2 and 3.
            string nodeName = @"Funds/Fund[Premium != 0]/FundInfo[Rating!='1' and Rating!='2' and Rating!='3']";

            XPathExpression xpath = productNode.Compile(nodeName);

            XPathNodeIterator iter = productNode.Select(xpath);

            if (iter.MoveNext())
            {
                fundContextList.Add(context);
            }
            return fundContextList;
        }

        /// <summary>
        /// Produces one child context per matched FundInfo rather than a single pass-through. Each
        /// child is positioned on the FundInfo node, which is where FundName reads its name fields.
        /// </summary>
        public IList<XmlReportingContext> MatchedFundRow(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            if (productNode == null) return fundContextList;

            string nodeName = @"Funds/Fund[Premium != 0]/FundInfo[Rating='1' or Rating='2' or Rating='3']";

            XPathExpression xpath = productNode.Compile(nodeName);

            XPathNodeIterator iter = productNode.Select(xpath);

            // Loops over every match, unlike MatchedFunds, which stops at the first.
            while (iter.MoveNext())
            {
                fundContextList.Add(new XmlReportingContext(iter.Current.Clone(), context));
            }
            return fundContextList;
        }

        /// <summary>
        /// Row form of UnMatchedFunds: one child context per FundInfo whose Rating is present and
        /// outside 1, 2 and 3.
        /// </summary>
        public IList<XmlReportingContext> UnMatchedFundRow(XmlReportingContext context)
        {
            List<XmlReportingContext> fundContextList = new List<XmlReportingContext>();

            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            if (productNode == null) return fundContextList;

            string nodeName = @"Funds/Fund[Premium != 0]/FundInfo[Rating!='1' and Rating!='2' and Rating!='3']";

            XPathExpression xpath = productNode.Compile(nodeName);

            XPathNodeIterator iter = productNode.Select(xpath);

            while (iter.MoveNext())
            {
                fundContextList.Add(new XmlReportingContext(iter.Current.Clone(), context));
            }
            return fundContextList;
        }

        /// <summary>
        /// Reads FundName_AFR or FundName relative to the context node, typically a FundInfo from
        /// the row methods. fmtString is passed in the position that other calls fill with their
        /// default value.
        /// </summary>
        public string FundName(XmlReportingContext context, string fmtString)
        {
            if (this.IsAfrikaans)
                return ReportUtils.GetXMLStringValue(context.XPath, "FundName_AFR", fmtString);
            else
                return ReportUtils.GetXMLStringValue(context.XPath, "FundName", fmtString);

        }

        public IList<XmlReportingContext> IsNewFundSelector(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();

            // Read relative to the context, so this expects a ProductSelection node. Only the
            // exact text "True" passes; "true" does not.
            string fieldValue = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/NewFundSelector", "");
            if ("True" == fieldValue)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// The flag lives on the linked Product's RiskProfiler, not on the selection. A missing
        /// product returns empty.
        /// </summary>
        public IList<XmlReportingContext> IsAdvancedBuilder(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();
            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            if (productNode == null) return contextList;

            string fieldValue = ReportUtils.GetXMLStringValue(productNode, "RiskProfiler/AdvancedBuilder", "");
            if ("True" == fieldValue)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        public IList<XmlReportingContext> NotAdvancedBuilder(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();
            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            // A missing product returns empty here too, so IsAdvancedBuilder and
            // NotAdvancedBuilder can both be empty. When the product exists, any value other than
            // "True", including none, passes.
            if (productNode == null) return contextList;

            string fieldValue = ReportUtils.GetXMLStringValue(productNode, "RiskProfiler/AdvancedBuilder", "");
            if ("True" != fieldValue)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Needs an explicit "False": either AdvancedBuilder on the product, checked first, or
        /// NewFundSelector on the selection. For example, AdvancedBuilder "True" with
        /// NewFundSelector "False" passes, while both missing gives an empty list.
        /// </summary>
        public IList<XmlReportingContext> NotAdvancedBuilderOrNotNewFund(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();
            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            if (productNode == null) return contextList;

            string fieldValueAB = ReportUtils.GetXMLStringValue(productNode, "RiskProfiler/AdvancedBuilder", "");
            if ("False" == fieldValueAB)
            {
                contextList.Add(context);
                // Returning here keeps the context from being added a second time when
                // NewFundSelector is also "False".
                return contextList;
            }

            string fieldValue = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/NewFundSelector", "");
            if ("False" == fieldValue)
            {
                contextList.Add(context);
            }

            return contextList;
        }

        /// <summary>
        /// Passes only when AdvancedBuilder and NewFundSelector are both exactly "True". Missing
        /// values fail here and also fail NotAdvancedBuilderOrNotNewFund, so neither may show.
        /// </summary>
        public IList<XmlReportingContext> AdvancedBuilderAndNewFund(XmlReportingContext context)
        {
            List<XmlReportingContext> contextList = new List<XmlReportingContext>();
            XPathNavigator productNode = GetProductNodeFromSelectionNode(context.XPath);

            if (productNode == null) return contextList;

            string fieldValueAB = ReportUtils.GetXMLStringValue(productNode, "RiskProfiler/AdvancedBuilder", "");
            if ("True" == fieldValueAB)
            {
                string fieldValue = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/NewFundSelector", "");
                if ("True" == fieldValue)
                {
                    contextList.Add(context);
                }
            }

            return contextList;
        }

        #endregion

        #endregion

    }
}
