/*
 * Supplies the investment analysis report with three kinds of callbacks. Predicates return a list
 * of contexts that is empty when their condition fails. Value functions return formatted text read
 * from the quote XML. Two methods build charts. Most values come from absolute paths under
 * /Quote/Advice/AdviceRecord/ProductSelector evaluated on XMLRootContext, so they ignore where the
 * current context points. Several methods instead test the ClientData object on the context, or
 * the class-level productCode, goal, SourceOfMoney and calculator values, which this code reads
 * but never assigns. Many methods come in complementary pairs, so for the same input exactly one
 * of each pair returns the context.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reporting.Core;

using System.Drawing;
using EvvaRex.SalesGear.Domain.FundsUtility;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    { 
        /// <summary>
        /// Returns at most one context, built on the first Requirement child of the current node.
        /// This happens only when the context carries ClientData whose InPlaceAmount is zero or
        /// less and whose ExtraInPlaceAmount is positive. For example, InPlaceAmount 0 and
        /// ExtraInPlaceAmount 5000 give one item if a Requirement node exists, while InPlaceAmount
        /// 100 gives an empty list.
        /// </summary>
        public IList<XmlReportingContext> HasInPlaceOnlyExtraAmount(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // The as cast yields null for any other kind of context object, so the method returns
            // an empty list instead of throwing.
            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            if (obj != null && obj.InPlaceAmount <= 0 && obj.ExtraInPlaceAmount > 0)
            {
                // The path is relative, so it is evaluated from the current context node, and any
                // Requirement nodes after the first are ignored.
                XPathExpression requirementXP = context.XPath.Compile("Requirement");
                XPathNodeIterator requirementIt = context.XPath.Select(requirementXP);
                if (requirementIt.MoveNext())
                {
                    // Clone gives the new context its own navigator fixed on the matched node,
                    // independent of the iterator that produced it.
                    rtnValue.Add(new XmlReportingContext(requirementIt.Current.Clone(), context));
                }
            }

            return rtnValue;
        }

        #region Investment Analasys
        /// <summary>
        /// Returns the unchanged context when the needed and held regular amounts differ by any
        /// amount. For example, Need 1000 and Have 800 include it. Equal amounts, or a context
        /// without ClientData, give an empty list.
        /// </summary>
        public IList<XmlReportingContext> RevisedPremium(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            if (obj != null && obj.NeedRegularAmount != obj.HaveRegularAmount)
            {
                rtnValue.Add(context);
            }

            return rtnValue;
            
        }

        /// <summary>
        /// Builds a two-bar chart with no legend. The first bar is the full goal and the second is
        /// the part of it already met. Without ClientData the chart keeps its single series but has
        /// no items.
        /// </summary>
        public ReportChart GoalMetChart(XmlReportingContext context)
        {
            ReportChart rtnValue = new ReportChart();
            rtnValue.Type = ChartType.Bar;
            rtnValue.ShowLegendBox = false;

            ChartSeries series = rtnValue.AddSeries(ChartValueType.Other, ChartValueType.Double);

            series.Type = SeriesType.BarClustered;
            series.XLabelType = SeriesLabelType.RawValue;
            series.YLabelType = SeriesLabelType.Centered;

            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            if (obj != null)
            {
                ChartItem item = new ChartItem(ReportResources.GoalRequired, obj.GoalAmount);
                // The required bar always represents the whole goal, so its label is a fixed
                // string rather than a computed rate.
                item.Label = "100.00%";
                series.Values.Add(item);

                // The met bar is capped at GoalAmount, so an over-funded goal draws the same
                // length as the required bar. For example, goal 200000 and have 250000 give a bar
                // of 200000.
                item = new ChartItem(ReportResources.GoalMet, Math.Min(obj.HaveGoalAmount, obj.GoalAmount));
                // The ratio is capped at 1 so the label matches the capped bar. Have 150000
                // against goal 200000 gives 0.75, shown as "75.00%", while 250000 against 200000
                // gives 1, shown as "100.00%".
                double rate = Math.Min(obj.HaveGoalAmount / obj.GoalAmount, 1);
                item.Label = rate.ToString("P2");
                series.Values.Add(item);
            }

            return rtnValue;
        }

        public string ProductChargePercentage(XmlReportingContext context, string formatStr)
        {
            // Reads ProductCharges from the root document, not from the current context.
            string chargeStr = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Rates/ProductCharges", "");

            // A numeric charge is treated as a whole-number percentage and divided by 100 before
            // formatting. For example, "1.5" becomes 0.015, which "P2" renders as "1.50%". Text
            // that IsNumber rejects is returned exactly as read.
            if (EvvaRex.SalesGear.Reporting.Core.ReportUtils.IsNumber(chargeStr))
            {
                chargeStr = (double.Parse(chargeStr) / 100).ToString(formatStr);
            }

            return chargeStr;
        }

        public string SelectedInvestmentAmount(XmlReportingContext context, string formatStr)
        {
            // The context only decides whether a value is produced at all: with ClientData the
            // amount comes from the root document, and without it the result is an empty string.
            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            if (obj != null)
            {
                string rtnValue = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/InvestmentAmount", formatStr);

                return rtnValue;
            }

            return string.Empty;
        }

        public string SelectedScheduledInvestmentAmount(XmlReportingContext context, string formatStr)
        {
            // Follows the same rule as SelectedInvestmentAmount, but reads
            // ScheduledInvestmentAmount.
            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            if (obj != null)
            {
                string rtnValue = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ScheduledInvestmentAmount", formatStr);

                return rtnValue;
            }

            return string.Empty;
        }

        public string MonthlyIncome(XmlReportingContext context, string formatStr)
        {
            // The path is relative to the current context node, unlike the ULA income methods
            // below. A missing value becomes 0.
            double income = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLDoubleValue(context.XPath, "MonthlyIncome") ?? 0;
            // Rounds toward zero to whole hundreds. For example, 12345.67 gives 123.4567, which
            // truncates to 123 and becomes 12300. A negative value such as -150 gives -100.
            income = Math.Truncate(income / 100) * 100;

            return income.ToString(formatStr);
        }

        public string ULAGrossIncome(XmlReportingContext context, string formatStr)
        {
            // Reads ULAGrossIncome from the root document and drops everything below the hundreds
            // in the same way as MonthlyIncome. A missing value prints as 0.
            double income = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ULAGrossIncome") ?? 0;
            income = Math.Truncate(income / 100) * 100;

            return income.ToString(formatStr);
        }


        public string ULANettIncome(XmlReportingContext context, string formatStr)
        {
            // Reads the ULANetIncome element, not ULANettIncome, and applies the same hundreds
            // truncation with 0 for a missing value.
            double income = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ULANetIncome") ?? 0;
            income = Math.Truncate(income / 100) * 100;

            return income.ToString(formatStr);
        }

        public string IncomeFrequency(XmlReportingContext context, string formatStr)
        {
            // Maps the pay frequency code to an abbreviation. Each "Arrears" or "Advance" variant
            // shares the abbreviation of its base frequency.
            string frequency = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ULAPayFrequency", "");

            switch (frequency)
            {
                case "Monthly":
                    return ReportResources.MonthlyAbbr;
                case "MonthlyArrears":
                    return ReportResources.MonthlyAbbr;
                case "Yearly":
                    return ReportResources.YearlyAbbr;
                case "YearlyAdvance":
                    return ReportResources.YearlyAbbr;
                case "Quarterly":
                    return ReportResources.QuarterlyAbbr;
                case "QuarterlyAdvance":
                    return ReportResources.QuarterlyAbbr;
                case "HalfYearly":
                    return ReportResources.HalfYearlyAbbr;
                case "HalfYearlyAdvance":
                    return ReportResources.HalfYearlyAbbr;
                // Codes are matched case-sensitively, so any unlisted code, or a missing value,
                // prints nothing.
                default:
                    return string.Empty;
            }

        }

        public IList<XmlReportingContext> PrintGraph(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // A missing or non-boolean PrintGraph value counts as false, so NotPrintGraph returns
            // the context and PrintGraph does not.
            bool printGraph = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLBoolValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PrintGraph") ?? false;
            if (printGraph)
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> NotPrintGraph(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // Uses the same lookup and default as PrintGraph, with the test negated, so exactly
            // one of the pair returns the context.
            bool printGraph = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLBoolValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PrintGraph") ?? false;
            if (!printGraph)
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IncomeItemRow(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // Builds one context per IncomeChartItem, in document order. The path is absolute, so
            // the result does not depend on where the current context points, and no items give an
            // empty list.
            XPathExpression incomeItemXP = context.XPath.Compile("/Quote/Advice/AdviceRecord/ProductSelector/IncomeChartItems/IncomeChartItem");
            XPathNodeIterator incomeItemIt = context.XPath.Select(incomeItemXP);
            while (incomeItemIt.MoveNext())
            {
                rtnValue.Add(new XmlReportingContext(incomeItemIt.Current.Clone(), context));
            }

            return rtnValue;
        }

        /// <summary>
        /// Builds a line chart with a legend holding two series over years: fund value as clustered
        /// bars and monthly income as a diamond-marked line. Both series are fed from the same
        /// IncomeChartItem nodes that IncomeItemRow iterates.
        /// </summary>
        public ReportChart InvestmentChartGraph(XmlReportingContext context)
        {
            ReportChart rtnValue = new ReportChart();
            rtnValue.Type = ChartType.Line;
            rtnValue.ShowLegendBox = true;
            rtnValue.YTitle = ReportResources.RandValue;
            rtnValue.XTitle = ReportResources.Years;

            ChartSeries fundSeries = rtnValue.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries incomeSeries = rtnValue.AddSeries(ChartValueType.Double, ChartValueType.Double);

            fundSeries.Name = ReportResources.FundValue;
            incomeSeries.Name = ReportResources.Income;

            fundSeries.Type = SeriesType.BarClustered;
            incomeSeries.Type = SeriesType.StackedLine;
            incomeSeries.MarkerShape = MarkerShape.Diamond;

            fundSeries.XLabelType = SeriesLabelType.Centered;
            fundSeries.YLabelType = SeriesLabelType.Centered;

            incomeSeries.XLabelType = SeriesLabelType.Centered;
            incomeSeries.YLabelType = SeriesLabelType.Centered;

            XPathExpression incomeItemXP = context.XPath.Compile("/Quote/Advice/AdviceRecord/ProductSelector/IncomeChartItems/IncomeChartItem");
            XPathNodeIterator incomeItemIt = context.XPath.Select(incomeItemXP);
            while (incomeItemIt.MoveNext())
            {
                // FundValue, MonthlyIncome and Year must all be present and numeric in every item,
                // because double.Parse and int.Parse throw otherwise.
                string yFundValueStr = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(incomeItemIt.Current, "FundValue", "");
                string yMonthlyIncomeStr = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(incomeItemIt.Current, "MonthlyIncome", "");
                string yearStr = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(incomeItemIt.Current, "Year", "");

                double yFundValue = double.Parse(yFundValueStr);

                // A zero or negative fund value leaves that year out of the bar series only. The
                // income check below is independent, so one year can appear in either series,
                // both, or neither.
                if (yFundValue > 0)
                {
                    ChartItem item = new ChartItem(int.Parse(yearStr), yFundValue);
                    // Fund bars take the first entry of the report's ChartColors, while income
                    // points are always yellow.
                    item.ItemColor = this.ChartColors[0];
                    fundSeries.Values.Add(item);
                }

                double yMonthlyIncome = double.Parse(yMonthlyIncomeStr);
                if (yMonthlyIncome > 0)
                {
                    ChartItem item = new ChartItem(int.Parse(yearStr), yMonthlyIncome);

                    item.ItemColor = Color.Yellow;
                    incomeSeries.Values.Add(item);
                }
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> BankProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // Matches the product code exactly and case-sensitively. NotBankProduct below applies
            // the inverse test.
            if (productCode == "BANK")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        /// <summary>
        /// Returns True if product is FCash
        /// </summary>
        public IList<XmlReportingContext> FCashProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // Three product codes count as this product. A null or differently cased productCode
            // fails the test here and passes IsNotFCashProduct.
            if (productCode == "ICA01" || productCode == "ICA01_" || productCode == "ICA01_1")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IsNotFCashProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // The exact negation of the FCashProduct condition, so exactly one of the two returns
            // the context.
            if (productCode != "ICA01" && productCode != "ICA01_" && productCode != "ICA01_1")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IsNotRegularFCashProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            // When goal is "8", regular business is taken from the selector flagged
            // ScheduledSelected. Otherwise it is taken from the selections whose HavePremiumType
            // is Regular. Either way, only product options outside the three FCash codes count.
            string xpathCommand = "";

            if (goal == "8")
            {
                // string.Format with no arguments returns the literal as is, because the
                // expression has no placeholders.
                xpathCommand = string.Format("/Quote/Advice/AdviceRecord/ProductSelector[ScheduledSelected='True']/ProductSelections/ProductSelection/ProductOptions/ProductOption[ProductCode!='ICA01' and ProductCode!='ICA01_' and ProductCode!='ICA01_1']");
            }
            else
            {
                xpathCommand = string.Format("/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']/ProductOptions/ProductOption[ProductCode!='ICA01' and ProductCode!='ICA01_' and ProductCode!='ICA01_1']");
            }

            XPathExpression xpExpression = context.XPath.Compile(xpathCommand);
            XPathNodeIterator xpNode = context.XPath.Select(xpExpression);

            // Only the first qualifying ProductOption becomes the new context, so the list holds
            // one item or none.
            if (xpNode.MoveNext())
            {
                rtnValue.Add(new XmlReportingContext(xpNode.Current.Clone(), context));
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IsNotLumpSumFCashProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            
            string xpathCommand = "";

            // Uses the same shape as the regular variant, but selects lump-sum business: the
            // SingleSelected selector for goal "8", and Single premium selections otherwise.
            if (goal == "8")
            {
                xpathCommand = string.Format("/Quote/Advice/AdviceRecord/ProductSelector[SingleSelected='True']/ProductSelections/ProductSelection/ProductOptions/ProductOption[ProductCode!='ICA01' and ProductCode!='ICA01_' and ProductCode!='ICA01_1']");
            }
            else
            {
                xpathCommand = string.Format("/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Single']/ProductOptions/ProductOption[ProductCode!='ICA01' and ProductCode!='ICA01_' and ProductCode!='ICA01_1']");
            }

            XPathExpression xpExpression = context.XPath.Compile(xpathCommand);
            XPathNodeIterator xpNode = context.XPath.Select(xpExpression);

            if (xpNode.MoveNext())
            {
                rtnValue.Add(new XmlReportingContext(xpNode.Current.Clone(), context));
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IsNotTransferFCashProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            string xpathCommand = "";

            // Builds the same two expressions as IsNotLumpSumFCashProduct, so for the same
            // document both methods return the same node or both return nothing.
            if (goal == "8")
            {
                xpathCommand = string.Format("/Quote/Advice/AdviceRecord/ProductSelector[SingleSelected='True']/ProductSelections/ProductSelection/ProductOptions/ProductOption[ProductCode!='ICA01' and ProductCode!='ICA01_' and ProductCode!='ICA01_1']");
            }
            else
            {
                xpathCommand = string.Format("/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Single']/ProductOptions/ProductOption[ProductCode!='ICA01' and ProductCode!='ICA01_' and ProductCode!='ICA01_1']");
            }

            XPathExpression xpExpression = context.XPath.Compile(xpathCommand);
            XPathNodeIterator xpNode = context.XPath.Select(xpExpression);

            if (xpNode.MoveNext())
            {
                rtnValue.Add(new XmlReportingContext(xpNode.Current.Clone(), context));
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> NotBankProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // The inverse of BankProduct, so a null productCode lands here.
            if (productCode != "BANK")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }
        #endregion

        public IList<XmlReportingContext> IsNotSmartMaxProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // Four product codes form this group, compared exactly. IsSmartMaxProduct below
            // applies the inverse test, so exactly one of the pair returns the context.
            if (productCode != "FLEXINV_ED" && productCode != "FOCUSINV_ED" && productCode != "FLEXINV_ED_GUAR" && productCode != "FOCUSINV_ED_GUA")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }
        public IList<XmlReportingContext> IsSmartMaxProduct(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            if (productCode == "FLEXINV_ED" || productCode == "FOCUSINV_ED" || productCode == "FLEXINV_ED_GUAR" || productCode == "FOCUSINV_ED_GUA")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IsEducationSurplus(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            // A negative shortfall counts as a surplus. Zero falls on the shortfall side below, so
            // exactly one of the pair returns the context when ClientData is present, and neither
            // does otherwise.
            if (obj != null && obj.GoalShortfallAmount < 0)
            {

                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> IsEducationShortfall(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            FrontOffice.Reporting.IAT.ClientData obj = context.ContextObject as FrontOffice.Reporting.IAT.ClientData;
            // Zero shortfall is included here, matching the strict less-than test in
            // IsEducationSurplus.
            if (obj != null && obj.GoalShortfallAmount >= 0)
            {

                rtnValue.Add(context);
            }

            return rtnValue;
        }

        #region tax efficiency
   
        /// <summary>
        /// Tax year = TaxYear + 1
        /// </summary>
        public string TaxYear(XmlReportingContext context, string formatStr)
        {
            // formatStr is unused. A missing or non-numeric TaxYear gives an empty string.
            string taxYear = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/TaxYear", "");

            if (!ReportUtils.IsNumber(taxYear))
            {
                return string.Empty;
            }

            // The first year is printed as read and the second is computed. For example, "2023"
            // gives "2023-2024".
            int taxY = int.Parse(taxYear) + 1;
            return string.Format("{0}-{1}", taxYear, taxY);
        }

        public string TaxEfficiencyRate(XmlReportingContext context, string formatStr)
        {
            // This and the next three values come straight from calculator. They are formatted as
            // a percentage or currency with the current culture, and formatStr is ignored.
            return string.Format("{0:P2}", calculator.TaxEfficiencyRate);
        }

        public string AnnualCurrentRetContributionPerc(XmlReportingContext context, string formatStr)
        {
            return string.Format("{0:P2}", calculator.AnnualCurrentRetContributionPerc);
        }

        public string TotalCurrentApprovedContributions(XmlReportingContext context, string formatStr)
        {
            return string.Format("{0:C}", calculator.TotalCurrentApprovedContributions);
        }

        /// <summary>
        /// maxConribution%
        /// </summary>
        public string MaxContributionPerc(XmlReportingContext context, string formatStr)
        {
            return string.Format("{0:P2}", calculator.MaxContributionPerc);
        }

        public string MaxContribution(XmlReportingContext context, string formatStr)
        {
            // Unlike the other calculator values, the currency text here is passed through
            // UseNonBreakingSpaces before it is returned.
            return UseNonBreakingSpaces(string.Format("{0:C}", calculator.MaxContribution));
        }

        public IList<XmlReportingContext> UseRA(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // CalcUseRA is called again on every invocation. NotUseRA negates the same call, so
            // exactly one of the pair returns the context if CalcUseRA gives the same answer both
            // times.
            if (CalcUseRA())
            {
                rtnValue.Add(context);
            }

            return rtnValue;

        }

        public IList<XmlReportingContext> NotUseRA(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            if (!CalcUseRA())
            {
                rtnValue.Add(context);
            }

            return rtnValue;

        }
        /// <returns>GrossIncome- GrossRetIncome- NonRADeductions</returns>
        public string TaxableNonRetirementFundIncome(XmlReportingContext context, string formatStr)
        {
            // All three values are read from the root document and must parse as numbers, because
            // double.Parse throws on missing or non-numeric text. For example, 500000 - 200000 -
            // 50000 gives 250000 before formatting.
            string grossIncome = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/GrossIncome", "");
            string gRetIncome = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/GrossRetIncome", "");
            string niRADeductions = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/NonRADeductions", "");

            return (double.Parse(grossIncome) - double.Parse(gRetIncome) - double.Parse(niRADeductions)).ToString(formatStr);

        }

        /// <summary>
        /// Yes
        /// </summary>
        public IList<XmlReportingContext> TaxUseInterest(XmlReportingContext context)
        {
            // Only the exact text "Yes" includes the context. TaxNotUseInterest accepts "No" or
            // "NA", so any other value, including a missing one, makes both methods return an
            // empty list.
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/TaxWrapper/UseInterest", "");
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            if (value == "Yes")
            {
               rtnValue.Add(context);
            }

            return rtnValue;
        }

        /// <summary>
        /// No
        /// </summary>
        public IList<XmlReportingContext> TaxNotUseInterest(XmlReportingContext context)
        {
            string value = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/TaxWrapper/UseInterest", "");
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            if (value == "No" || value == "NA")
            {
                rtnValue.Add(context);
            }

            return rtnValue;

        }

        #endregion

        public IList<XmlReportingContext> RegularAmountLessThanMinPremium(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            // The minimum premium comes from the term whose MinTerm is 5 under the regular premium
            // selections. The held amount is the XPath sum of RegularAmount across all regular
            // selections. For example, a minimum of 500 against 300 + 100 = 400 includes the
            // context.
            double? minPremium = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']/ProductOptions/ProductOption/Terms/ProductTerm[MinTerm=5]/MinPremium") ?? 0;
            double? amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']/Have/RegularAmount)") ?? 0;

            // Both values default to 0, so neither is null. The lifted comparisons here and in the
            // method below are therefore exact complements, and one of the pair always returns the
            // context.
            if (minPremium > amount)
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> NotRegularAmountLessThanMinPremium(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();

            // Uses the same two lookups as RegularAmountLessThanMinPremium. The inclusive test
            // means an amount equal to the minimum lands here.
            double? minPremium = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']/ProductOptions/ProductOption/Terms/ProductTerm[MinTerm=5]/MinPremium") ?? 0;
            double? amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[HavePremiumType='Regular']/Have/RegularAmount)") ?? 0;

            if (minPremium <= amount)
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }

        public IList<XmlReportingContext> SourceOfMoney2(XmlReportingContext context)
        {
            List<XmlReportingContext> rtnValue = new List<XmlReportingContext>();
            // Compares SourceOfMoney exactly with the string "2". Any other value, including null,
            // gives an empty list.
            if (SourceOfMoney == "2")
            {
                rtnValue.Add(context);
            }

            return rtnValue;
        }
    }
}
