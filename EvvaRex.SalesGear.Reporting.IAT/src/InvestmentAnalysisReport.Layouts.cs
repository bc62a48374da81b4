/*
 * Builds the pieces a report template asks for when laying out an investment analysis from a
 * FundsUtilityCore entity and its named parameters. Section selectors return a list holding the
 * context once to render a section, or an empty list to skip it. They choose between standard and
 * optimal or EldaLix layouts using boolean flags and the objective profile Id. Value methods turn
 * per-fund fields, parameter totals and recommended ranges into strings with the template's format
 * string, reading each fund through the child contexts that ActualFundAllocationRow yields. The
 * doughnut chart is filled by a private helper from the entity's actual asset allocations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        #region Supporting Methods

        /// <summary>
        /// Each section selector returns a list holding the context once to include the section, or
        /// an empty list to leave it out. This non-optimal profile applies only when none of the
        /// guaranteed, optimal or EldaLix flags is set, and only for profile Id 3.
        /// </summary>
        public IList<BaseReportingContext> StableGrowthProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            // The three flag checks run before the profile Id is read, so an entity flagged
            // guaranteed, optimal or EldaLix is excluded without its profile being looked at; each
            // flag is cast straight to bool.
            if ((bool)context.Parameters["isGuar"])
            {
                return contexts;
            }

            if ((bool)context.Parameters["isOptimal"])
            {
                return contexts;
            }

            if ((bool)context.Parameters["isEldaLix"])
            {
                return contexts;
            }

            if (context.Entity.InvestmentObjectiveProfile.Id == 3)
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public IList<BaseReportingContext> BalancedGrowthProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            // This section is selected in two ways: a guaranteed case with no objective profile
            // that is neither optimal nor EldaLix, or profile Id 4.
            if ((context.Entity.InvestmentObjectiveProfile == null && (bool)context.Parameters["isGuar"] && !(bool)context.Parameters["isOptimal"] && !(bool)context.Parameters["isEldaLix"]) || context.Entity.InvestmentObjectiveProfile.Id == 4)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Selected only for a Single premium when the BalancedGrowthWithProtection member holds
        /// exactly "True"; string == is ordinal and case-sensitive, so "true" does not select it.
        /// </summary>
        public IList<BaseReportingContext> BalancedGrowthProfileWithProtection(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();
            string premiumType = (string)context.Parameters["PremiumType"];

            if(premiumType == "Single" && BalancedGrowthWithProtection == "True")
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<BaseReportingContext> BalancedGrowthProfileWithoutProtection(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();
            string premiumType = (string)context.Parameters["PremiumType"];
            
            // Three routes select this section: a Single premium whose
            // BalancedGrowthWithProtection is exactly "False", any Regular premium, or a
            // guaranteed case with no objective profile. These routes are not the negation of
            // BalancedGrowthProfileWithProtection. For example, a Single premium with "True", a
            // null profile and isGuar selects both sections, while a Single premium with any other
            // member value and a non-null profile selects neither.
            if ((premiumType == "Single" && BalancedGrowthWithProtection == "False") || premiumType == "Regular" || (context.Entity.InvestmentObjectiveProfile == null && (bool)context.Parameters["isGuar"]))
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Follows the same pattern as StableGrowthProfile but keys on Id 5: the three flags
        /// exclude it before the Id is read, and under either optimal flag Id 5 selects
        /// InflationPlusFiveSevenOptProfile instead.
        /// </summary>
        public IList<BaseReportingContext> HighGrowthProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isGuar"])
            {
                return contexts;
            }

            if ((bool)context.Parameters["isOptimal"])
            {
                return contexts;
            }

            if ((bool)context.Parameters["isEldaLix"])
            {
                return contexts;
            }

            if (context.Entity.InvestmentObjectiveProfile.Id == 5)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<BaseReportingContext> EnhancedIncomeOptProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            // The optimal-style profiles reuse Ids 1 to 5, so an Id is interpreted here only when
            // isOptimal or isEldaLix is set. Id 3 selects both the InflationPlusThreeFour section
            // here and StableGrowthProfile in the other branch, never both together.
            if ((bool)context.Parameters["isOptimal"] || (bool)context.Parameters["isEldaLix"])
            {
                // isGuar is not consulted on this path, so a case that is both guaranteed and
                // optimal can still be selected here by Id 1.
                if (context.Entity.InvestmentObjectiveProfile.Id == 1)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// Same gate as EnhancedIncomeOptProfile, keyed on Id 2.
        /// </summary>
        public IList<BaseReportingContext> InflationPlusTwoThreeOptProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isOptimal"] || (bool)context.Parameters["isEldaLix"])
            {
                if (context.Entity.InvestmentObjectiveProfile.Id == 2)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// Same gate, keyed on Id 3.
        /// </summary>
        public IList<BaseReportingContext> InflationPlusThreeFourOptProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isOptimal"] || (bool)context.Parameters["isEldaLix"])
            {
                if (context.Entity.InvestmentObjectiveProfile.Id == 3)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// Same gate, keyed on Id 4. BalancedGrowthProfile accepts Id 4 without checking any flag,
        /// so an optimal or EldaLix profile with Id 4 selects both this section and
        /// BalancedGrowthProfile.
        /// </summary>
        public IList<BaseReportingContext> InflationPlusFourFiveOptProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isOptimal"] || (bool)context.Parameters["isEldaLix"])
            {
                if (context.Entity.InvestmentObjectiveProfile.Id == 4)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// Same gate, keyed on Id 5.
        /// </summary>
        public IList<BaseReportingContext> InflationPlusFiveSevenOptProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isOptimal"] || (bool)context.Parameters["isEldaLix"])
            {
                if (context.Entity.InvestmentObjectiveProfile.Id == 5)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// IsOptimalAppendix and NotOptimalAppendix test the same flag with opposite outcomes, so
        /// exactly one appendix is selected. isEldaLix plays no part, so an EldaLix report without
        /// isOptimal gets the non-optimal appendix.
        /// </summary>
        public IList<BaseReportingContext> IsOptimalAppendix(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isOptimal"])
            {
                contexts.Add(context);
            }

            return contexts;
        }

        public IList<BaseReportingContext> NotOptimalAppendix(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();
            if (!((bool)context.Parameters["isOptimal"]))
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Builds one context per FundDisplay in FundSelection, in enumeration order, from the fund
        /// and the report context, so row-level methods such as PIFundName see one fund at a time;
        /// an empty selection yields no rows.
        /// </summary>
        public IList<TypedReportingContext<FundDisplay>> ActualFundAllocationRow(TypedReportingContext<FundsUtilityCore> context)
        {
            IList<TypedReportingContext<FundDisplay>> items = new List<TypedReportingContext<FundDisplay>>();

            foreach (FundDisplay fund in context.Entity.FundSelection)
            { 
                items.Add(new TypedReportingContext<FundDisplay>(fund, context));
            }

            return items;
        }
        #endregion Supporting Methods

        #region Proposed Investment PDF

        /// <summary>
        /// Row-level value read from the fund in a row context; formatStr is accepted to match the
        /// other value callbacks but is not used.
        /// </summary>
        public string PIFundName(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.FundName;
        }

        /// <summary>
        /// Per-fund percentages come straight from the FundDisplay and are formatted as stored;
        /// unlike the IML and recommendation methods, no scaling by 100 is applied.
        /// </summary>
        public string PIFundSplit(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.Split.ToString(formatStr);
        }

        /// <summary>
        /// Totals are read from parameters rather than summed from FundSelection, so each PITotal
        /// method shows whatever decimal the caller stored under its key.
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
        /// Sums the six asset-class totals held in parameters, for example 10 + 20 + 40 + 5 + 15 +
        /// 10 = 100, then formats the sum; TotalSplit is not part of it.
        /// </summary>
        public string PITotalAllocation(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            decimal totalSAmoney = (decimal)context.Parameters["TotalSAMoney"];
            decimal totalSAFixed = (decimal)context.Parameters["TotalSAFixed"];
            decimal totalSAEquity = (decimal)context.Parameters["TotalSAEquity"];
            decimal totalSAProperty = (decimal)context.Parameters["TotalSAProperty"];
            decimal totalForeignEquity = (decimal)context.Parameters["TotalForeignEquity"];
            decimal totalForeignAA = (decimal)context.Parameters["TotalForeignAA"];

            return (totalSAmoney + totalSAFixed + totalSAEquity + totalSAProperty + totalForeignEquity + totalForeignAA).ToString(formatStr);
        }

        #endregion Proposed Investment PDF

        #region Pie & Bar Charts

        /// <summary>
        /// Adds one chart item per non-zero point, in the order of ActualAssetAllocations, labelled
        /// with the resource text for its asset-class name.
        /// </summary>
        private void GetPIFundInvestSplitValues(ChartSeries series, TypedReportingContext<FundsUtilityCore> context)
        {
            // Declared outside the loop, so a point whose name matches none of the six checks
            // keeps the label set for the previous point.
            string fundName = "";
            foreach (ChartPoint value in context.Entity.ActualAssetAllocations)
            {
                // Zero-valued asset classes are skipped, so they get no slice and no legend entry.
                if (value.Value != 0)
                {
                    if (value.Name == "SA Equity")
                    {
                        fundName = ReportResources.SAEquity;
                    }

                    if (value.Name == "SA Fixed Interest")
                    {
                        fundName = ReportResources.SAFixedInterest;
                    }

                    if (value.Name == "SA Money Market")
                    {
                        fundName = ReportResources.SAMoneyMarket;
                    }

                    if (value.Name == "SA Property")
                    {
                        fundName = ReportResources.SAProperty;
                    }

                    if (value.Name == "Foreign Equity")
                    {
                        fundName = ReportResources.ForeignEquity;
                    }

                    if (value.Name == "Foreign AA & FI")
                    {
                        fundName = ReportResources.ForeignOther;
                    }

                    ChartItem ci = new ChartItem(fundName, value.Value);
                    ci.Label = fundName;
                    // {1:P0} multiplies by 100 and rounds to a whole percent, so point values are
                    // fractions: 0.25 is shown as 25 % (symbol placement follows the current
                    // culture).
                    string legend = string.Format(@"{0} - {1:P0}", fundName, value.Value);
                    ci.LegendText = legend;
                    // The label types are assigned inside the loop, so a series with no non-zero
                    // points keeps its default label types.
                    series.XLabelType = series.YLabelType = SeriesLabelType.Value;
                    series.Values.Add(ci);
                }
            }
        }

        public string IMLValueEquity(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // Parses the parameter's string form and divides by 100: a stored 60 becomes 0.6,
            // which a percent format shows as 60 %. decimal.Parse uses the current culture and
            // throws on non-numeric text.
            return (decimal.Parse(context.Parameters["IMLEquity"].ToString()) / 100).ToString(formatStr);
        }

        public string IMLValueProperty(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (decimal.Parse(context.Parameters["IMLProperty"].ToString()) / 100).ToString(formatStr);
        }

        public string IMLValueOffshore(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (decimal.Parse(context.Parameters["IMLOffshore"].ToString()) / 100).ToString(formatStr);
        }
        
        /// <summary>
        /// Fixed maxima of 75, 25 and 25 are returned as whole numbers, not the fractions the
        /// IMLValue methods produce, so a template must pair them with a format string suited to
        /// that scale.
        /// </summary>
        public string IMLEquityMax(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (Convert.ToDecimal(75)).ToString(formatStr);
        }

        public string IMLPropertyMax(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (Convert.ToDecimal(25)).ToString(formatStr);
        }

        public string IMLOffshoreMax(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (Convert.ToDecimal(25)).ToString(formatStr);
        }

        /// <summary>
        /// A single series, doughnut type, with the legend box hidden; the label and legend text of
        /// each slice come from GetPIFundInvestSplitValues.
        /// </summary>
        public ReportChart ActualAssetAllocationPieChart(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart chart = new ReportChart();
            ChartSeries cs;

            cs = chart.AddSeries(ChartValueType.Property, ChartValueType.Auto);
            chart.Type = ChartType.Doughnut;
            chart.LegendTemplate = "%Icon %Name";
            chart.ShowLegendBox = false;
            GetPIFundInvestSplitValues(cs, context);

            return chart;
        }

        /// <summary>
        /// Needs both the entity flag and the IsAdvancedBuilder parameter.
        /// DontShowRecommendedAssetAllocationsTable tests the exact negation, so exactly one of the
        /// two tables is selected.
        /// </summary>
        public IList<BaseReportingContext> ShowRecommendedAssetAllocationsTable(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();
            bool isAdvancedBuilder = (bool)context.Parameters["IsAdvancedBuilder"];

            if (context.Entity.ShowRecommendedAssetAllocations)
            {
                if (isAdvancedBuilder)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        public IList<BaseReportingContext> DontShowRecommendedAssetAllocationsTable(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> contexts = new List<BaseReportingContext>();
            bool isAdvancedBuilder = (bool)context.Parameters["IsAdvancedBuilder"];
            
            if (!context.Entity.ShowRecommendedAssetAllocations || !isAdvancedBuilder)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Formats the recommended SA money market range as "low - high". The stored bounds are
        /// whole percentages and are divided by 100 before formatting.
        /// </summary>
        public string PISAMoneyMarketRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            decimal moneyMarketLow = context.Entity.RecommendedAssetAllocation.SAMoneyMarketPercLow / 100;
            decimal moneyMarketHigh = context.Entity.RecommendedAssetAllocation.SAMoneyMarketPercHigh / 100;
            string moneyMarketLowFormat = moneyMarketLow.ToString(formatStr);
            string moneyMarketHighFormat = moneyMarketHigh.ToString(formatStr);
            string recommendation = string.Empty;
            
            // Multiplying both sides by 100 leaves the result the same as comparing the actual
            // fraction with the scaled bounds, and equal values count as in range. Example: bounds
            // 20 and 40 become 0.2 and 0.4; an actual of 0.45 gives 45 > 40 and is out of range,
            // while 0.4 is in range.
            if (((context.Entity.ActualAssetAllocation.SAMoneyMarket * 100) < (moneyMarketLow * 100)) || ((context.Entity.ActualAssetAllocation.SAMoneyMarket * 100) > (moneyMarketHigh * 100)))
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    // An out-of-range value is highlighted only when recommended allocations are
                    // shown: the range is put in parentheses between the backtick-prefixed \b and
                    // \b0 bold markers.
                    recommendation = "`\\b " + "(" + moneyMarketLowFormat + " - " + moneyMarketHighFormat + ")" + "`\\b0";
                }
                else
                {
                    recommendation = moneyMarketLowFormat + " - " + moneyMarketHighFormat;
                }
            }
            else
            {
                // In range, and out of range with recommendations hidden, both produce the same
                // plain range text.
                recommendation = moneyMarketLowFormat + " - " + moneyMarketHighFormat;
            }
            
            return recommendation;
        }

        /// <summary>
        /// Same rules as PISAMoneyMarketRecomm, applied to the SA fixed interest bounds and actual
        /// allocation.
        /// </summary>
        public string PISAFixedInterestRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            decimal fixedLow = context.Entity.RecommendedAssetAllocation.SAFixedInterestPercLow / 100;
            decimal fixedHigh = context.Entity.RecommendedAssetAllocation.SAFixedInterestPercHigh / 100;
            string fixedLowFormat = fixedLow.ToString(formatStr);
            string fixedHighFormat = fixedHigh.ToString(formatStr);
            string recommendation = string.Empty; 
            
            if (((context.Entity.ActualAssetAllocation.SAFixedInterest * 100) < (fixedLow * 100)) || ((context.Entity.ActualAssetAllocation.SAFixedInterest * 100) > (fixedHigh * 100)))
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    recommendation = "`\\b " + "(" + fixedLowFormat + " - " + fixedHighFormat + ")" + "`\\b0";
                }
                else
                {
                    recommendation = fixedLowFormat + " - " + fixedHighFormat;
                }
            }
            else
            {
                recommendation = fixedLowFormat + " - " + fixedHighFormat;
            }
            
            return recommendation;
        }

        /// <summary>
        /// Same rules again, applied to the SA equity bounds and actual allocation.
        /// </summary>
        public string PISAEquityRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            decimal saEquityLow = context.Entity.RecommendedAssetAllocation.SAEquityPercLow / 100;
            decimal saEquityHigh = context.Entity.RecommendedAssetAllocation.SAEquityPercHigh / 100;
            string equityLowFormat = saEquityLow.ToString(formatStr);
            string equityHighFormat = saEquityHigh.ToString(formatStr);
            string recommendation = string.Empty; 
            
            if (((context.Entity.ActualAssetAllocation.SAEquity * 100) < (saEquityLow * 100)) || ((context.Entity.ActualAssetAllocation.SAEquity * 100) > (saEquityHigh * 100)))
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    recommendation = "`\\b " + "(" + equityLowFormat + " - " + equityHighFormat + ")" + "`\\b0";
                }
                else
                {
                    recommendation = equityLowFormat + " - " + equityHighFormat;
                }
            }
            else
            {
                recommendation = equityLowFormat + " - " + equityHighFormat;
            }
            
            return recommendation;
        }
        #endregion Pie & Bar Charts
    }

}
