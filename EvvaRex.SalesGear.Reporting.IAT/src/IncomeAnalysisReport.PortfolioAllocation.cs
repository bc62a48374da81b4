/*
 * Builds the text, visibility lists and chart values for the income-analysis and
 * portfolio-investment sections of this report. Product names come from XPath tests against the
 * quote XML, and from the report parameters "SourceOfMoney" and "IsVoluntary". Asset-class figures
 * come from context.Entity and from totals already placed in context.Parameters. Methods that
 * return IList of contexts hand back either the incoming context once or an empty list, so the
 * caller gets one item or none. Fund rows are made by wrapping each FundDisplay in its own typed
 * context, which the per-fund formatters then read.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.IAT;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        #region Income Analysis
        /// <summary>
        /// Works out one display string for the chosen product by running a series of XPath tests
        /// in a fixed order. Each later block that matches overwrites productMessage, so the last
        /// match wins: the compulsory annuity block first, then the GALULAN, IFRETINCPORT and ISP01
        /// blocks, then the voluntary selection. If nothing matches, the result is the empty
        /// string. formatStr is not read.
        /// </summary>
        public string SelectedProductName(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            string variant = string.Empty;
            string productMessage = string.Empty;
            // Both values are read with "as string", so a missing key or a value that is not a
            // string gives null, and no case below matches it.
            var sourceOfMoney = context.Parameters["SourceOfMoney"] as string;
            // Despite its name, productName holds the "IsVoluntary" parameter, which is compared
            // with "VoluntaryProductSelection" further down.
            var productName = context.Parameters["IsVoluntary"] as string;
            // The XPath is a boolean expression, and its string result is compared with "True".
            // Under XPath rules, @AllocationType = 'X' over a node-set is true if any
            // CapitalAllocation has that type. //ProductCode = 'ANNUITY' is true if any
            // ProductCode anywhere in the document has that value, not only one tied to that
            // allocation.
            var selectedProduct = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "(/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'IncomeForLife') or (/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType='InvestmentFunded' and //ProductCode = 'ANNUITY') or (/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'IncomeForLifeCPO')", "");

            // This block runs only when at least one of the three annuity-style allocation tests
            // holds. The three tests are then repeated one by one to pick the variant label.
            if (selectedProduct == "True")
            {
                // The three tests are checked as an if/else chain below. When more than one holds,
                // IncomeForLife is used first, then InvestmentFunded with ANNUITY, then
                // IncomeForLifeCPO.
                var incomeforlife = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'IncomeForLife'", "");
                var investmentfunded = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType='InvestmentFunded' and //ProductCode = 'ANNUITY'", "");
                var income = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'IncomeForLifeCPO'", "");

                if (incomeforlife == "True")
                {
                    variant = ReportResources.Income_for_Life;
                }
                else if (investmentfunded == "True")
                {
                    variant = ReportResources.Investment_Funded_Income;
                }
                else if (income == "True")
                {
                    variant = ReportResources.IncomeForLifeCPO;
                }

                // The product name always comes from the contract whose ContractID is 6, whichever
                // variant matched.
                string incomeForLifeSelectedProduct = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract[@ContractID=6]/Name", "");

                // productCode is a member of this class and is not set in this method. The source
                // of money is added only when it is not "ANNUITY". For example, with the name "X",
                // the variant Income_for_Life and "Pension", the result is "X, <Income_for_Life
                // text> - Pension".
                if (variant != string.Empty && productCode != "ANNUITY")
                {
                    productMessage = string.Format("{0}, {1} - {2}", incomeForLifeSelectedProduct, variant, sourceOfMoney);
                }
                else if (variant != string.Empty)
                {
                    productMessage = string.Format("{0}, {1}", incomeForLifeSelectedProduct, variant);
                }
                else
                {
                    productMessage = string.Format("{0}", incomeForLifeSelectedProduct);
                }
            }

            // This block overwrites any message from the annuity block. If the source of money is
            // not exactly "Pension", "Provident" or "RA", the earlier message is kept. The three
            // ifs can't both match, because they test one value for different strings.
            var galaxyUnderwritten = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'GALULAN'", "");
            if (galaxyUnderwritten == "True")
            {
                if (sourceOfMoney == "Pension")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.GalaxyUnderwrittenLifeAnnuity, ReportResources.SOMPension);
                }
                if (sourceOfMoney == "Provident")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.GalaxyUnderwrittenLifeAnnuity, ReportResources.SOMProvident);
                }
                if (sourceOfMoney == "RA")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.GalaxyUnderwrittenLifeAnnuity, ReportResources.SOMRA);
                }
            }

            // Same pattern as the GALULAN block, for the IFRETINCPORT product code. Because it
            // comes later, it takes precedence when both tests are true.
            var investFront = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'IFRETINCPORT'", "");
            if (investFront == "True")
            {
                if (sourceOfMoney == "Pension")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.InvestmentFrontiersRetiementIncomePortfolio, ReportResources.SOMPension);
                }
                if (sourceOfMoney == "Provident")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.InvestmentFrontiersRetiementIncomePortfolio, ReportResources.SOMProvident);
                }
                if (sourceOfMoney == "RA")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.InvestmentFrontiersRetiementIncomePortfolio, ReportResources.SOMRA);
                }
            }

            // Same pattern again, for ISP01. It is the last of the compulsory checks, so it
            // overrides both blocks above when it matches.
            var safetyPlan = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'ISP01'", "");
            if (safetyPlan == "True")
            {
                if (sourceOfMoney == "Pension")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.Fairbairn_Capital_Retirement_Income_Safety_Plan, ReportResources.SOMPension);
                }
                if (sourceOfMoney == "Provident")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.Fairbairn_Capital_Retirement_Income_Safety_Plan, ReportResources.SOMProvident);
                }
                if (sourceOfMoney == "RA")
                {
                    productMessage = string.Format("{0} - {1}", ReportResources.Fairbairn_Capital_Retirement_Income_Safety_Plan, ReportResources.SOMRA);
                }
            }


            // The voluntary selection is checked last, so when IsVoluntary is
            // "VoluntaryProductSelection" it replaces every compulsory message set above.
            if (productName == "VoluntaryProductSelection")
            {
                // Only the single string value returned for the ProductOption Description path is
                // compared. The comparisons are exact and case-sensitive.
                var VoluntaryProduct = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/Description", "");
                // Three known descriptions are mapped to resource strings. Note that the
                // "Fairbairn Capital Retirement Income Plan" text maps to
                // GalaxyUnderwrittenLifeAnnuity.
                if (VoluntaryProduct == "Fairbairn Capital Investment Plan")
                {
                    productMessage = string.Format("{0}", ReportResources.GalaxyInvestmentPlan);
                }
                else if (VoluntaryProduct == "Galaxy Income Plan")
                {
                    productMessage = string.Format("{0}", ReportResources.GalaxyIncomePlan);
                }
                else if (VoluntaryProduct == "Fairbairn Capital Retirement Income Plan")
                {
                    productMessage = string.Format("{0}", ReportResources.GalaxyUnderwrittenLifeAnnuity);
                }
                else
                {
                    // Any other description, including an empty one, is shown as read from the
                    // XML.
                    productMessage = string.Format("{0}", VoluntaryProduct);
                }
            }
            return productMessage;
        }

        /// <summary>
        /// Maps the "Years" parameter to a displayed year count: 2 becomes 3, 3 becomes 5, and
        /// every other value passes through unchanged (1 stays 1, 4 stays 4). The parameter must be
        /// a boxed int. A null or a value of another type makes the unboxing cast throw. formatStr
        /// is not read.
        /// </summary>
        public string SelectedYears(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var years = (int)context.Parameters["Years"];
            if (years == 2)
            {
                years = years + 1;
            }
            else if (years == 3)
            {
                years = years + 2;
            }

            return years.ToString();
        }

        /// <summary>
        /// Returns the name of the investment objective profile on the entity. A null profile
        /// throws here.
        /// </summary>
        public string PortfolioProfileDescription(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return context.Entity.InvestmentObjectiveProfile.Name;
        }

        /// <summary>
        /// Reads the "ProductName" parameter with "as string", so a missing key or a non-string
        /// value gives null rather than an exception.
        /// </summary>
        public string ProductName(TypedReportingContext<FundsUtilityCore> context, string fmtString)
        {
            return context.Parameters["ProductName"] as string;
        }
        #endregion

        /// <summary>
        /// Gives the context back once only when IsVoluntary is exactly the empty string. The
        /// second test always holds once the first does. A null or any other value yields an empty
        /// list. The direct cast to string throws if the parameter holds a non-string.
        /// </summary>
        public IList<BaseReportingContext> CompulsoryHeading(BaseReportingContext context)
        {
            var retVal = new List<BaseReportingContext>();

            var variant = (string)context.Parameters["IsVoluntary"];
            if (variant == "" && variant != "VoluntaryProductSelection")
            {
                retVal.Add(context);
            }

            return retVal;
        }

        /// <summary>
        /// Gives the context back once only when IsVoluntary is exactly
        /// "VoluntaryProductSelection". Together with CompulsoryHeading, at most one heading is
        /// returned, and neither is when the value is null or some other string.
        /// </summary>
        public IList<BaseReportingContext> VoluntaryHeading(BaseReportingContext context)
        {
            var retVal = new List<BaseReportingContext>();

            var variant = (string)context.Parameters["IsVoluntary"];
            if (variant == "VoluntaryProductSelection" && variant != "")
            {
                retVal.Add(context);
            }

            return retVal;
        }

        /// <summary>
        /// The five PI*Profile methods each return the context when InvestmentObjectiveProfile.Id
        /// equals one value from 1 to 5. So for Ids 1 to 5 exactly one of them matches, and for any
        /// other Id none does.
        /// </summary>
        public IList<BaseReportingContext> PIHighIncomeCapitalSecurityProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            // Id 1 selects the high income, capital security profile.
            if (context.Entity.InvestmentObjectiveProfile.Id == 1)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        public IList<BaseReportingContext> PIRealIncomeCapitalPresProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            if (context.Entity.InvestmentObjectiveProfile.Id == 2)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        public IList<BaseReportingContext> PIStableGrowthProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            if (context.Entity.InvestmentObjectiveProfile.Id == 3)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        public IList<BaseReportingContext> PIBalancedGrowthProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            if (context.Entity.InvestmentObjectiveProfile.Id == 4)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        public IList<BaseReportingContext> PIHighGrowthProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            if (context.Entity.InvestmentObjectiveProfile.Id == 5)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        #region Portfolio Investment Profile
        /// <summary>
        /// Builds one row context per entry in FundSelection, keeping the order. An empty selection
        /// gives an empty list, so no rows. Each row is read by the PI*ForFund and
        /// PIFundName/PIFundSplit methods below.
        /// </summary>
        public IList<TypedReportingContext<FundDisplay>> ActualFundAllocationRow(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<TypedReportingContext<FundDisplay>>();

            foreach (var info in context.Entity.FundSelection)
            {
                // The parent context is passed in with each FundDisplay, so each row context is
                // built from both its own FundDisplay and the report context.
                retVal.Add(new TypedReportingContext<FundDisplay>(info, context));
            }

            return retVal;
        }

        /// <summary>
        /// The per-fund methods read fields of one FundDisplay row. The PITotal* methods instead
        /// read totals from context.Parameters, which must be set before the report is rendered.
        /// </summary>
        public string PIFundName(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.FundName;
        }

        public string PIFundSplit(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.Split.ToString(formatStr);
        }

        /// <summary>
        /// Each PITotal* parameter must be a boxed decimal. A missing key or another boxed numeric
        /// type makes the unboxing cast throw.
        /// </summary>
        public string PITotalFundSplit(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalSplit"]).ToString(formatStr);
        }

        public string PISAMoneyMarketForFund(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.SAMoneyMarketPercent.ToString(formatStr);
        }

        public string PITotalSAMoneyMarketForFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalSAMoney"]).ToString(formatStr);
        }

        public string PISAFixedInterestForFund(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.SAFixedInterestPercent.ToString(formatStr);
        }

        public string PITotalSAFixedInterestForFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalSAFixed"]).ToString(formatStr);
        }

        public string PISAEquityForFund(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.SAEquityPercent.ToString(formatStr);
        }

        public string PITotalSAEquityForFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalSAEquity"]).ToString(formatStr);
        }

        public string PISAPropertyForFund(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.SAPropertyPercent.ToString(formatStr);
        }

        public string PITotalSAPropertyForFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalSAProperty"]).ToString(formatStr);
        }

        public string PIForeignEquityForFund(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.ForeignEquityPercent.ToString(formatStr);
        }

        public string PITotalForeignEquityForFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalForeignEquity"]).ToString(formatStr);
        }

        public string PIForeignAAFIForFund(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.ForeignAAFIPercent.ToString(formatStr);
        }

        public string PITotalForeignAAFIForFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return ((decimal)context.Parameters["TotalForeignAA"]).ToString(formatStr);
        }

        /// <summary>
        /// Fills the pie series with one item per actual asset allocation whose value is non-zero.
        /// Each known English name is translated through ReportResources.
        /// </summary>
        private void GetPIFundInvestSplitValues(ChartSeries series, TypedReportingContext<FundsUtilityCore> context)
        {
            // ChartPointName is declared outside the loop. A point whose name matches none of the
            // six cases reuses the name mapped for the previous point, or "" if it is the first
            // point added.
            var ChartPointName = "";

            foreach (ChartPoint chartPoint in context.Entity.ActualAssetAllocations)
            {
                // Zero-valued allocations are skipped, so they get neither a slice nor a legend
                // entry.
                if (chartPoint.Value != 0)
                {
                    if (chartPoint.Name == "SA Equity")
                    {
                        ChartPointName = ReportResources.SAEquity;
                    }
                    if (chartPoint.Name == "SA Fixed Interest")
                    {
                        ChartPointName = ReportResources.SAFixedInterest;
                    }
                    if (chartPoint.Name == "SA Money Market")
                    {
                        ChartPointName = ReportResources.SAMoneyMarket;
                    }
                    if (chartPoint.Name == "SA Property")
                    {
                        ChartPointName = ReportResources.SAProperty;
                    }
                    if (chartPoint.Name == "Foreign Equity")
                    {
                        ChartPointName = ReportResources.ForeignEquity;
                    }
                    if (chartPoint.Name == "Foreign AA & FI")
                    {
                        ChartPointName = ReportResources.ForeignOther;
                    }

                    // The translated name is used as the item's name, its label and the start of
                    // its legend text.
                    var chartItem = new ChartItem(ChartPointName, chartPoint.Value);
                    chartItem.Label = ChartPointName;
                    // P0 formats the value as a whole percentage, so the values are treated as
                    // fractions. For example, 0.25 is shown as roughly "25 %" (the spacing depends
                    // on culture), giving a legend like "SA Equity - 25 %".
                    var legendText = string.Format("{0} - {1:P0}", ChartPointName, chartPoint.Value);
                    chartItem.LegendText = legendText;

                    // The label types are set every time a point is added. If every allocation is
                    // zero, they are left at whatever AddSeries gave.
                    series.XLabelType = SeriesLabelType.Text;
                    series.YLabelType = SeriesLabelType.Text;
                    series.Values.Add(chartItem);
                }
            }
        }

        /// <summary>
        /// Builds a 3D pie of the actual asset allocation, with the legend box hidden, and then
        /// fills its single series through GetPIFundInvestSplitValues.
        /// </summary>
        public ReportChart ActualAssetAllocationPieChart(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new ReportChart();
            // The series is created with Range and Currency value types before it is filled. The
            // helper only adds items and sets label types.
            var series = retVal.AddSeries(ChartValueType.Range, ChartValueType.Currency);

            retVal.Type = ChartType.Pie3D;
            retVal.LegendTemplate = "%Icon %Name";
            retVal.ShowLegendBox = false;

            GetPIFundInvestSplitValues(series, context);
            return retVal;
        }

        /// <summary>
        /// Returns the context only when the entity asks for recommended allocations and the
        /// "IsAdvancedBuilder" parameter is true. That parameter must be a boxed bool, or the cast
        /// throws.
        /// </summary>
        public IList<BaseReportingContext> ShowRecommendedAssetAllocationsTable(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            var IsAdvanced = (bool)context.Parameters["IsAdvancedBuilder"];
            if (context.Entity.ShowRecommendedAssetAllocations)
            {
                if (IsAdvanced)
                {
                    retVal.Add(context);
                }
            }

            return retVal;
        }

        /// <summary>
        /// This is the exact complement of ShowRecommendedAssetAllocationsTable: it matches when
        /// either flag is false. So for any pair of inputs, exactly one of the two methods returns
        /// the context.
        /// </summary>
        public IList<BaseReportingContext> DontShowRecommendedAssetAllocationsTable(TypedReportingContext<FundsUtilityCore> context)
        {
            var retVal = new List<BaseReportingContext>();
            var IsAdvanced = (bool)context.Parameters["IsAdvancedBuilder"];
            if (context.Entity.ShowRecommendedAssetAllocations == false || IsAdvanced == false)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        /// <summary>
        /// Adds the six asset-class totals from the parameters. For example, 0.10 + 0.20 + 0.40 +
        /// 0.05 + 0.15 + 0.10 = 1.00, which shows as "100 %" with a P0 format string. Any missing
        /// or non-decimal total makes its cast throw.
        /// </summary>
        public string PITotalAllocation(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var PISAMoney = (decimal)context.Parameters["TotalSAMoney"];
            var PISAInterest = (decimal)context.Parameters["TotalSAFixed"];
            var PISAEquity = (decimal)context.Parameters["TotalSAEquity"];
            var PISAProperty = (decimal)context.Parameters["TotalSAProperty"];
            var PIFEquity = (decimal)context.Parameters["TotalForeignEquity"];
            var PIFAA = (decimal)context.Parameters["TotalForeignAA"];
            return (PISAMoney + PISAInterest + PISAEquity + PISAProperty + PIFEquity + PIFAA).ToString(formatStr);
        }

        /// <summary>
        /// The six *Recomm methods follow one pattern. They turn the recommended low and high
        /// percentages into fractions, format both with formatStr, and mark the range when the
        /// actual value falls outside it. The bounds are inclusive, so an actual equal to the low
        /// or high counts as in range.
        /// </summary>
        public string PISAMoneyMarketRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // Dividing by 100 puts the recommended bounds on the same fraction scale as
            // ActualAssetAllocation. For a decimal low of 20 and high of 40, the bounds become 0.2
            // and 0.4.
            var moneyMarketMinimum = context.Entity.RecommendedAssetAllocation.SAMoneyMarketPercLow / 100;
            var moneyMarketMaximum = context.Entity.RecommendedAssetAllocation.SAMoneyMarketPercHigh / 100;

            var lowRec = moneyMarketMinimum.ToString(formatStr);
            var highRec = moneyMarketMaximum.ToString(formatStr);

            string rangeRecomm = string.Empty;
            // Multiplying both sides by 100 doesn't change the comparison. With bounds 0.2 and
            // 0.4, an actual of 0.15 is out of range, while 0.2 and 0.4 themselves are in range.
            if (context.Entity.ActualAssetAllocation.SAMoneyMarket * 100 < moneyMarketMinimum * 100 || context.Entity.ActualAssetAllocation.SAMoneyMarket * 100 > moneyMarketMaximum * 100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    // The marked form is used only when the value is out of range and
                    // ShowRecommendedAssetAllocations is true. It wraps the range in parentheses
                    // inside the `\b and `\b0 markers, for example `\b (20 % - 40 %)`\b0 with P0.
                    rangeRecomm = string.Format(@"`\b ({0} - {1})`\b0", lowRec, highRec);
                }
                else
                {
                    // When recommended allocations are not shown, an out-of-range value gets the
                    // same plain "low - high" text as an in-range one.
                    rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
                }
            }
            else
            {
                rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
            }
            return rangeRecomm;
        }

        /// <summary>
        /// Same rule as PISAMoneyMarketRecomm, applied to SAFixedInterest and its recommended
        /// fixed-interest bounds.
        /// </summary>
        public string PISAFixedInterestRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var fixedInterestMinimum = context.Entity.RecommendedAssetAllocation.SAFixedInterestPercLow / 100;
            var fixedInterestMaximum = context.Entity.RecommendedAssetAllocation.SAFixedInterestPercHigh / 100;

            var lowRec = fixedInterestMinimum.ToString(formatStr);
            var highRec = fixedInterestMaximum.ToString(formatStr);

            string rangeRecomm = string.Empty;
            if (context.Entity.ActualAssetAllocation.SAFixedInterest * 100 < fixedInterestMinimum * 100 || context.Entity.ActualAssetAllocation.SAFixedInterest * 100 > fixedInterestMaximum * 100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeRecomm = string.Format(@"`\b ({0} - {1})`\b0", lowRec, highRec);
                }
                else
                {
                    rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
                }
            }
            else
            {
                rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
            }
            return rangeRecomm;
        }

        /// <summary>
        /// Same rule as PISAMoneyMarketRecomm, applied to SAEquity and its recommended equity
        /// bounds.
        /// </summary>
        public string PISAEquityRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var equityMinimum = context.Entity.RecommendedAssetAllocation.SAEquityPercLow / 100;
            var equityMaximum = context.Entity.RecommendedAssetAllocation.SAEquityPercHigh / 100;

            var lowRec = equityMinimum.ToString(formatStr);
            var highRec = equityMaximum.ToString(formatStr);

            string rangeRecomm = string.Empty;
            if (context.Entity.ActualAssetAllocation.SAEquity * 100 < equityMinimum * 100 || context.Entity.ActualAssetAllocation.SAEquity * 100 > equityMaximum * 100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeRecomm = string.Format(@"`\b ({0} - {1})`\b0", lowRec, highRec);
                }
                else
                {
                    rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
                }
            }
            else
            {
                rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
            }
            return rangeRecomm;
        }

        /// <summary>
        /// Same rule as PISAMoneyMarketRecomm, applied to SAProperty and the
        /// SAPropPercLow/SAPropPercHigh bounds.
        /// </summary>
        public string PISAPropertyRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var propertyMinimum = context.Entity.RecommendedAssetAllocation.SAPropPercLow / 100;
            var propertyMaximum = context.Entity.RecommendedAssetAllocation.SAPropPercHigh / 100;

            var lowRec = propertyMinimum.ToString(formatStr);
            var highRec = propertyMaximum.ToString(formatStr);

            string rangeRecomm = string.Empty;
            if (context.Entity.ActualAssetAllocation.SAProperty * 100 < propertyMinimum * 100 || context.Entity.ActualAssetAllocation.SAProperty * 100 > propertyMaximum * 100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeRecomm = string.Format(@"`\b ({0} - {1})`\b0", lowRec, highRec);
                }
                else
                {
                    rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
                }
            }
            else
            {
                rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
            }
            return rangeRecomm;
        }

        /// <summary>
        /// Same rule as PISAMoneyMarketRecomm, applied to ForeignEquity and its recommended
        /// foreign-equity bounds.
        /// </summary>
        public string PIForeignEquirtRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var foreignEquityMinimum = context.Entity.RecommendedAssetAllocation.ForeignEquityPercLow / 100;
            var foreignEquityMaximum = context.Entity.RecommendedAssetAllocation.ForeignEquityPercHigh / 100;

            var lowRec = foreignEquityMinimum.ToString(formatStr);
            var highRec = foreignEquityMaximum.ToString(formatStr);

            string rangeRecomm = string.Empty;
            if (context.Entity.ActualAssetAllocation.ForeignEquity * 100 < foreignEquityMinimum * 100 || context.Entity.ActualAssetAllocation.ForeignEquity * 100 > foreignEquityMaximum * 100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeRecomm = string.Format(@"`\b ({0} - {1})`\b0", lowRec, highRec);
                }
                else
                {
                    rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
                }
            }
            else
            {
                rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
            }
            return rangeRecomm;
        }

        /// <summary>
        /// Same rule as PISAMoneyMarketRecomm, applied to ForeignAAFI and the
        /// ForeignAssetAllocFIPercLow/High bounds.
        /// </summary>
        public string PIForeignAAFIRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var foreignAAFiMinimum = context.Entity.RecommendedAssetAllocation.ForeignAssetAllocFIPercLow / 100;
            var foreignAAFiMaximum = context.Entity.RecommendedAssetAllocation.ForeignAssetAllocFIPercHigh / 100;

            var lowRec = foreignAAFiMinimum.ToString(formatStr);
            var highRec = foreignAAFiMaximum.ToString(formatStr);

            string rangeRecomm = string.Empty;
            if (context.Entity.ActualAssetAllocation.ForeignAAFI * 100 < foreignAAFiMinimum * 100 || context.Entity.ActualAssetAllocation.ForeignAAFI * 100 > foreignAAFiMaximum * 100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeRecomm = string.Format(@"`\b ({0} - {1})`\b0", lowRec, highRec);
                }
                else
                {
                    rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
                }
            }
            else
            {
                rangeRecomm = string.Format("{0} - {1}", lowRec, highRec);
            }
            return rangeRecomm;
        }
        #endregion
    }
}
