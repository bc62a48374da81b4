/*
 * Supplies the callbacks a report template uses for the portfolio-holdings pages. There are three
 * kinds. Formatter methods take a context and a format string and return display text. List
 * methods return zero or one copy of the context to switch a section on or off, or one child
 * context per item to drive repeating rows. A chart builder fills a pie chart. Data is read from
 * context.Entity (a FundsUtilityCore) and from named values in context.Parameters. Missing, zero
 * or failing values mostly fall back to ReportResources.NA.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {

        /// <summary>
        /// Divides the recommended low and high percentages by 100 to get fractions, formats both
        /// with formatStr, and compares the actual SAProperty value against them. Scaling both
        /// sides by 100 changes nothing, so the actual value is treated as a fraction of the same
        /// scale. Example: low 10 and high 20 give l = 0.10 and h = 0.20; an actual of 0.25 gives
        /// 25 &gt; 20, so it is out of range. The bounds are inclusive: an actual exactly equal to
        /// low or high counts as inside.
        /// </summary>
        public string PISAPropertyRecomm(TypedReportingContext<FundsUtilityCore> context,string formatStr)
        {
            decimal l = context.Entity.RecommendedAssetAllocation.SAPropPercLow / 100;
            decimal h = context.Entity.RecommendedAssetAllocation.SAPropPercHigh / 100;

            string retText;

            string lString = l.ToString(formatStr);
            string hString = h.ToString(formatStr);

            string rangeText=string.Empty;

            if (context.Entity.ActualAssetAllocation.SAProperty*100 < l * 100 || context.Entity.ActualAssetAllocation.SAProperty *100 > h * 100)
            {
                // Only an out-of-range value with ShowRecommendedAssetAllocations set gets the
                // parenthesised range between the \b and \b0 markers. Both other paths give the
                // same plain "low - high" text.
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeText = string.Format(@"`\b ({0} - {1})`\b0", lString, hString);
                }
                else
                {
                    rangeText = string.Format(@"{0} - {1}", lString, hString);
                }
            }
            else
            {
                rangeText = string.Format(@"{0} - {1}", lString, hString);
            }
            retText =rangeText;
            return retText;
        }

        /// <summary>
        /// Same range logic as PISAPropertyRecomm, applied to the foreign-equity bounds and to the
        /// actual ForeignEquity value.
        /// </summary>
        public string PIForeignEquirtRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {

            decimal l = context.Entity.RecommendedAssetAllocation.ForeignEquityPercLow / 100;
            decimal h = context.Entity.RecommendedAssetAllocation.ForeignEquityPercHigh / 100;

            string retStr;

            string lString = l.ToString(formatStr);
            string hString = h.ToString(formatStr);

            string rangeText = string.Empty;

            if (context.Entity.ActualAssetAllocation.ForeignEquity *100 < l *100 || context.Entity.ActualAssetAllocation.ForeignEquity*100 > h*100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeText = string.Format(@"`\b ({0} - {1})`\b0", lString, hString);
                }
                else
                {
                    rangeText = string.Format(@"{0} - {1}", lString, hString);
                }
            }
            else
            {
                rangeText = string.Format(@"{0} - {1}", lString, hString);
            }
            retStr =rangeText;
            return retStr;
        }

        /// <summary>
        /// Same range logic as PISAPropertyRecomm, applied to the foreign AAFI bounds and to the
        /// actual ForeignAAFI value.
        /// </summary>
        public string PIForeignAAFIRecomm(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            decimal l = context.Entity.RecommendedAssetAllocation.ForeignAssetAllocFIPercLow / 100;
            decimal h = context.Entity.RecommendedAssetAllocation.ForeignAssetAllocFIPercHigh / 100;

            string retStr;

            string lString = l.ToString(formatStr);
            string hString = h.ToString(formatStr);

            string rangeText = string.Empty;

            if (context.Entity.ActualAssetAllocation.ForeignAAFI *100 < l *100 ||context.Entity.ActualAssetAllocation.ForeignAAFI *100 > h *100)
            {
                if (context.Entity.ShowRecommendedAssetAllocations)
                {
                    rangeText = string.Format(@"`\b ({0} - {1})`\b0", lString, hString);
                }
                else
                {
                    rangeText = string.Format(@"{0} - {1}", lString, hString);
                }
            }
            else
            {
                rangeText = string.Format(@"{0} - {1}", lString, hString);
            }
            retStr = rangeText;
            return retStr;
        }

       
        /// <summary>
        /// Returns a list holding the context once when the ShowTop20Items parameter is true, and
        /// an empty list otherwise, so the template shows the section once or not at all. The
        /// unboxing cast throws if the stored value is null or is not a bool.
        /// </summary>
        public IList<BaseReportingContext> ShowTop20GridNonMax(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> list = new List<BaseReportingContext>();
            bool showTop20 = (bool)context.Parameters["ShowTop20Items"];
            if (showTop20)
            {
                list.Add(context);
            }
            return list;
        }

        /// <summary>
        /// Yields the context only when the top-20 list exists and has at least one entry. The null
        /// test comes first because reading Count on a null list would throw. The inner if is the
        /// whole body of the outer if.
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> HasPortfolioHoldings(TypedReportingContext<FundsUtilityCore> context)
        {

            List<TypedReportingContext<FundsUtilityCore>> list = new List<TypedReportingContext<FundsUtilityCore>>();
            if (context.Entity.Top20PortfolioSecurities != null)
            
                if (context.Entity.Top20PortfolioSecurities.Count != 0)
                {
                    list.Add(context);
                
                }

            return list;
        }

        /// <summary>
        /// Exact complement of HasPortfolioHoldings: for any entity, exactly one of the two returns
        /// the context, so a template can pair a holdings section with a "no holdings" section.
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> HasNoPortfolioHoldings(TypedReportingContext<FundsUtilityCore> context)
        {

            List<TypedReportingContext<FundsUtilityCore>> list = new List<TypedReportingContext<FundsUtilityCore>>();
            if (context.Entity.Top20PortfolioSecurities == null || context.Entity.Top20PortfolioSecurities.Count == 0)
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Wraps each top-20 security, in list order, in a child context built from the item and
        /// the parent context, so row formatters such as PISecurityName can reach the item. A null
        /// list yields no rows instead of throwing.
        /// </summary>
        public IList<TypedReportingContext<SecuritySplitInfo>> Top20Row(TypedReportingContext<FundsUtilityCore> context)
        {
            IList<TypedReportingContext<SecuritySplitInfo>> list = new List<TypedReportingContext<SecuritySplitInfo>>();

            if (context.Entity.Top20PortfolioSecurities != null)
            {
               foreach (SecuritySplitInfo split in context.Entity.Top20PortfolioSecurities)
               {
                   list.Add(new TypedReportingContext<SecuritySplitInfo>(split, context));
               }
            }

            return list;
            
        }

        /// <summary>
        /// formatStr is ignored and the security name is returned as stored.
        /// </summary>
        public string PISecurityName(TypedReportingContext<SecuritySplitInfo> context, string formatStr)
        {
            return context.Entity.Security.Name;
        }

        public string PISecuritySplit(TypedReportingContext<SecuritySplitInfo> context, string formatStr)
        {
            // The split percentage is formatted with the caller's formatStr, so the template
            // controls the scale and decimals.
            return context.Entity.Perc.ToString(formatStr);
        }

        public string PISecurityTotal(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // The unboxing cast needs the TotalTop20 parameter stored as a decimal; a double or an
            // int in that slot throws InvalidCastException, which is not caught here.
            return ((decimal)context.Parameters["TotalTop20"]).ToString(formatStr);
        }

        /// <summary>
        /// One child context per volatility entry; a null collection gives an empty list.
        /// </summary>
        public IList<TypedReportingContext<FundVolatilityIndices>> FundVolatility(TypedReportingContext<FundsUtilityCore> context)
        {
            IList<TypedReportingContext<FundVolatilityIndices>> list = new List<TypedReportingContext<FundVolatilityIndices>>();
            if (context.Entity.SharpeRatioAndVolatility != null)
            {
                foreach (FundVolatilityIndices v in context.Entity.SharpeRatioAndVolatility)
                {
                    list.Add(new TypedReportingContext<FundVolatilityIndices>(v, context));
                }
            }
            return list;
        }

        // Check security availability
        public IList<TypedReportingContext<FundsUtilityCore>> HasSecurityData(TypedReportingContext<FundsUtilityCore> context)
        {

            // Uses the same null-then-count test as HasPortfolioHoldings, so the two always agree
            // for the same entity.
            List<TypedReportingContext<FundsUtilityCore>> list = new List<TypedReportingContext<FundsUtilityCore>>();
            if (context.Entity.Top20PortfolioSecurities != null)

                if (context.Entity.Top20PortfolioSecurities.Count != 0)
                {
                    list.Add(context);

                }

            return list;
        }

        public string SharpeFundName(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            // Calls ToString on FundName, so a null FundName throws here.
            return context.Entity.FundName.ToString();
        }

        /// <summary>
        /// Compares the value's string form with the literal "N/A" and maps it to
        /// ReportResources.NA. Any other value is returned through plain ToString, so formatStr is
        /// ignored. Any exception while reading or converting the value, such as a null reference,
        /// is caught and also gives NA.
        /// </summary>
        public string SharpeY1(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            try
            {
                if (context.Entity.Y1SharpeRatio.ToString() != "N/A")
                {
                    return context.Entity.Y1SharpeRatio.ToString();
                }
                else
                {
                    return ReportResources.NA;
                }
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same N/A mapping and exception fallback as SharpeY1, for the one-year volatility index.
        /// </summary>
        public string VolY1(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            try
            {
                if (context.Entity.Y1VolatilityIndex.ToString() != "N/A")
                {
                    return context.Entity.Y1VolatilityIndex.ToString();
                }
                else
                {
                    return ReportResources.NA;
                }
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same N/A mapping and exception fallback as SharpeY1, for the three-year Sharpe ratio.
        /// </summary>
        public string SharpeY3(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            try
            {
                if (context.Entity.Y3SharpeRatio.ToString() != "N/A")
                {
                    return context.Entity.Y3SharpeRatio.ToString();
                }
                else
                {
                    return ReportResources.NA;
                }
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same N/A mapping and exception fallback as SharpeY1, for the three-year volatility
        /// index.
        /// </summary>
        public string VolY3(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            try
            {
                if (context.Entity.Y3VolatilityIndex.ToString() != "N/A")
                {
                    return context.Entity.Y3VolatilityIndex.ToString();
                }
                else
                {
                    return ReportResources.NA;
                }
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same N/A mapping and exception fallback as SharpeY1, for the five-year Sharpe ratio.
        /// </summary>
        public string SharpeY5(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            try
            {
                if (context.Entity.Y5SharpeRatio.ToString() != "N/A")
                {
                    return context.Entity.Y5SharpeRatio.ToString();
                }
                else
                {
                    return ReportResources.NA;
                }
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same N/A mapping and exception fallback as SharpeY1, for the five-year volatility index.
        /// </summary>
        public string VolY5(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
        {
            try
            {
                if (context.Entity.Y5VolatilityIndex.ToString() != "N/A")
                {
                    return context.Entity.Y5VolatilityIndex.ToString();
                }
                else
                {
                    return ReportResources.NA;
                }
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        
        /// <summary>
        /// One child context per portfolio sector, in collection order; a null collection gives no
        /// rows.
        /// </summary>
        public IList<TypedReportingContext<SecurityInfo>> SectorSpread(TypedReportingContext<FundsUtilityCore> context)
        {

            IList<TypedReportingContext<SecurityInfo>> list = new List<TypedReportingContext<SecurityInfo>>();
            if (context.Entity.PortfolioSectors != null)
            {
                foreach (SecurityInfo split in context.Entity.PortfolioSectors)
                {
                    list.Add(new TypedReportingContext<SecurityInfo>(split, context));
                }
            }

            return list;
        }

        public string SectorName(TypedReportingContext<SecurityInfo> context, string formatStr)
        {
            return context.Entity.Name;
        }

        public string SectorSplit(TypedReportingContext<SecurityInfo> context, string formatStr)
        {
            // Formats the sector's share with formatStr, the same way PISecuritySplit formats
            // security splits.
            return context.Entity.SectorSplit.ToString(formatStr);
        }

        public string TotalSectorSplit(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // As with TotalTop20, the TotalSectorSplit parameter must be stored as a decimal or
            // the unboxing cast throws.
            return ((decimal)context.Parameters["TotalSectorSplit"]).ToString(formatStr);
        }

        /// <summary>
        /// Appends one chart item per portfolio sector to the series passed in, in collection
        /// order. With a null or empty sector list the series is left without values.
        /// </summary>
        private void GetSectorSplitValues(ChartSeries series, TypedReportingContext<FundsUtilityCore> context)
        {
            // The label is reset for each item. A sector whose name matches none of the
            // categories below is labelled with its own name.
            var label = "";
            if (context.Entity.PortfolioSectors != null)
            {
                
                foreach (SecurityInfo item in context.Entity.PortfolioSectors)
                {
                    // Set inside the loop, so the percentage label type is applied only when at
                    // least one sector exists; otherwise the series keeps its default.
                    series.YLabelType = SeriesLabelType.Percentage;
                    label = item.Name;
                                       
                    
                    if (item.Name == SectorCategories.OilandGas.Name) { label = SectorCategories.OilandGas.Name; }
                    if (item.Name == SectorCategories.BasicMaterials.Name) { label = SectorCategories.BasicMaterials.Name; }
                    if (item.Name == SectorCategories.Industrials.Name) { label = SectorCategories.Industrials.Name; }
                    if (item.Name == SectorCategories.ConsumerGoods.Name) { label = SectorCategories.ConsumerGoods.Name; }
                    if (item.Name == SectorCategories.HealthCare.Name) { label = SectorCategories.HealthCare.Name; }
                    if (item.Name == SectorCategories.ConsumerServices.Name) { label = SectorCategories.ConsumerServices.Name; }
                    if (item.Name == SectorCategories.Telecommunications.Name) { label = SectorCategories.Telecommunications.Name; }
                    if (item.Name == SectorCategories.Utilities.Name) { label = SectorCategories.Utilities.Name; }
                    if (item.Name == SectorCategories.Financials.Name) { label = SectorCategories.Financials.Name; }
                    if (item.Name == SectorCategories.Technology.Name) { label = SectorCategories.Technology.Name; }
                    if (item.Name == SectorCategories.NonSAEquity.Name) { label = SectorCategories.NonSAEquity.Name; }


                    // The same label serves as the item name, the slice label and the legend text,
                    // so the "%Name" in the chart's legend template and the slice text always
                    // match. The SectorSplit value is boxed as the item's value.
                    ChartItem ci = new ChartItem(label, (object)item.SectorSplit);
                    ci.Label = label;
                    ci.LegendText = label;

                    series.Values.Add(ci);
                    
                }
            }
        
        }

        /// <summary>
        /// Creates a pie chart whose single series has double values and string names. Legend
        /// settings are set before GetSectorSplitValues fills that series from the entity's
        /// sectors. The legend box is hidden even though a legend template is set.
        /// </summary>
        public ReportChart SectorsPieChart(TypedReportingContext<FundsUtilityCore> context)
        {

            ReportChart chart = new ReportChart();

            ChartSeries series = chart.AddSeries(ChartValueType.Double, ChartValueType.String);
            chart.Type = ChartType.Pie;

            chart.LegendTemplate = "%Icon %Name";
            chart.ShowLegendBox = false;           
            GetSectorSplitValues(series, context);

            return chart;

        }

        /// <summary>
        /// Unlike the other row builders, this one has no null check: FundSelection must not be
        /// null, because a foreach over null throws. Each fund becomes one child row context, in
        /// order.
        /// </summary>
        public IList<TypedReportingContext<FundDisplay>> PortfolioRow(TypedReportingContext<FundsUtilityCore> context)
        {
            IList<TypedReportingContext<FundDisplay>> list = new List<TypedReportingContext<FundDisplay>>();

            foreach (FundDisplay fund in context.Entity.FundSelection)
            {
                list.Add(new TypedReportingContext<FundDisplay>(fund, context));
            }

            return list;

        }

        public string PortfolioFundName(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            return context.Entity.FundName;
        }

        /// <summary>
        /// Returns NA in three cases: a null return, a value of exactly zero, or a cast that
        /// throws. Any other value is formatted with formatStr. A genuine 0 % return is therefore
        /// also shown as NA. For example, a return of 0.0 gives NA, while 0.052 is formatted
        /// normally.
        /// </summary>
        public string Fund1year(TypedReportingContext<FundDisplay> context, string formatStr)
        {
            if (context.Entity.FundOneYearReturn != null)
            {
                try
                {

                    double v = (double)context.Entity.FundOneYearReturn;

                    if (v !=0)
                    {
                        return v.ToString(formatStr);
                    }
                    else
                    {
                        return ReportResources.NA;
                    }
                }
                catch
                {
                    return ReportResources.NA;
                }
            }
            else
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Unboxes the Year1Total parameter as a double; a missing, null or non-double value throws
        /// and is caught as NA. Unlike the per-fund cells, a total of zero is printed, not replaced
        /// by NA.
        /// </summary>
        public string Year1Total(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            try
            {
                double v = (double)context.Parameters["Year1Total"];
                return v.ToString(formatStr);
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same null, zero and exception handling as Fund1year, for the three-year return.
        /// </summary>
        public string Fund3Year(TypedReportingContext<FundDisplay> context, string formatStr)
        {

            if (context.Entity.FundThreeYearReturn != null)
            {
                try
                {

                    double v = (double)context.Entity.FundThreeYearReturn;

                    if (v != 0)
                    {
                        return v.ToString(formatStr);
                    }
                    else
                    {
                        return ReportResources.NA;
                    }
                }
                catch
                {
                    return ReportResources.NA;
                }
            }
            else
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same double unboxing and NA fallback as Year1Total, for the Year3Total parameter; zero
        /// is printed.
        /// </summary>
        public string Year3Total(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            try
            {
                double v = (double)context.Parameters["Year3Total"];
                return v.ToString(formatStr);
            }
            catch
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same null, zero and exception handling as Fund1year, for the five-year return.
        /// </summary>
        public string Fund5Year(TypedReportingContext<FundDisplay> context, string formatStr)
        {

            if (context.Entity.FundFiveYearReturn != null)
            {
                try
                {

                    double v = (double)context.Entity.FundFiveYearReturn;

                    if (v != 0)
                    {
                        return v.ToString(formatStr);
                    }
                    else
                    {
                        return ReportResources.NA;
                    }
                }
                catch
                {
                    return ReportResources.NA;
                }
            }
            else
            {
                return ReportResources.NA;
            }
        }

        /// <summary>
        /// Same double unboxing and NA fallback as Year1Total, for the Year5Total parameter. These
        /// totals need double parameters, while TotalTop20 and TotalSectorSplit need decimal ones.
        /// </summary>
        public string Year5Total(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            try
            {
                double v = (double)context.Parameters["Year5Total"];
                return v.ToString(formatStr);
            }
            catch
            {
                return ReportResources.NA;
            }
        }
    }

}
