using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Reporting.IAT
{
  /// <summary>
  /// This report is used to create the "Income Analysis" report. 
  /// </summary>
  public partial class IncomeAnalysisReport : IATBase
  {
    /// <summary>
    /// Returns a one-item list to show the top twenty grid, or an empty list to hide it; the grid
    /// needs both the flag set and a non-null list, though the list may still be empty.
    /// </summary>
    public IList<TypedReportingContext<FundsUtilityCore>> ShowTop20GridNonMax(TypedReportingContext<FundsUtilityCore> context)
    {
      List<TypedReportingContext<FundsUtilityCore>> result = new List<TypedReportingContext<FundsUtilityCore>>();
      if (context.Entity.ShowTop20Grid && context.Entity.Top20PortfolioSecurities != null)
      {
        result.Add(context);
      }
      return result;
    }
    /// <summary>
    /// Returns the context only when at least one holding exists; this is the exact opposite of
    /// HasNoPortfolioHoldings, so exactly one of the two sections renders.
    /// </summary>
    public IList<TypedReportingContext<FundsUtilityCore>> HasPortfolioHoldings(TypedReportingContext<FundsUtilityCore> context)
    {
      List<TypedReportingContext<FundsUtilityCore>> result = new List<TypedReportingContext<FundsUtilityCore>>();
      if (context.Entity.Top20PortfolioSecurities != null)
      {
        if (context.Entity.Top20PortfolioSecurities.Count != 0)
        {
          result.Add(context);
        }
      }
      return result;
    }
    public IList<TypedReportingContext<FundsUtilityCore>> HasNoPortfolioHoldings(TypedReportingContext<FundsUtilityCore> context)
    {
      List<TypedReportingContext<FundsUtilityCore>> result = new List<TypedReportingContext<FundsUtilityCore>>();
      // Null and empty are treated alike, so the no-holdings section appears in both cases.
      if (context.Entity.Top20PortfolioSecurities == null || context.Entity.Top20PortfolioSecurities.Count == 0)
      {
        result.Add(context);
      }
      return result;
    }
    /// <summary>
    /// Each holding gets its own context linked to the parent, keeping the report parameters such
    /// as TotalTop20 reachable from a row.
    /// </summary>
    public IList<TypedReportingContext<SecuritySplitInfo>> Top20Row(TypedReportingContext<FundsUtilityCore> context)
    {
      IList<TypedReportingContext<SecuritySplitInfo>> result = new List<TypedReportingContext<SecuritySplitInfo>>();
      if (context.Entity.Top20PortfolioSecurities != null)
      {
        foreach (SecuritySplitInfo i in context.Entity.Top20PortfolioSecurities)
        {
          result.Add(new TypedReportingContext<SecuritySplitInfo>(i, context));
        }
      }
      return result;
    }
    public string PISecurityName(TypedReportingContext<SecuritySplitInfo> context, string formatStr)
    {
      return context.Entity.Security.Name;
    }
    public string PISecuritySplit(TypedReportingContext<SecuritySplitInfo> context, string formatStr)
    {
      return context.Entity.Perc.ToString(formatStr);
    }
    public string PISecurityTotal(TypedReportingContext<FundsUtilityCore> context, string formatStr)
    {
      // TotalTop20 must be present and boxed as decimal, otherwise the cast throws and, with no
      // catch here, the report fails.
      return ((decimal)context.Parameters["TotalTop20"]).ToString(formatStr);
    }
    public IList<TypedReportingContext<FundVolatilityIndices>> FundVolatility(TypedReportingContext<FundsUtilityCore> context)
    {
      IList<TypedReportingContext<FundVolatilityIndices>> result = new List<TypedReportingContext<FundVolatilityIndices>>();
      if(context.Entity.SharpeRatioAndVolatility != null)
        foreach (FundVolatilityIndices info in context.Entity.SharpeRatioAndVolatility)
        {
          result.Add(new TypedReportingContext<FundVolatilityIndices>(info, context));
        }
      return result;
    }
    public string SharpeFundName(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
    {
      // FundName is read through object, so a null name throws rather than printing blank.
      object name = context.Entity.FundName;
      return name.ToString();
    }
    public string SharpeY1(TypedReportingContext<FundVolatilityIndices> context, string formatStr)
    {
      try
      {
        // The value is compared by its text form, so a value whose ToString yields "N/A" is
        // swapped for the localised not available text, and any exception while reading or
        // converting it gives the same result.
        if (context.Entity.Y1SharpeRatio.ToString() != "N/A")
        {
          // The format string is ignored here, so the ratio prints in the default culture
          // formatting of its type.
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
    public IList<TypedReportingContext<SecurityInfo>> SectorSpread(TypedReportingContext<FundsUtilityCore> context)
    {
      IList<TypedReportingContext<SecurityInfo>> result = new List<TypedReportingContext<SecurityInfo>>();
      if (context.Entity.PortfolioSectors != null)
        foreach (SecurityInfo info in context.Entity.PortfolioSectors)
        {
          result.Add(new TypedReportingContext<SecurityInfo>(info, context));
        }
      return result;
    }
    public string SectorName(TypedReportingContext<SecurityInfo> context, string formatStr)
    {
      return context.Entity.Name;
    }
    public string SectorSplit(TypedReportingContext<SecurityInfo> context, string formatStr)
    {
      return context.Entity.SectorSplit.ToString(formatStr);
    }
    public string TotalSectorSplit(TypedReportingContext<FundsUtilityCore> context, string formatStr)
    {
      // TotalSectorSplit must be present and boxed as decimal; there is no fallback to not
      // available.
      return ((decimal)context.Parameters["TotalSectorSplit"]).ToString(formatStr);
    }
    private void GetSectorSplitValues(ChartSeries series, TypedReportingContext<FundsUtilityCore> context)
    {
      string name = "";
      // PortfolioSectors is not checked for null here, unlike in SectorSpread, so callers must
      // only build the chart when sectors exist or this loop throws.
      foreach (SecurityInfo info in context.Entity.PortfolioSectors)
      {
        // Setting the label type inside the loop repeats the same assignment per sector, so with
        // no sectors it is never set.
        series.YLabelType = SeriesLabelType.Entity;
        name = info.Name;

        // The name is reset for each item, so a sector with an unrecognised name is labelled
        // with its own name.
        if (info.Name == SectorCategories.OilandGas.Name)
        {
          name = SectorCategories.OilandGas.Name;
        }
        if (info.Name == SectorCategories.BasicMaterials.Name)
        {
          name = SectorCategories.BasicMaterials.Name;
        }
        if (info.Name == SectorCategories.Industrials.Name)
        {
          name = SectorCategories.Industrials.Name;
        }
        if (info.Name == SectorCategories.ConsumerGoods.Name)
        {
          name = SectorCategories.ConsumerGoods.Name;
        }
        if (info.Name == SectorCategories.HealthCare.Name)
        {
          name = SectorCategories.HealthCare.Name;
        }
        if (info.Name == SectorCategories.ConsumerServices.Name)
        {
          name = SectorCategories.ConsumerServices.Name;
        }
        if (info.Name == SectorCategories.Telecommunications.Name)
        {
          name = SectorCategories.Telecommunications.Name;
        }
        if (info.Name == SectorCategories.Utilities.Name)
        {
          name = SectorCategories.Utilities.Name;
        }
        if (info.Name == SectorCategories.Financials.Name)
        {
          name = SectorCategories.Financials.Name;
        }
        if (info.Name == SectorCategories.Technology.Name)
        {
          name = SectorCategories.Technology.Name;
        }
        if (info.Name == SectorCategories.NonSAEquity.Name)
        {
          name = SectorCategories.NonSAEquity.Name;
        }
        // The slice value is the sector split as given, so the pie shows relative shares; splits
        // summing to 100 give percentage slices.
        ChartItem item = new ChartItem(name, info.SectorSplit);
        item.Label = name;
        item.LegendText = name;
        series.Values.Add(item);
      }
    }
    public ReportChart SectorsPieChart(TypedReportingContext<FundsUtilityCore> context)
    {
      ReportChart chart = new ReportChart();
      // The series must exist before GetSectorSplitValues fills its values, so it is added first.
      ChartSeries XSeries = chart.AddSeries(ChartValueType.Dynamic, ChartValueType.Set);
      chart.Type = ChartType.Pie;
      // The legend template is set although the legend box is hidden below, so it only takes
      // effect if the box is shown.
      chart.LegendTemplate = "%Icon %Name";
      chart.ShowLegendBox = false;
      GetSectorSplitValues(XSeries, context);
      return chart;
    }
    /// <summary>
    /// Same test as HasPortfolioHoldings: true only for a non-null, non-empty top twenty list.
    /// </summary>
    public IList<TypedReportingContext<FundsUtilityCore>> HasSecurityData(TypedReportingContext<FundsUtilityCore> context)
    {
      List<TypedReportingContext<FundsUtilityCore>> result = new List<TypedReportingContext<FundsUtilityCore>>();
      if (context.Entity.Top20PortfolioSecurities != null)
      {
        if (context.Entity.Top20PortfolioSecurities.Count != 0)
        { 
          result.Add(context); 
        }
      }
      return result;
    }
    public IList<TypedReportingContext<FundDisplay>> PortfolioRow(TypedReportingContext<FundsUtilityCore> context)
    {
      IList<TypedReportingContext<FundDisplay>> result =
        new List<TypedReportingContext<FundDisplay>>();
      // FundSelection is not checked for null, so a missing selection throws instead of giving an
      // empty table.
      foreach (FundDisplay info in context.Entity.FundSelection)
        result.Add(new TypedReportingContext<FundDisplay>(info, context));
      return result;
    }
    /// <summary>
    /// This functions tries to get FundName.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundDisplay that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains the FundName.</returns>
    public string PortfolioFundName(TypedReportingContext<FundDisplay> context, string formatStr)
    {
      return context.Entity.FundName;
    }
    /// <summary>
    /// This functions tries to get Fund1year.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundDisplay that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains either Fund1year or N/A if not found.</returns>
    public string Fund1year(TypedReportingContext<FundDisplay> context, string formatStr)
    {
      if (context.Entity.FundOneYearReturn != null)
      {
        try
        {
          // The cast from the nullable value cannot fail after the null check, so the catch below
          // only guards the formatting step.
          double result = (double)context.Entity.FundOneYearReturn;
          // A return of exactly zero is treated the same as a missing one and prints as not
          // available, so a fund that genuinely returned zero cannot show a figure here.
          if (result != 0)
          {
            return result.ToString(formatStr);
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
    /// This functions tries to get Fund1yearTotal.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundsUtilityCore that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains either Fund1yearTotal or N/A if not found.</returns>
		public string Year1Total(TypedReportingContext<FundsUtilityCore> context, string formatStr)
		{
			try
			{
				// The parameter is cast straight to double, so a missing key, a null or a value
				// boxed as another type such as decimal throws and the total prints as not
				// available instead of failing the report.
				double result = (double)context.Parameters["Year1Total"];
				return result.ToString(formatStr);
			}
			catch
			{
				return ReportResources.NA;
			}
		}
    /// <summary>
    /// This functions tries to get Fund3Year.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundDisplay that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains either Fund3Year or N/A if not found.</returns>
    public string Fund3Year(TypedReportingContext<FundDisplay> context, string formatStr)
    {
      if (context.Entity.FundThreeYearReturn != null)
      {
        try
        {
          double result = (double)context.Entity.FundThreeYearReturn;
          if (result != 0)
          {
            return result.ToString(formatStr);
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
    /// This functions tries to get Fund3yearTotal.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundsUtilityCore that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains either Fund3yearTotal or N/A if not found.</returns>
		public string Year3Total(TypedReportingContext<FundsUtilityCore> context, string formatStr)
		{
			try
			{
				double result = (double)context.Parameters["Year3Total"];
				return result.ToString(formatStr);
			}
			catch
			{
				return ReportResources.NA;
			}
		}
    /// <summary>
    /// This functions tries to get Fund5Year.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundDisplay that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains either Fund5Year or N/A if not found.</returns>
    public string Fund5Year(TypedReportingContext<FundDisplay> context, string formatStr)
    {
      if (context.Entity.FundFiveYearReturn != null)
      {
        try
        {
          double result = (double)context.Entity.FundFiveYearReturn;
          if (result != 0)
          {
            return result.ToString(formatStr);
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
    /// This functions tries to get Fund5yearTotal.
    /// </summary>
    /// <param name="context">A TypedReportingContext of FundsUtilityCore that is the arguments.</param>
    /// <param name="formatStr">The format string represented a string value.</param>
    /// <returns>A text that contains either Fund5yearTotal or N/A if not found.</returns>
		public string Year5Total(TypedReportingContext<FundsUtilityCore> context, string formatStr)
		{
			try
			{
				double result = (double)context.Parameters["Year5Total"];
				return result.ToString(formatStr);
			}
			catch
			{
				return ReportResources.NA;
			}
		}
  }
}
