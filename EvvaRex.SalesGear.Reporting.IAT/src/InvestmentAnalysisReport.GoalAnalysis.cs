/*
 * Supplies the goal-analysis values, conditional sections and chart for the investment analysis
 * report, each member taking the current XmlReportingContext. String members read the ClientData
 * held in the context (or in its parent) or an XPath value relative to the context's node, then
 * format it with the caller's format string. Most of them return an empty string when there is no
 * client. List members act as conditions: an empty list suppresses a section, and a list of
 * contexts (usually just the incoming one) renders it. GoalZero and GoalNotZero can instead yield
 * one child context per Have node, and a few members depend on the class's goal, productType and
 * XMLRootContext.
 */
namespace EvvaRex.SalesGear.Reporting.IAT 
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Drawing;
    using System.Xml.XPath;
    using EvvaRex.FrontOffice.Reporting.IAT;
    using EvvaRex.SalesGear.Reporting.Core;

    /// <summary>
    /// Report object for the investment analysis report
    /// </summary>
    public partial class InvestmentAnalysisReport : IATBase
    {
        #region EscalationRate fields

        /// <summary>
        /// get need escalation rate
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string NeedEscalationPercent(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            // When the need escalation is tied to CPI, the inflation wording replaces a number, so
            // the rate is never shown in that case.
            if(client != null && client.NeedAPIisCPI)
            {
                return ReportResources.TheRateOfInflation;
            }
            else if (client != null)
            {
                // The stored rate is a whole percentage, so it is divided by 100 for percent-style
                // formats, which multiply by 100 again; for example, a rate of 6.5 becomes 0.065
                // and prints as 6.50 % with "P2".
                return (client.NeedAPIRate / 100.0).ToString(formatStr);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// get escalation rate(older version)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string EscalationPercent(XmlReportingContext context, string formatStr)
        {
            // The Escalation value is read relative to the context's node and divided by 100 for
            // percent formatting; a missing or unparsable value counts as 0, so the result is a
            // formatted zero and never an empty string.
            double? needAPI = ReportUtils.GetXMLDoubleValue(context.XPath, "Escalation");
            return ((needAPI.HasValue ? needAPI.GetValueOrDefault() : 0)/100.0).ToString(formatStr);
        }

        /// <summary>
        /// interst rate
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string GrowthPercent(XmlReportingContext context, string formatStr)
        {
            // The Growth node is treated the same way as Escalation: a stored 8 becomes 0.08
            // before formatting, and a missing value formats as zero.
            double? interstRate = ReportUtils.GetXMLDoubleValue(context.XPath, "Growth");
            return ((interstRate.HasValue ? interstRate.GetValueOrDefault() : 0)/100.0).ToString(formatStr);
        }

        /// <summary>
        /// Have frequency: Monthly, Yearly, Quarterly, HalfYearly
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string HaveFrequency(XmlReportingContext context, string formatStr)
        {
            // The client is taken from the parent context, not the current one, so this is meant
            // to be evaluated inside a child context whose parent carries the ClientData; if no
            // ClientData is found there, the result is empty.
            ClientData client = context.ParentContext.ContextObject as ClientData;

            if (client != null)
            {
                // Matching is exact and case-sensitive; any other frequency text, including null,
                // falls through to the empty string below.
                switch (client.HaveFrequency)
                {
                    case "Monthly":
                        return ReportResources.Monthly;
                    case "Yearly":
                        return ReportResources.Yearly;
                    case "Quarterly":
                        return ReportResources.Quarterly;
                    case "HalfYearly":
                        return ReportResources.HalfYearly;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Escalation rate of have.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string HaveEscalationPercent(XmlReportingContext context, string formatStr)
        {
            // Like HaveFrequency, this reads the ClientData from the parent context, so it works
            // in child contexts such as the Have contexts built by GoalZero and GoalNotZero.
            ClientData client = context.ParentContext.ContextObject as ClientData;
            
            if (client != null)
            {
                // A CPI-linked escalation shows the inflation wording; otherwise the whole-percent
                // rate is divided by 100 for percent formatting, so 5 becomes 0.05.
                if (client.HaveAPIisCPI)
                {
                    return ReportResources.TheRateOfInflation;
                }
                else
                {
                    return (client.HaveAPIRate / 100.0).ToString(formatStr);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// ExistingPolicies only in FNA
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string ExistingPoliciesAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The policies amount in place is formatted directly with the caller's format
                // string, without scaling.
                return client.PolicyInplaceAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        /// <summary>
        /// ExistingCash only in FNA
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string ExistingCashAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The cash amount in place is formatted directly, without scaling.
                return client.CashInplaceAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        /// <summary>
        /// ExistingOther only in FNA
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string ExistingOtherAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The other amount in place is formatted directly, without scaling.
                return client.OtherInplaceAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads NettGoalAmount relative to the current node, and a missing value falls back to 0
        /// through the null-coalescing operator; unlike the ClientData-based members, this always
        /// returns a formatted number, never an empty string.
        /// </summary>
        public string InvestmentGoalAmount(XmlReportingContext context, string fmtString)
        {
            double needAmount = ReportUtils.GetXMLDoubleValue(context.XPath, "NettGoalAmount") ?? 0;
                
            return needAmount.ToString(fmtString);
        }
        #endregion

        #region GoalAmount, GoalFrequency, GoalTerm, GoalZero
        /// <summary>
        /// List collection for budget > zero
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> HasBudgetAmount(XmlReportingContext context)
        {
            // This condition returns either an empty list or a list holding the same context, so a
            // caller that iterates it renders the section zero times or once.
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            // Only a strictly positive budget qualifies; a zero or negative BudgetAmount, or a
            // missing client, suppresses the section.
            if (client != null && client.BudgetAmount > 0)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// List collection for budget > zero or inplace > zero
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> HasBudgetOrInplaceAmount(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            // The section shows if either amount is positive; it is hidden only when both are zero
            // or below, or when no client is present.
            if (client != null && (client.BudgetAmount > 0 
                || client.InPlaceAmount>0))
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Chart of the required and current provision
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public ReportChart RequirementProvisionGraph(XmlReportingContext context)
        {
            // Builds a two-series stacked bar chart that compares the required budget with the
            // current provision; when no client is present, both series are returned with no
            // items.
            ReportChart chart = new ReportChart();

            chart.ShowLegendBox = true;

            // The legend shows each series' icon and name, and the series names are the Required
            // and Current resource texts set below.
            chart.LegendTemplate = "%Icon %Name";
            ChartSeries seriesRequired = chart.AddSeries(ChartValueType.String, ChartValueType.Number);
            seriesRequired.Type = SeriesType.StackedBar;
            seriesRequired.Name = ReportResources.Required;

            ChartSeries seriesCurrent = chart.AddSeries(ChartValueType.String, ChartValueType.Number);
            seriesCurrent.Type = SeriesType.StackedBar;
            seriesCurrent.Name = ReportResources.Current;

            // Both axes of both series are labelled with the item name, so the label text comes
            // from the ChartItem names built below, which already include the amount.
            seriesRequired.XLabelType = SeriesLabelType.ItemName;
            seriesRequired.YLabelType = SeriesLabelType.ItemName;
            seriesCurrent.XLabelType = SeriesLabelType.ItemName;
            seriesCurrent.YLabelType = SeriesLabelType.ItemName;

            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The label combines the resource text with the amount in the current culture's
                // currency format; for example, a BudgetAmount of 1500 gives the Required text
                // followed by the amount formatted as currency.
                string name=string.Format("{0} {1:C}", ReportResources.Required, client.BudgetAmount);

                ChartItem item = new ChartItem(name, client.BudgetAmount);
                seriesRequired.Values.Add(item);

                // The same name variable and item variable are reused for the provision bar, which
                // goes into the Current series so the two bars stay separate in the legend.
                name = string.Format("{0} {1:C}", ReportResources.Current, client.ProvisionAmount);

                item = new ChartItem(name, client.ProvisionAmount);
                seriesCurrent.Values.Add(item);
            }

            return chart;
        }

        /// <summary>
        /// Only in PreRetriementCompulaory
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string InplaceAmountPolicies(XmlReportingContext context, string formatStr)
        {
            // Selects the Amount of the InplaceItem whose QuestionType attribute is '101' and
            // whose QuestionID child element is '1', relative to the current node; the format
            // string is passed through to GetXMLStringValue.
            string resultStr = ReportUtils.GetXMLStringValue(context.XPath,
                "Requirement/InPlace/InplaceItem[@QuestionType='101' and QuestionID='1']/Amount", formatStr);

            return resultStr;
        }

        /// <summary>
        /// Only in PreRetriementCompulaory
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string InplaceAmountCash(XmlReportingContext context, string formatStr)
        {
            // Same lookup as InplaceAmountPolicies, but for the item with QuestionID '2'.
            string resultStr = ReportUtils.GetXMLStringValue(context.XPath,
                "Requirement/InPlace/InplaceItem[@QuestionType='101' and QuestionID='2']/Amount", formatStr);

            return resultStr;
        }

        /// <summary>
        /// Only in PreRetriementCompulaory
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string InplaceAmountOther(XmlReportingContext context, string formatStr)
        {
            // Same lookup as InplaceAmountPolicies, but for the item with QuestionID '3'.
            string resultStr = ReportUtils.GetXMLStringValue(context.XPath,
                "Requirement/InPlace/InplaceItem[@QuestionType='101' and QuestionID='3']/Amount", formatStr);

            return resultStr;
        }

        /// <summary>
        /// Renders the section once when the client has RequirementUse set; NotUseRequirement is
        /// its complement, and with no client neither of them renders.
        /// </summary>
        public IList<XmlReportingContext> UseRequirement(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null && client.RequirementUse)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<XmlReportingContext> NotUseRequirement(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null && !client.RequirementUse)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Regular selection flag, falling back to the scheduled selection
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string GetHaveRegular(XmlReportingContext context)
        {
            // The path is absolute from the document root, so the result does not depend on which
            // node the context points at.
            string haveRegular = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/HaveRegular", "");

            // If HaveRegular yields an empty string, ScheduledSelected is used in its place, so a
            // scheduled selection counts as a regular one for LumpSumOnly, RegularOnly and Both.
            if (haveRegular == string.Empty)
            {
                haveRegular = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/" +
                                                            "ScheduledSelected", "");
            }

            return haveRegular;
        }

        /// <summary>
        /// Renders once for a committed client whose regular-contribution flag is exactly "True";
        /// NotCommittedContributions is the same test with Committed negated.
        /// </summary>
        public IList<XmlReportingContext> CommittedContributions(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;
            // This uses a descendant search for any Advice element and reads HaveRegular directly,
            // so the ScheduledSelected fallback in GetHaveRegular does not apply here.
            string haveRegular = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/HaveRegular", "");

            if (client != null && client.Committed && haveRegular == "True")
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<XmlReportingContext> NotCommittedContributions(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;
            string haveRegular = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/HaveRegular", "");

            // A null client or a flag other than "True" fails both this test and the one in
            // CommittedContributions, so neither section renders.
            if (client != null && !client.Committed && haveRegular == "True")
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// LumpSumOnly, RegularOnly and Both test the HaveSingle flag and the regular flag (through
        /// GetHaveRegular) against the exact strings "True" and "False", so at most one of them
        /// matches.
        /// </summary>
        public IList<XmlReportingContext> LumpSumOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            string haveSingle = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/HaveSingle", "");
            string haveRegular = GetHaveRegular(context);

            // A single-premium selection with an explicit "False" regular flag is required; an
            // empty or missing regular flag does not count as "False", so the section stays
            // hidden.
            if (haveSingle != null && haveSingle == "True"
                && haveRegular == "False")
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<XmlReportingContext> RegularOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();


            string haveRegular = GetHaveRegular(context);
            string haveSingle = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/HaveSingle", "");

            // The mirror of LumpSumOnly: regular must be "True" and single must be exactly
            // "False".
            if (haveRegular != null && haveRegular == "True"
                 && haveSingle == "False")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public IList<XmlReportingContext> Both(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            string haveSingle = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/HaveSingle", "");

            string haveRegular = GetHaveRegular(context);

            // When both flags are "True", only this section renders; if neither flag is "True",
            // none of the three renders.
            if (haveSingle != null && haveSingle == "True"
                && haveRegular != null && haveRegular=="True")
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<XmlReportingContext> GoalZero(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            // The exact comparison with zero means only a goal of precisely 0 takes this path;
            // GoalNotZero covers every other value for a present client.
            if (client != null && client.GoalAmount == 0)
            {
                // Selects the Have child elements of the current node, producing one context per
                // element so the section repeats for each.
                XPathExpression expSelect = context.XPath.Compile("Have");
                XPathNodeIterator iterator = context.XPath.Select(expSelect);

                while (iterator.MoveNext())
                {
                    // The navigator is cloned because an XPathNodeIterator moves its Current
                    // navigator on each MoveNext; storing Current itself would leave every context
                    // on the last node.
                    contexts.Add(new XmlReportingContext(iterator.Current.Clone(), context));
                }

                // With no Have nodes, the incoming context is used instead, so the section still
                // renders once rather than disappearing.
                if (contexts.Count == 0)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// List collection for goal > zero
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GoalNotZero(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null && client.GoalAmount != 0)
            {
                XPathExpression expSelect = context.XPath.Compile("Have");
                XPathNodeIterator iterator = context.XPath.Select(expSelect);

                while (iterator.MoveNext())
                {
                    // Each Have node becomes a child context of the current one, which is the
                    // parent that HaveFrequency and HaveEscalationPercent read the client from.
                    XmlReportingContext have = new XmlReportingContext(iterator.Current.Clone(), context);
                    // The client object is copied onto each Have context so that members reading
                    // context.ContextObject directly still find the ClientData there.
                    have.ContextObject = context.ContextObject;

                    contexts.Add(have);
                }

                if (contexts.Count == 0)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// Percent
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string GoalMetPercent(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The value is formatted as stored, so a percent format such as "P0" turns a
                // fraction of 0.85 into 85 %.
                return client.GoalMetPercentage.ToString(formatStr);
            }

            return string.Empty;
        }

        /// <summary>
        /// Goal Amount
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string GoalAmount(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The goal field is report-level state, not part of the context, so the same
                // client can show HaveGoalAmount or GoalAmount depending on which goal the report
                // is for.
                if (goal == "7")//need for have
                {
                    return client.HaveGoalAmount.ToString(formatStr);
                }
                else
                {
                    return client.GoalAmount.ToString(formatStr);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Goal Future Amount
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string FutureGoalAmount(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                return client.FutureGoalAmount.ToString(formatStr);
            }

            return string.Empty;
        }

        /// <summary>
        /// Goal Shortfall Amount
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string GoalShortfallAmount(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                return client.GoalShortfallAmount.ToString(formatStr);
            }

            return string.Empty;
        }

        /// <summary>
        /// Abs(start)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string AbsGoalAmount(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // Formats the client's AbsGoalAmount as stored, with no further calculation here.
                return client.AbsGoalAmount.ToString(formatStr);
            }

            return string.Empty;
        }

        /// <summary>
        /// List collection for goal met percentage above 100
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GoalExceeded(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // GoalMetPercentage is treated as a fraction where 1 means fully met; it is scaled
                // to a percentage and rounded to two decimals before comparing. With the default
                // to-even rounding, 1.00005 becomes 100.005, rounds to 100.00, and counts as met
                // rather than exceeded.
                decimal percent = Math.Round((decimal)client.GoalMetPercentage * 100, 2);
                if (percent > 100)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// List collection for goal met percentage of exactly 100
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GoalMet(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // The rounding matches GoalExceeded and GoalNotMet, so for any present client
                // exactly one of the three sections renders; for example, a fraction of 0.99996
                // gives 99.996, which rounds to 100.00 and lands here.
                decimal percent = Math.Round((decimal)client.GoalMetPercentage * 100, 2);
                if (percent == 100)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// List collection for goal met percentage below 100
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GoalNotMet(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // Anything that rounds below 100.00 counts as not met; for example, 0.9994 gives
                // 99.94.
                decimal percent = Math.Round((decimal)client.GoalMetPercentage * 100, 2);
                if (percent < 100)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }
        /// <summary>
        /// Renders only for the four listed product types, and only when the client has neither a
        /// goal nor a budget (both exactly 0).
        /// </summary>
        public IList<XmlReportingContext> GoalNotSpecified(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            if (productType == ProductType.PreRetirementVoluntary
                || productType == ProductType.VoluntarySavings
                || productType == ProductType.PreRetirementCompulsory 
                || productType == ProductType.SourceofMoney)
            {
                ClientData client = context.ContextObject as ClientData;

                if (client != null&&client.GoalAmount==0 && client.BudgetAmount==0)
                {
                    // The report's root context is added, not the incoming one, so the section is
                    // evaluated against the whole document rather than the current node.
                    contexts.Add(XMLRootContext);
                }
            }

            return contexts;
        }

        #endregion

        #region NeedInfo: GoalFrequency, GoalFutureAmount, GoalAmount
        public string NeedFrequencyAbbr(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // Maps the need frequency to its abbreviated resource text; exact, case-sensitive
                // matching applies, and an unknown value gives an empty string.
                switch (client.NeedFrequency)
                {
                    case "Monthly":
                        return ReportResources.MonthlyAbbr;
                    case "Yearly":
                        return ReportResources.YearlyAbbr;
                    case "Quarterly":
                        return ReportResources.QuarterlyAbbr;
                    case "HalfYearly":
                        return ReportResources.HalfYearlyAbbr;
                }
            }

            return string.Empty;
        }

        public string NeedFrequency(XmlReportingContext context, string formatStr)
        {
            ClientData client = context.ContextObject as ClientData;

            // A StringBuilder is used so the first character can be changed in place after the
            // frequency text is chosen.
            StringBuilder result = new StringBuilder();

            if (client != null)
            {
                switch (client.NeedFrequency)
                {
                    case "Monthly":
                        result.Append(ReportResources.Monthly);
                        break;
                    case "Yearly":
                        result.Append(ReportResources.Yearly);
                        break;
                    case "Quarterly":
                        result.Append(ReportResources.Quarterly);
                        break;
                    case "HalfYearly":
                        result.Append(ReportResources.HalfYearly);
                        break;
                }
            }

            // The format string is used only as a flag: "U" uppercases the first letter of the
            // frequency text, any other value leaves it unchanged, and an empty result is never
            // indexed.
            if (result.Length > 0 && formatStr == "U")
            {
                result[0] = Char.ToUpper(result[0]);
            }

            return result.ToString();
        }

        public string NeedFutureGoalAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // Shows the same FutureGoalAmount as FutureGoalAmount; only the member name
                // differs for the need section.
                return client.FutureGoalAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        public string NeedGoalAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                // This always uses GoalAmount, regardless of the goal field that GoalAmount
                // checks.
                return client.GoalAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        public string NeedRegularAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                return client.NeedRegularAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        public string NeedSingleAmount(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                return client.NeedSingleAmount.ToString(fmtString);
            }

            return string.Empty;
        }

        public string NeedTerm(XmlReportingContext context, string fmtString)
        {
            ClientData client = context.ContextObject as ClientData;

            if (client != null)
            {
                return client.NeedTerm.ToString(fmtString);
            }

            return string.Empty;
        }

        #endregion

        #region Inplace
        public string MaturityDate(XmlReportingContext context, string formatStr)
        {
            DateTime? date = ReportUtils.GetXMLDateValue(context.XPath, "MaturityDate");
            // A missing or unparsable MaturityDate is formatted as DateTime.MinValue, so the
            // output is the formatted minimum date rather than an empty string.
            return (date.HasValue ? date.GetValueOrDefault() : DateTime.MinValue).ToString(formatStr);
        }

        /// <summary>
        /// List collection for inplace amount > zero
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> HasInplaceAmount(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            // Only a strictly positive InPlaceAmount renders the section; FV and extra amounts in
            // place are not considered here.
            if (client != null && client.InPlaceAmount > 0)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Context of the first Requirement node when the client has an extra inplace amount.
        /// </summary>
        /// <param name="context">The current report context</param>
        /// <returns></returns>
        public IList<XmlReportingContext> HasInPlaceExtraAmount(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            if (client != null && client.ExtraInPlaceAmount > 0)
            {
                // Only the first Requirement child of the current node is used; further
                // Requirement nodes are ignored, and with none the list stays empty even when the
                // extra amount is positive.
                XPathNodeIterator node = ReportUtils.GetNodes(context.XPath, "Requirement");
                   
                   if (node.MoveNext())
                   {
                       // The navigator is cloned so the stored context keeps its position
                       // independently of the iterator.
                       contexts.Add(new XmlReportingContext(node.Current.Clone(), context));
                   }
            }

            return contexts;
        }

        public IList<XmlReportingContext> NoInPlaceAmount(XmlReportingContext context)
        {
            List<XmlReportingContext> contexts = new List<XmlReportingContext>();

            ClientData client = context.ContextObject as ClientData;

            // All three amounts in place must be exactly zero; any nonzero value, positive or
            // negative, suppresses the section, as does a missing client.
            if (client != null 
                && client.InPlaceAmount == 0 && client.FVInPlaceAmount==0 && client.ExtraInPlaceAmount==0)
            {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion


    }
}
