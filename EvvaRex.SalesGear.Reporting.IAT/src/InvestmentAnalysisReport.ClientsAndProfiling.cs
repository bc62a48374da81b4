/*
 * Supplies text values and context lists to a report built from a quote XML document, reading
 * mostly through XPath queries against the root navigator. String methods take a context and a
 * format string and return text. List methods return an empty list when a condition fails, the
 * given context when it holds, or one new context per matching node. NextClient attaches a
 * ClientData to each context it builds, and ClientHasRegular, ClientHasSingle, Learner,
 * LearnerName, ClientFirstNames and ClientAge read that object back. The RiskProfile methods for
 * regular, single and transfer premiums write the CalcProfileUsedOnScheduled and
 * CalcProfileUsedOnSingle fields, so the CalcProfileWas checks must run after them and only see
 * the value left by the most recent call.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using System.Xml.XPath;
using FundsUtilityDomain = EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.FrontOffice.Reporting.IAT;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using System.Collections;
using System.Data;
using EvvaRex.SalesGear.Domain.Work;

namespace EvvaRex.SalesGear.Reporting.IAT
{
	public partial class InvestmentAnalysisReport : IATBase
	{
		#region Extension methods

        public string Intermediary(XmlReportingContext context, string formatStr)
        {
            // Channel is read from the root document, not from the context argument. Exactly "AFD"
            // gives the Agent label, and any other value gives the Adviser label, including the
            // empty default used when the node is missing.
            string Channel = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/Channel", "");
            if (Channel == "AFD")
            {
                return ReportResources.Agent;
            }
            return ReportResources.Adviser;
        }
         
        public string PreparersName(XmlReportingContext context, string formatStr)
        {
            // Both parts default to empty, so a missing part still leaves the separating space:
            // FirstNames "A B" with no Surname gives "A B ". formatStr is not used.
            string FirstNames = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string Surname = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            string name = string.Format("{0} {1}", FirstNames, Surname);
            return name;
        }

        public string AdviserDetails(XmlReportingContext context, string formatStr)
        {
            string FirstNames = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string Surname = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            string BrokerageName = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BrokerageName", "");
            string ContactNumber = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/ContactNumbers/ClientContactNumber/ContactNumber", "");
            string Email = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/EMailAddresses/ClientEMailAddress/Address", "");
            string FAIS = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/FAISNo", "");
            // Each part is appended as its own line ending in "\n", so the result always ends with
            // a newline.
            StringBuilder description = new StringBuilder();
            // The brokerage, email and FAIS lines are left out when their value is empty. The name
            // and phone lines are always written, so a missing number still prints the bare "+27
            // (0) " prefix.
            if (BrokerageName != string.Empty)
            {
                description.AppendFormat("{0}\n", BrokerageName);
            }
            description.AppendFormat("{0} {1}\n", FirstNames, Surname);
            // The stored number is placed after the fixed country prefix exactly as stored, with
            // no reformatting or stripping of a leading zero.
            description.AppendFormat("+27 (0) {0}\n", ContactNumber);
            if (Email != string.Empty)
            {
                description.AppendFormat("{0}\n", Email);
            }
            if (FAIS != string.Empty)
            {
                description.AppendFormat("{0}: {1}\n", ReportResources.FAISNumber, FAIS);
            }
            return description.ToString();
        } 

        public IList<XmlReportingContext> ClientHasRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // ContextObject must be a ClientData, as set by NextClient. With any other context the
            // list is returned empty without running the query.
            ClientData clientData = context.ContextObject as ClientData;
            if (clientData != null)
            {
                string productXPath = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']";
                XPathExpression productExpr = base.XMLRootContext.XPath.Compile(productXPath);
                XPathNodeIterator productIter = base.XMLRootContext.XPath.Select(productExpr);
                // At most one context is returned: the loop stops at the first Regular selection
                // that either has no ClientID or has the current client's ID, in document order.
                while (productIter.MoveNext())
                {
                    int? productClientID = ReportUtils.GetXMLIntValue(productIter.Current, "ClientID");
                    // A selection without a ClientID is taken to apply to whichever client is
                    // being processed.
                    if (!productClientID.HasValue)
                    {
                        // Clone gives the new context its own navigator position, which stays
                        // fixed while the iterator moves on.
                        XmlReportingContext newContext = new XmlReportingContext(productIter.Current.Clone(), context);

                        // The ClientData is carried into the child context so methods evaluated
                        // under it still see the same client.
                        newContext.ContextObject = context.ContextObject;

                        ret.Add(newContext);
                        break;
                    }
                    else if (productClientID.Value == clientData.ClientID.Value)
                    {
                        XmlReportingContext newContext = new XmlReportingContext(productIter.Current.Clone(), context);

                        newContext.ContextObject = context.ContextObject;

                        ret.Add(newContext);
                        break;
                    }
                }
            }
            return ret;
        }

        public IList<XmlReportingContext> ClientHasSingle(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // Same matching as ClientHasRegular, but over selections whose HavePremiumType is
            // 'Single'. It returns at most one context and needs a ClientData on the context.
            ClientData clientData = context.ContextObject as ClientData;
            if (clientData != null)
            {
                string productXPath = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Single']";
                XPathExpression productExpr = base.XMLRootContext.XPath.Compile(productXPath);
                XPathNodeIterator productIter = base.XMLRootContext.XPath.Select(productExpr);
                while (productIter.MoveNext())
                {
                    int? productClientID = ReportUtils.GetXMLIntValue(productIter.Current, "ClientID");
                    if (!productClientID.HasValue)
                    {
                        XmlReportingContext newContext = new XmlReportingContext(productIter.Current.Clone(), context);

                        newContext.ContextObject = context.ContextObject;

                        ret.Add(newContext);
                        break;
                    }
                    else if (productClientID.Value == clientData.ClientID.Value)
                    {
                        XmlReportingContext newContext = new XmlReportingContext(productIter.Current.Clone(), context);

                    newContext.ContextObject = context.ContextObject;

                    ret.Add(newContext);
                        break;
                    }
                }
            }
            return ret;
        }

        public string ContractClientTaxRate(XmlReportingContext context, string formatStr)
        {
            // The predicate matches any Client whose ClientID equals one of the advice clients'
            // IDs, and only one TaxRate value is read.
            string taxRateText = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Clients/Client[ClientID=/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient/ClientID]/TaxRate", "");
            double taxRatePerc = 0.0d;
            if (ReportUtils.IsNumber(taxRateText))
            {
                // The stored percentage is divided by 100 so percent format strings print it
                // correctly: "45" becomes 0.45, which "P0" renders as 45 per cent.
                taxRatePerc = double.Parse(taxRateText) / 100;
            }
            // Missing or non-numeric text falls back to 0.0, so the result is always a formatted
            // number.
            return taxRatePerc.ToString(formatStr);
        }

        public IList<XmlReportingContext> SingleClient(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // numberOfClients is a field of the class. With zero clients, both this method and
            // MultipleClients return an empty list.
            if (numberOfClients == 1)
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> MultipleClients(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            if (numberOfClients > 1)
            {
                ret.Add(context);
            }
            return ret;
        }

        public string ClientNames(XmlReportingContext context, string formatStr)
        {
            StringBuilder text = new StringBuilder();
            // The path is absolute, so the result does not depend on where the context navigator
            // is positioned.
            string clientXPath = "/Quote/Clients/Client[ClientID=/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient/ClientID]";
            XPathExpression clientExpr = context.XPath.Compile(clientXPath);
            XPathNodeIterator clientIter = context.XPath.Select(clientExpr);
            while (clientIter.MoveNext())
            {

                // TitleText is used as a key into resMgr, so the printed title is the resource
                // text for that key rather than the stored value.
                string title = resMgr.GetString(ReportUtils.GetXMLStringValue(clientIter.Current, "TitleText", ""));
                string initials = ReportUtils.GetXMLStringValue(clientIter.Current, "Initials", "");
                string surname = ReportUtils.GetXMLStringValue(clientIter.Current, "Surname", "");
                string fullName = string.Format("{0} {1} {2}", title, initials, surname);

                // Names are joined with ", ". Two matching clients give "title initials surname,
                // title initials surname", and no match gives an empty string.
                if (text.Length > 0)
                {
                    text.Append(", ");
                }
                text.Append(fullName);
            }
            return text.ToString();
        }

        public IList<XmlReportingContext> AdviceClients(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string adviceClientXPath = "/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient";
            XPathExpression adviceClientExpr = base.XMLRootContext.XPath.Compile(adviceClientXPath);
            XPathNodeIterator adviceCLientIter = base.XMLRootContext.XPath.Select(adviceClientExpr);
            while (adviceCLientIter.MoveNext())
            {
                // These contexts get no ContextObject. The ClientData-based methods therefore
                // return empty lists or blank text when evaluated beneath them.
                ret.Add(new XmlReportingContext(adviceCLientIter.Current.Clone(), context));
            }
            return ret;
        }

        public string ClientTaxRate(XmlReportingContext context, string formatStr)
        {
            // The path has no filter on the client. Unlike ContractClientTaxRate, non-numeric or
            // missing text is returned unchanged rather than as zero: "" stays "".
            string taxRateText = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "/Quote/Clients/Client/TaxRate", "");
            if (ReportUtils.IsNumber(taxRateText))
            {
                taxRateText = (double.Parse(taxRateText) / 100).ToString(formatStr);
            }
            return taxRateText;
        }

        public IList<XmlReportingContext> NextClient(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            // One context is built per EducationClient under Learners. Each gets a ClientData
            // created from the root navigator and the learner node, with true as the third
            // argument.
            XPathNodeIterator learnersIter = ReportUtils.GetNodes(base.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Learners/EducationClient");
            while (learnersIter.MoveNext())
            {
                XmlReportingContext clientContext = new XmlReportingContext(learnersIter.Current.Clone(), context);
                // The ClientData is built from the current node before MoveNext advances the
                // iterator.
                ClientData clientData = new ClientData(base.XMLRootContext.XPath, learnersIter.Current, true);

                clientContext.ContextObject = clientData;

                ret.Add(clientContext);
            }

            // Only when there are no learners does it fall back to one context per ProductSelector
            // node, passing false as the third argument. A quote with learners never yields
            // ProductSelector contexts.
            if (ret.Count == 0)
            {
                learnersIter = ReportUtils.GetNodes(base.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector");
                while (learnersIter.MoveNext())
                {
                    XmlReportingContext clientContext = new XmlReportingContext(learnersIter.Current.Clone(), context);
                    ClientData clientData = new ClientData(base.XMLRootContext.XPath, learnersIter.Current, false);

                    clientContext.ContextObject = clientData;

                    ret.Add(clientContext);
                }
            }

            return ret;
        }

        public IList<XmlReportingContext> Learner(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            ClientData clientData = context.ContextObject as ClientData;
            // The given context is passed through unchanged only when a ClientData is attached and
            // its ClientIsLearner is set.
            if (clientData != null && clientData.ClientIsLearner)
            {
                ret.Add(context);
            }

            return ret;
        }

        /// <summary>
        /// Provides client name string
        /// </summary>
        public string LearnerName(XmlReportingContext context, string formatStr)
        {
            // Builds the name from the attached ClientData's FirstNames and ClientSurname. Without
            // a ClientData it returns an empty string.
            ClientData clientData = context.ContextObject as ClientData;
            if (clientData != null)
            {
                return string.Format("{0} {1}", clientData.FirstNames, clientData.ClientSurname);
            }
            return string.Empty;
        }

        /// <summary>
        /// Provides advice client data for pre-retirement products
        /// </summary>
        public IList<XmlReportingContext> PreRetirementClientInfo(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // productType is a field of the class. For the two pre-retirement types, the result
            // comes from AdviceClient called with the root context, not the argument. For any
            // other type, the empty list is returned.
            if (productType == IATBase.ProductType.PreRetirementCompulsory || productType == IATBase.ProductType.PreRetirementVoluntary)
            {
                return AdviceClient(base.XMLRootContext);
            }

            return ret;
        }

        public string ClientFirstNames(XmlReportingContext context, string fmtString)
        {
            // Returns blank when no ClientData is attached. fmtString is not used.
            ClientData clientData = context.ContextObject as ClientData;
            if (clientData != null)
            {
                return clientData.FirstNames;
            }
            return string.Empty;
        }

        public string ClientAge(XmlReportingContext context, string fmtString)
        {
            ClientData clientData = context.ContextObject as ClientData;
            if (clientData != null)
            {
                // ALB is formatted with the supplied format string, and an empty string is
                // returned when no ClientData is attached.
                return clientData.ALB.ToString(fmtString);
            }
            return string.Empty;
        }

        public string RetirementAge(XmlReportingContext context, string formatStr)
        {
            // The raw text is returned unformatted, or "" when the node is missing.
            string age = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RetirementAge", "");
            return age;
        }

        public string RiskOrInvestmentObjectiveProfile(XmlReportingContext context, string formatStr)
        {
            // The path is relative, so the context must sit on a node that has ProductOptions,
            // such as a product selection from ClientHasRegular or ClientHasSingle. Only the exact
            // text "True" selects the investment objective label.
            string isNewFundSelector = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/NewFundSelector", "");
            if (isNewFundSelector == "True")
            {
                // A format string of exactly "U" upper-cases the label. Any other value, including
                // empty, returns it as stored.
                if (formatStr == "U")
                    return ReportResources.InvestmentObjectiveProfile.ToUpper();
                else
                    return ReportResources.InvestmentObjectiveProfile;
            }
            else
            {
                if (formatStr == "U")
                    return ReportResources.RiskProfile.ToUpper();
                else
                    return ReportResources.RiskProfile;

            }
        }

        public IList<XmlReportingContext> ProfileQuestion9(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The path is relative to the context. Only the first question with QuestionID '9' is
            // returned, so the list holds at most one item. The methods for questions 10, 11 and
            // 12 differ only in the ID.
            string questionXPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']", "9");
            XPathExpression questionExpr = context.XPath.Compile(questionXPath);
            XPathNodeIterator questionIter = context.XPath.Select(questionExpr);
            if (questionIter.MoveNext())
            {
                ret.Add(new XmlReportingContext(questionIter.Current.Clone(), context));
            }
            return ret;
        }

        public IList<XmlReportingContext> ProfileQuestion10(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string questionXPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']", "10");
            XPathExpression questionExpr = context.XPath.Compile(questionXPath);
            XPathNodeIterator questionIter = context.XPath.Select(questionExpr);
            if (questionIter.MoveNext())
            {
                ret.Add(new XmlReportingContext(questionIter.Current.Clone(), context));
            }
            return ret;
        }

        public IList<XmlReportingContext> ProfileQuestion11(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string questionXPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']", "11");
            XPathExpression questionExpr = context.XPath.Compile(questionXPath);
            XPathNodeIterator questionIter = context.XPath.Select(questionExpr);
            if (questionIter.MoveNext())
            {
                ret.Add(new XmlReportingContext(questionIter.Current.Clone(), context));
            }
            return ret;
        }

        public IList<XmlReportingContext> ProfileQuestion12(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string questionXPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']", "12");
            XPathExpression questionExpr = context.XPath.Compile(questionXPath);
            XPathNodeIterator questionIter = context.XPath.Select(questionExpr);
            if (questionIter.MoveNext())
            {
                ret.Add(new XmlReportingContext(questionIter.Current.Clone(), context));
            }
            return ret;
        }

        public IList<XmlReportingContext> RiskProfileDone(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The absolute path searches product options across all selections, whatever the
            // context. The context is passed through only when the value read is exactly "True".
            string performRiskProfile = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/PerformRiskProfile", "");
            if (performRiskProfile == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> RiskProfileRegular(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The context must sit on a node holding ProductOptions. An empty ProductUniqueID
            // skips the lookup and returns an empty list.
            string productUniqueID = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductUniqueID", "");
            if (productUniqueID != string.Empty)
            {
                // The unique ID is placed inside the quoted XPath literal, selecting Regular
                // RiskProfiler nodes under every Product with that UniqueID.
                string riskprofileXPath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/RiskProfiler[PremiumType='Regular']", productUniqueID);
                XPathNodeIterator riskProfileIter = base.XMLRootContext.XPath.Select(riskprofileXPath);
                while (riskProfileIter.MoveNext())
                {
                    // The field is overwritten on each pass, so after the loop it holds the
                    // CalcProfile of the last matching profiler, defaulting to "False" when
                    // absent. If nothing matches, the field keeps its earlier value.
                    CalcProfileUsedOnScheduled = ReportUtils.GetXMLStringValue(riskProfileIter.Current, "CalcProfile", "False");
                    XmlReportingContext newContext = new XmlReportingContext(riskProfileIter.Current.Clone(), context);

                    newContext.ContextObject = context.ContextObject;

                    ret.Add(newContext);
                }
            }
            return ret;
        }

        public IList<XmlReportingContext> RiskProfileSingle(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string productUniqueID = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductUniqueID", "");
            if (productUniqueID != string.Empty)
            {
                string riskprofileXPath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/RiskProfiler[PremiumType='Single']", productUniqueID);
                XPathNodeIterator riskProfileIter = base.XMLRootContext.XPath.Select(riskprofileXPath);
                while (riskProfileIter.MoveNext())
                {
                    // Same lookup as RiskProfileRegular for Single profilers, but it records the
                    // result in CalcProfileUsedOnSingle.
                    CalcProfileUsedOnSingle = ReportUtils.GetXMLStringValue(riskProfileIter.Current, "CalcProfile", "False");
                    XmlReportingContext newContext = new XmlReportingContext(riskProfileIter.Current.Clone(), context);

                    newContext.ContextObject = context.ContextObject;

                    ret.Add(newContext);
                }
            }
            return ret;
        }

        public IList<XmlReportingContext> RiskProfileTransfer(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string productUniqueID = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductUniqueID", "");
            if (productUniqueID != string.Empty)
            {
                string riskprofileXPath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/RiskProfiler[PremiumType='Transfer']", productUniqueID);
                XPathNodeIterator riskProfileIter = base.XMLRootContext.XPath.Select(riskprofileXPath);
                while (riskProfileIter.MoveNext())
                {
                    // Transfer profilers also write CalcProfileUsedOnSingle, so whichever of the
                    // Single and Transfer lookups ran last decides what the single-premium checks
                    // see.
                    CalcProfileUsedOnSingle = ReportUtils.GetXMLStringValue(riskProfileIter.Current, "CalcProfile", "False");
                    XmlReportingContext newContext = new XmlReportingContext(riskProfileIter.Current.Clone(), context);

                    newContext.ContextObject = context.ContextObject;

                    ret.Add(newContext);
                }
            }
            return ret;
        }

        public IList<XmlReportingContext> CalcProfile(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The context must be positioned on a RiskProfiler node. Only exactly "True" passes,
            // and NotCalcProfile accepts every other value, including a missing node.
            string performCalcRiskProfile = ReportUtils.GetXMLStringValue(context.XPath, "CalcProfile", "");
            if (performCalcRiskProfile == "True")
            {
                ret.Add(context);
            }

            return ret;
        }

        public IList<BaseReportingContext> CalcProfileWasUsedOnSingle(TypedReportingContext<FundsUtilityDomain.FundsUtilityCore> context)
        {
            List<BaseReportingContext> ret = new List<BaseReportingContext>();
            // This reads the shared field set by RiskProfileSingle or RiskProfileTransfer, not
            // anything in the context. The context is typed but is returned as a base context.
            if (CalcProfileUsedOnSingle == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<BaseReportingContext> CalcProfileWasNotUsedOnSingle(TypedReportingContext<FundsUtilityDomain.FundsUtilityCore> context)
        {
            List<BaseReportingContext> ret = new List<BaseReportingContext>();
            // The check is for exactly "False". A field value other than "True" or "False" makes
            // both this list and the one from CalcProfileWasUsedOnSingle empty.
            if (CalcProfileUsedOnSingle == "False")
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<BaseReportingContext> CalcProfileWasUsedOnScheduled(TypedReportingContext<FundsUtilityDomain.FundsUtilityCore> context)
        {
            List<BaseReportingContext> ret = new List<BaseReportingContext>();
            // This depends on CalcProfileUsedOnScheduled, which only RiskProfileRegular writes. It
            // must therefore run after that method for the current product.
            if (CalcProfileUsedOnScheduled == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<BaseReportingContext> CalcProfileWasNotUsedOnScheduled(TypedReportingContext<FundsUtilityDomain.FundsUtilityCore> context)
        {
            List<BaseReportingContext> ret = new List<BaseReportingContext>();
            // As with the single-premium pair, any value other than exactly "True" or "False"
            // makes both scheduled checks return empty.
            if (CalcProfileUsedOnScheduled == "False")
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> NotCalcProfile(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string performCalcRiskProfile = ReportUtils.GetXMLStringValue(context.XPath, "CalcProfile", "");
            // This is the complement of CalcProfile: exactly one of the two returns the context
            // for any given node.
            if (performCalcRiskProfile != "True")
            {
                ret.Add(context);
            }

            return ret;
        }
        #endregion
	}
}
