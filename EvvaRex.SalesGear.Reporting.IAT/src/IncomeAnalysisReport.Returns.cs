/*
 * Builds a line chart of capital and income by age from a set of XML nodes, and formats rates read
 * from the quote XML as fractions. The chart method first adds every series its graph type can
 * use, fills them with one point per node, then drops each series whose values never rose above
 * zero, and returns null if none remain. The rate methods share the `_grossRealReturn` and
 * `_returnInYield` fields: each public method first calls the private method that sets the field
 * it needs, then divides the percentage by 100 and formats it. `GetFundsUtility` resolves a
 * `FundsUtilityCore` from the container and sets its options from the contract ID, risk rating and
 * time period.
 */
using System;
using System.Drawing;
using System.Linq;

using Unity;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// `xpath` selects the nodes that become chart points; each node supplies an `Age` and up
        /// to six amounts. The result is null when every series is dropped, so callers must handle
        /// a missing chart.
        /// </summary>
        private ReportChart GetIncomeChartNew(XmlReportingContext context, GraphType type, string xpath, bool showLegend)
        {
            // This XPath is a boolean test: it is true when some capital allocation is
            // `InvestmentFunded` and some product option has code `ISP01`. Later checks compare
            // the result with "True", so the annual safe income series exists only in that case.
            string ShowAnnualSafeIncome = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/CapitalAllocations//CapitalAllocation/@AllocationType = 'InvestmentFunded' and /Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode = 'ISP01'", "");
             
            ReportChart chart = new ReportChart();
            chart.Type = ChartType.Line;
            chart.BackgroundColor = Color.Beige;
            chart.ShowLegendBox = showLegend;
            chart.ShowGrid = true;
            chart.Depth = 0;

            switch (type)
            {
                case GraphType.Voluntary: chart.YTitle = ReportResources.VoluntaryCapital;
                    break;
                case GraphType.Compulsory: chart.YTitle = ReportResources.CompulsoryCapital;
                    break;
                case GraphType.Combination: chart.YTitle = ReportResources.CombinedCapital;
                    break;
                default: chart.YTitle = ReportResources.Capital;
                    break;
            }

            chart.XTitle = ReportResources.Age;
            // The axis starts at the `Age` on the context node, or at 0 when it is missing.
            chart.MinimumX = ReportUtils.GetXMLIntValue(context.XPath, "Age") ?? 0;

            ChartSeries cs_voluntary = null;
            ChartSeries cs_incomeRequired = null;
            ChartSeries cs_volIncome = null;
            ChartSeries cs_livingAnnuity = null;
            ChartSeries cs_annIncome = null;
            ChartSeries cs_annSafeIncome = null;

            string res_volCapital = ReportResources.VoluntaryCapital;
            string res_incRequired = ReportResources.IncomeRequired;
            string res_volIncome = ReportResources.VoluntaryIncome;
            string res_annCapital = ReportResources.LivingAnnuityCapital;
            string res_annIncome = ReportResources.AnnuityIncome;
            string res_annSafeIncome = ReportResources.AnnualSafeIncome;

            // The three type checks exclude one another, so only one block runs. Series are added
            // in a fixed order for each type. Any other graph type adds no series, so every flag
            // stays false and the method returns null.
            if (type == GraphType.Voluntary)
            {
                cs_voluntary = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                // The null passed in is ignored; the helper creates, names and styles the series
                // itself.
                cs_incomeRequired = SetIncomeRequiredChartDetails(chart, cs_incomeRequired, res_incRequired);
                cs_volIncome = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
            }
            if (type == GraphType.Compulsory)
            {
                cs_livingAnnuity = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                cs_incomeRequired = SetIncomeRequiredChartDetails(chart, cs_incomeRequired, res_incRequired);
                cs_annIncome = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                if (ShowAnnualSafeIncome == "True")
                {
                    cs_annSafeIncome = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                }
            }
            if (type == GraphType.Combination)
            {
                cs_livingAnnuity = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                cs_voluntary = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                cs_incomeRequired = SetIncomeRequiredChartDetails(chart, cs_incomeRequired, res_incRequired);
                cs_annIncome = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                cs_volIncome = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                if (ShowAnnualSafeIncome == "True")
                {
                    cs_annSafeIncome = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
                }
            }

            // Each graph type creates only some of the series, so every one is null-checked before
            // it is styled. Capital series are areas; income series are triangle-marker scatters.
            if (cs_voluntary != null)
            {
                cs_voluntary.Name = res_volCapital;
                cs_voluntary.Type = SeriesType.Area;
                cs_voluntary.XLabelType = SeriesLabelType.None;
                cs_voluntary.YLabelType = SeriesLabelType.None;
            }

            if (cs_volIncome != null)
            {
                cs_volIncome.Name = res_volIncome;
                cs_volIncome.Type = SeriesType.Scatter;
                cs_volIncome.MarkerShape = MarkerShape.Triangle;
                cs_volIncome.XLabelType = SeriesLabelType.None;
                cs_volIncome.YLabelType = SeriesLabelType.None;
            }

            if (cs_livingAnnuity != null)
            {
                cs_livingAnnuity.Name = res_annCapital;
                cs_livingAnnuity.Type = SeriesType.Area;
                cs_livingAnnuity.XLabelType = SeriesLabelType.None;
                cs_livingAnnuity.YLabelType = SeriesLabelType.None;
            }

            if (cs_annIncome != null)
            {
                cs_annIncome.Name = res_annIncome;
                cs_annIncome.Type = SeriesType.Scatter;
                cs_annIncome.MarkerShape = MarkerShape.Triangle;
                cs_annIncome.XLabelType = SeriesLabelType.None;
                cs_annIncome.YLabelType = SeriesLabelType.None;
            }

            if (cs_annSafeIncome != null)
            {
                cs_annSafeIncome.Name = res_annSafeIncome;
                cs_annSafeIncome.Type = SeriesType.Scatter;
                cs_annSafeIncome.MarkerShape = MarkerShape.Triangle;
                cs_annSafeIncome.XLabelType = SeriesLabelType.None;
                cs_annSafeIncome.YLabelType = SeriesLabelType.None;
            }

            System.Xml.XPath.XPathNavigator nav = context.XPath;
            System.Xml.XPath.XPathExpression expr = nav.Compile(xpath);
            System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);

            // Each flag records whether its series ever received a value above zero; it decides at
            // the end whether that series is kept.
            bool addVolCapital = false, addIncomeRequired = false, addVolIncome = false;
            bool addAnnCapital = false, addAnnIncome = false, addAnnSafeIncome = false;
            // These are indexes into `ChartColors`, and every point added below is coloured with
            // one of them. The annuity income points use index 14, and the voluntary capital
            // points use index 18.
            int incomeRequiredColor = 13;
            int volIncomeColor = 15;
            int volCaptialColor = 14;
            int annuityCapitalColor = 16;
            int ExsystingSafeIncomeColor = 17;
            int VolCapitalColor = 18;

            // return true if any values are anything other than zero for each of the data series
            while (iterator.MoveNext())
            {
                // A missing element reads as 0, and a missing `Age` also reads as 0. Such a point
                // is still added, but it never sets a flag.
                double incomeRequired = ReportUtils.GetXMLDoubleValue(iterator.Current, "TotalIncomeRequiredPA") ?? 0;
                double annIncome = ReportUtils.GetXMLDoubleValue(iterator.Current, "AnnuityIncomePA") ?? 0;
                double volIncome = ReportUtils.GetXMLDoubleValue(iterator.Current, "VoluntaryIncomePA") ?? 0;
                double annCapital = ReportUtils.GetXMLDoubleValue(iterator.Current, "LivingAnnuityCapital") ?? 0;
                double annSafeIncome = ReportUtils.GetXMLDoubleValue(iterator.Current, "AnnualSafeIncome") ?? 0;
                double volCapital = ReportUtils.GetXMLDoubleValue(iterator.Current, "VoluntaryCapital") ?? 0;
                int age = ReportUtils.GetXMLIntValue(iterator.Current, "Age") ?? 0;

                // Once a flag is true it stays true. A negative value never sets it, so a series
                // with only negative or zero values is dropped.
                if (!addIncomeRequired && incomeRequired > 0)
                    addIncomeRequired = true;
                // Only the amounts that belong to this graph type can set flags. Voluntary amounts
                // on a Compulsory graph are ignored, so the flags stay in step with the series
                // that exist.
                if (type == GraphType.Voluntary || type == GraphType.Combination)
                {
                    if (!addVolCapital && volCapital > 0)
                        addVolCapital = true;

                    if (!addVolIncome && volIncome > 0)
                        addVolIncome = true;
                }

                if (type == GraphType.Compulsory || type == GraphType.Combination)
                {
                    if (!addAnnCapital && annCapital > 0)
                        addAnnCapital = true;

                    if (!addAnnIncome && annIncome > 0)
                        addAnnIncome = true;
                    // This flag can be set even when no safe income series was created, because
                    // `ShowAnnualSafeIncome` is not checked here.
                    if (!addAnnSafeIncome && annSafeIncome > 0)
                        addAnnSafeIncome = true;
                }

                // Each node adds one point to each series of the chosen type. For example, a node
                // with `Age` 65 and `VoluntaryCapital` 1000000 adds the point (65, 1000000) to the
                // voluntary capital series.
                if (type == GraphType.Voluntary)
                {
                    ChartItem item = new ChartItem(age, volCapital);
                    item.ItemColor = ChartColors[VolCapitalColor];
                    cs_voluntary.Values.Add(item);
                    item = new ChartItem(age, incomeRequired);
                    item.ItemColor = ChartColors[incomeRequiredColor];
                    cs_incomeRequired.Values.Add(item);
                    item = new ChartItem(age, volIncome);
                    item.ItemColor = ChartColors[volIncomeColor];
                    cs_volIncome.Values.Add(item);
                }
                if (type == GraphType.Compulsory)
                {
                    ChartItem item = new ChartItem(age, annCapital);
                    item.ItemColor = ChartColors[annuityCapitalColor];
                    cs_livingAnnuity.Values.Add(item);
                    item = new ChartItem(age, incomeRequired);
                    item.ItemColor = ChartColors[incomeRequiredColor];
                    cs_incomeRequired.Values.Add(item);
                    item = new ChartItem(age, annIncome);
                    item.ItemColor = ChartColors[volCaptialColor];
                    cs_annIncome.Values.Add(item);

                    // This repeats the test that created the series, so `cs_annSafeIncome` is
                    // non-null whenever it is used here.
                    if (ShowAnnualSafeIncome == "True")
                    {
                        item = new ChartItem(age, annSafeIncome);
                        item.ItemColor = ChartColors[ExsystingSafeIncomeColor];
                        cs_annSafeIncome.Values.Add(item);
                    }
                }
                if (type == GraphType.Combination)
                {
                    ChartItem item = new ChartItem(age, annCapital);
                    item.ItemColor = ChartColors[annuityCapitalColor];
                    cs_livingAnnuity.Values.Add(item);
                    item = new ChartItem(age, volCapital);
                    item.ItemColor = ChartColors[VolCapitalColor];
                    cs_voluntary.Values.Add(item);
                    item = new ChartItem(age, incomeRequired);
                    item.ItemColor = ChartColors[incomeRequiredColor];
                    cs_incomeRequired.Values.Add(item);
                    item = new ChartItem(age, annIncome);
                    item.ItemColor = ChartColors[volCaptialColor];
                    cs_annIncome.Values.Add(item);
                    item = new ChartItem(age, volIncome);
                    item.ItemColor = ChartColors[volIncomeColor];
                    cs_volIncome.Values.Add(item);

                    if (ShowAnnualSafeIncome == "True")
                    {
                        item = new ChartItem(age, annSafeIncome);
                        item.ItemColor = ChartColors[ExsystingSafeIncomeColor];
                        cs_annSafeIncome.Values.Add(item);
                    }
                }
            }

            // Removal runs for every flag whatever the graph type. For example, if every node has
            // `VoluntaryIncomePA` 0, the voluntary income series is dropped even though it holds
            // points.
            if (!addVolCapital)
                chart.RemoveSeries(cs_voluntary);
            if (!addIncomeRequired)
                chart.RemoveSeries(cs_incomeRequired);
            if (!addVolIncome)
                chart.RemoveSeries(cs_volIncome);
            if (!addAnnCapital)
                chart.RemoveSeries(cs_livingAnnuity);
            if (!addAnnIncome)
                chart.RemoveSeries(cs_annIncome);
            if (!addAnnSafeIncome)
                chart.RemoveSeries(cs_annSafeIncome);

            // A chart with no positive data in any series becomes null rather than an empty chart.
            return chart.SeriesCollection.Count > 0 ? chart : null;
        }

        /// <summary>
        /// Adds the "income required" series to the chart and styles it as a triangle-marker
        /// scatter. The parameter is reassigned, so only the returned series matters.
        /// </summary>
        private static ChartSeries SetIncomeRequiredChartDetails(ReportChart chart, ChartSeries cs_incomeRequired, string res_incRequired)
        {
            cs_incomeRequired = chart.AddSeries(ChartValueType.Integer, ChartValueType.Integer);
            cs_incomeRequired.Name = res_incRequired;
            cs_incomeRequired.Type = SeriesType.Scatter;
            cs_incomeRequired.MarkerShape = MarkerShape.Triangle;
            cs_incomeRequired.XLabelType = SeriesLabelType.None;
            cs_incomeRequired.YLabelType = SeriesLabelType.None;
            return cs_incomeRequired;
        }

        /// <summary>
        /// Gets the calculated tax rate as a fraction
        /// </summary>
        public string CalculatedTaxRate(XmlReportingContext context, string formatStr)
        {
            // `CalculatedTaxRate` is preferred; `CalcTaxRate` is the fallback. A missing value
            // reads as 0.
            double rate = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CalculatedTaxRate") ?? 0;
            double TaxRate = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CalcTaxRate") ?? 0;

            // Only a positive `CalculatedTaxRate` is used. For example, 28 gives 0.28; if it is 0
            // and `CalcTaxRate` is 30, the result is 0.3. When both are missing the result is 0.
            if (rate > 0)
            {
                double calcRate = rate/100;
                return calcRate.ToString(formatStr);
            }

            return (TaxRate / 100).ToString(formatStr);
        }

        /// <summary>
        /// Gets the compulsory capital tax rate as a fraction
        /// </summary>
        public string CompulsoryRateOfTax(XmlReportingContext context, string formatStr)
        {
            double rate = 0;

            // The value is stored as a percentage, and a missing element reads as 0.
            rate = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapTR") ?? 0;

            // Only positive rates are divided. For example, 25 gives 0.25, while a zero or
            // negative rate is formatted as it stands.
            if (rate > 0)
                return (rate / 100).ToString(formatStr);

            return rate.ToString(formatStr);
        }


        /// <summary>
        /// Returns rate value in format .08
        /// </summary>
        public string GrossRealReturn(XmlReportingContext context, string formatStr)
        {
            // The field is recomputed on each call, so the result follows the current XML. If no
            // profile matches, the value left from an earlier call or set elsewhere is used.
            GetGrossRealReturn();
            if (_grossRealReturn > 0)
                return (_grossRealReturn / 100).ToString(formatStr);
            return _grossRealReturn.ToString(formatStr);
        }

        /// <summary>
        /// Maps the first matching risk profile, tested from 1 to 5, to a gross real return
        /// percentage: 2.5, 3.5, 4.5, 6 or 7.5. Each test is true when any product's `Profile`
        /// equals that number, so with several products the lowest matching profile wins. If none
        /// match, the field is left unchanged.
        /// </summary>
        private void GetGrossRealReturn()
        {
            //risk profiles will return a string 

            string Profile1 = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/Profile = 1", "");
            string Profile2 = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/Profile = 2", "");
            string Profile3 = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/Profile = 3", "");
            string Profile4 = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/Profile = 4", "");
            string Profile5 = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/Profile = 5", "");

            // Every branch that matches returns at once, so later profiles cannot override an
            // earlier match.
            if (Profile1 == "True")
            {
                _grossRealReturn = 2.5;
                return;
            }
            if (Profile2 == "True")
            {
                _grossRealReturn = 3.5;
                return;
            }
            if (Profile3 == "True")
            {
                _grossRealReturn = 4.5;
                return;
            }
            if (Profile4 == "True")
            {
                _grossRealReturn = 6;
                return;
            }

            if (Profile5 == "True")
            {
                _grossRealReturn = 7.5;
            }
        }


        /// <summary>
        /// Returns rate value in format .08
        /// </summary>
        public string GrossFundReturn(XmlReportingContext context, string formatStr)
        {
            GetGrossRealReturn();
            // A fixed 5 percent inflation is added to the real return. For example, profile 3
            // gives (4.5 + 5) / 100 = 0.095.
            double inflationRate = 5;
            return ((_grossRealReturn + inflationRate)/100).ToString(formatStr);
        }


        public string ReturnInYield(XmlReportingContext context, string formatStr)
        {
            // `_returnInYield` is set only for goals "5" and "6"; for any other goal the earlier
            // value is formatted.
            GetReturnInYield();
            return (_returnInYield / 100).ToString(formatStr);
        }

        private void GetReturnInYield()
        {
            // The `goal` field chooses which reduction in yield is read. A missing element reads
            // as 0, and any other goal leaves the field unchanged.
            if (goal == "6")
            {
                // RTIY Compulsory
                _returnInYield = ReportUtils.GetXMLDoubleValue(base.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompRIY") ?? 0;
            }
            else if (goal == "5")
            {
                // RTIY Voluntary
                _returnInYield = ReportUtils.GetXMLDoubleValue(base.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/VolRIY") ?? 0;
            }
        }


        /// <summary>
        /// Returns rate value in format .08
        /// </summary>
        public string NetRealReturn(XmlReportingContext context, string formatStr)
        {
            // Both fields must be refreshed before the subtraction. For example, profile 4 (6)
            // with a reduction in yield of 1.5 gives (6 - 1.5) / 100 = 0.045.
            GetGrossRealReturn();
            GetReturnInYield();
            return ((_grossRealReturn - _returnInYield)/100).ToString(formatStr);
        }
        /// <summary>
        /// Contract IDs "6" and "7" hide both the top 20 grid and the recommended allocations;
        /// other IDs show the grid, and show allocations only when `showAllocations` is true.
        /// </summary>
        private FundsUtilityCore GetFundsUtility(int riskRating, string contractID, bool showAllocations, int TimePeriod, int CPISelected)
        {
            FundsUtilityCore fu = IocContainer.Resolve<FundsUtilityCore>();

            fu.CPIPlus = CPISelected;

            fu.ShowTop20Grid = (contractID != "6" && contractID != "7");

            fu.ShowRecommendedAssetAllocations = (showAllocations && (contractID != "6" && contractID != "7"));
            // The profile is the first one whose `Id` equals `riskRating`, or null when none does.
            fu.InvestmentObjectiveProfile = InvestmentObjectiveProfiles.Items.FirstOrDefault(prof => prof.Id == riskRating);
            // Only the time periods 4, 12 and 20 set `Period`, to one, three and five years. Any
            // other value leaves whatever `Period` the resolved instance already holds.
            if (TimePeriod == 4)
            {
                fu.Period = AssetReturnPeriods.OneYear;
            }
            if (TimePeriod == 12)
            {
                fu.Period = AssetReturnPeriods.ThreeYear;
            }
            if (TimePeriod == 20)
            {
                fu.Period = AssetReturnPeriods.FiveYear;
            }

            return fu;
        }



    }
}
