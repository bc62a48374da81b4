/*
 * Renders a report to an RTF string by walking a template's items and filling each one from an
 * XPath-navigable XML context or an entity context. RunReport saves the thread's cultures, runs
 * DoRunReport synchronously and then restores them. DoRunReport installs a culture with fixed
 * separators, calls the subclass hook, loads the template for the concrete type and evaluates it.
 * Literal RTF passes through, looked-up and computed text is escaped by RTFText, iterations
 * re-render child items once per returned context, and charts and image files become RTF picture
 * groups. Functions, iterations and charts call the subclass's public methods by name through
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.XPath;
using dotnetCHARTING.WinForms;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Builder;
using CalvoTia.TE;
using Orientation=dotnetCHARTING.WinForms.Orientation;

namespace EvvaRex.SalesGear.Reporting.Core
{
    /// <summary>
    /// Base for report classes. A subclass supplies a root context, either XML through a
    /// constructor or an entity through EntityRootContext, and can do setup in InitializeReport. It
    /// also supplies the public methods that its template names, and this class does all the
    /// rendering.
    /// </summary>
    public abstract class FrontOfficeReport
    {
        /// <summary>
        /// RTF control words with a backtick before each backslash. When a template Function
        /// returns text containing this, RTFText drops each backtick and lets the following
        /// backslash through unescaped, so the shading words reach the output as live RTF rather
        /// than literal text.
        /// </summary>
        public const string RtfShadedGrey = "`\\shading2500`\\cfpat16`\\cbpat16";
        /// <summary>
        /// Parsed XML kept for the life of the report; only the string-XML constructors set it, and
        /// the root XML context navigates it.
        /// </summary>
        private readonly XPathDocument _doc;
        /// <summary>
        /// Root XML context; when it is non-null it takes precedence over EntityRootContext at
        /// every template item, because EvaluateTemplateItems tests the XML context first.
        /// </summary>
        private readonly XmlReportingContext _xmlContext;
        /// <summary>
        /// Default chart palette, rebuilt by SetChartColors; CreateChart hands its entries out in
        /// order and wraps back to the first entry after the last.
        /// </summary>
        private IList<Color> _chartColors;
        /// <summary>
        /// Set by InitCulture, and true only for the exact resulting culture name af-ZA.
        /// </summary>
        private bool _isAfrikaans;

        /// <summary>
        /// Base constructor that every other constructor chains to. It records the culture name for
        /// RunReport and, when a territory is given, the territory's Symbol, which InitCulture
        /// later puts in place of the culture's own currency symbol. The culture name is not
        /// checked here; a bad name fails only when InitCulture builds the CultureInfo.
        /// </summary>
        protected FrontOfficeReport(string culture, Territory territory)
        {
            _culture = culture;
            SetChartColors();
            if (territory != null)
            {
                _currencySymbol = territory.Symbol;
            }
        }

        /// <summary>
        /// Parses the XML string immediately, so malformed XML throws here rather than in
        /// RunReport. The root context's navigator starts at the document root, and that navigator
        /// is what DirectRef lookups receive.
        /// </summary>
        protected FrontOfficeReport(string xml, string culture)
            : this (culture, (Territory)null)
        {
            StringReader stream;

            stream = new StringReader(xml);
            SetChartColors();
            _doc = new XPathDocument(stream);
            _xmlContext = new XmlReportingContext(null);
            _xmlContext.XPath = _doc.CreateNavigator();
        }

        /// <summary>
        /// Same as the two-argument XML constructor, but also keeps the territory's currency symbol
        /// for InitCulture.
        /// </summary>
        protected FrontOfficeReport(string xml, string culture, Territory territory)
            : this (culture, territory)
        {
            StringReader stream;

            stream = new StringReader(xml);
            SetChartColors();
            _doc = new XPathDocument(stream);
            _xmlContext = new XmlReportingContext(null);
            _xmlContext.XPath = _doc.CreateNavigator();
        }

        /// <summary>
        /// Uses a caller-built XML context as the root instead of parsing here, so the caller
        /// decides where its navigator points; _doc stays null.
        /// </summary>
        protected FrontOfficeReport(XmlReportingContext context, string culture) : this (culture, (Territory)null)
        {
            SetChartColors();
            _xmlContext = context;
        }
        /// <summary>
        /// Caller-built XML context plus the territory's currency symbol.
        /// </summary>
        protected FrontOfficeReport(XmlReportingContext context, string culture, Territory territory) : this (culture, territory)
        {
            SetChartColors();
            _xmlContext = context;
        }


        /// <summary>
        /// Marked for Unity property injection, so a report built up through a container gets that
        /// container assigned. Subclasses can read it, while outside code can only set it.
        /// </summary>
        [Dependency]
        public IUnityContainer IocContainer { protected get; set; }

        /// <summary>
        /// Entity root, used only when XMLRootContext is null. A subclass can set or override it,
        /// for example in InitializeReport, which DoRunReport calls before the template is
        /// evaluated.
        /// </summary>
        protected virtual ReportingContext EntityRootContext { get; set; }

        /// <summary>
        /// Optional subfolder name under misc\img that CreateImage searches before the shared
        /// folder itself.
        /// </summary>
        protected string ImagePath { get; set; }
        protected IList<Color> ChartColors { get { return _chartColors; } }

        /// <summary>
        /// Meaningful only after InitCulture has run, which RunReport does at the start of each
        /// run.
        /// </summary>
        public bool IsAfrikaans { get { return _isAfrikaans; } }
        protected XmlReportingContext XMLRootContext { get { return _xmlContext; } }

        /// <summary>
        /// Replaces the palette with a new list rather than clearing the old one, so a list
        /// obtained earlier through ChartColors keeps its contents. Order matters: CreateChart
        /// gives entry 0 to the first element with no colour of its own, entry 1 to the next, and
        /// so on.
        /// </summary>
        protected void SetChartColors()
        {
            // Get a set of 19 colors 
            _chartColors = new List<Color>();
            _chartColors.Add(Color.FromArgb(0, 135, 101));                  // Primary green
            _chartColors.Add(Color.FromArgb(250, 250, 56));                 // Primary yellow
            _chartColors.Add(Color.FromArgb(128, 128, 128));                // Gray
            _chartColors.Add(Color.FromArgb(102, 204, 0));                  // Green
            _chartColors.Add(Color.FromArgb(128, 128, 0));                  // Brown-ish yellow
            _chartColors.Add(Color.FromArgb(198, 140, 63));                 // Coppery
            _chartColors.Add(Color.FromArgb(204, 102, 0));                  // Orange
            _chartColors.Add(Color.FromArgb(135, 101, 0));                  // Brown
            _chartColors.Add(Color.FromArgb(198, 63, 140));                 // Pink
            _chartColors.Add(Color.FromArgb(204, 0, 102));                  // Deep Pink
            _chartColors.Add(Color.FromArgb(0, 101, 135));                  // Blue
            _chartColors.Add(Color.FromArgb(140, 63, 198));                 // Purple
            _chartColors.Add(Color.FromArgb(102, 0, 204));                  // Deep Purple
            _chartColors.Add(Color.FromArgb(255, 0, 0));                    // Red
            _chartColors.Add(Color.FromArgb(0, 0, 255));                    // Blue
            _chartColors.Add(Color.FromArgb(95, 95, 95));                   // Dark Gray
            _chartColors.Add(Color.FromArgb(140, 198, 63));                 // Coppery-green
            _chartColors.Add(Color.FromArgb(0, 135, 101));                   // Sea Green
            _chartColors.Add(Color.FromArgb(255, 255, 128));                // Yellow
            
        }
        /// <summary>
        /// Culture name passed to InitCulture at the start of every RunReport.
        /// </summary>
        private string _culture;
        /// <summary>
        /// Null unless a territory was given; when it is null, the culture's own currency symbol is
        /// kept.
        /// </summary>
        private string _currencySymbol;

        /// <summary>
        /// Puts one culture on the current thread for both formatting and resource lookup. The
        /// culture keeps the named culture's words and symbols but uses fixed separators and a
        /// fixed short-date pattern. An unknown culture name makes the CultureInfo constructor
        /// throw CultureNotFoundException.
        /// </summary>
        public void InitCulture(string Culture)
        {
            // Built from the name rather than taken from the shared culture cache, so the object
            // is writable and the edits below are allowed.
            CultureInfo oCI = new CultureInfo(Culture);

            if (_currencySymbol != null)
            {
                oCI.NumberFormat.CurrencySymbol = _currencySymbol;
            }
            // Separators are the same for every culture name. For example, 1234567.5 formatted as
            // N2 prints '1 234 567.50', with a space as the group separator and a point as the
            // decimal separator.
            oCI.NumberFormat.CurrencyDecimalSeparator = ".";
            oCI.NumberFormat.CurrencyGroupSeparator = " ";
            oCI.NumberFormat.NumberDecimalSeparator = ".";
            oCI.NumberFormat.NumberGroupSeparator = " ";
            // Short dates always print two-digit day, two-digit month and four-digit year,
            // separated by slashes.
            oCI.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";

            // Compared against the resulting Name, so 'af' alone or any other region gives false.
            _isAfrikaans = (oCI.Name == "af-ZA");

            // Only this thread's cultures change; RunReport puts the previous ones back when the
            // run ends.
            Thread.CurrentThread.CurrentCulture = oCI;
            Thread.CurrentThread.CurrentUICulture = oCI;
        }

        /// <summary>
        /// Hook that runs after the culture is set and before the template is loaded; the default
        /// does nothing.
        /// </summary>
        protected virtual void InitializeReport() { }

        /// <summary>
        /// Resolves item.Method as a public method of the concrete report type and calls it with
        /// the current context and item.Format, in that order. A name that is not found yields an
        /// empty string, and a return value that is not a string becomes null. Lookup is by name
        /// alone, so an overloaded name makes GetMethod throw AmbiguousMatchException.
        /// </summary>
        private string ExecuteFunction(BaseReportingContext context, TemplateItem item)
        {
            if ((item.Method ?? string.Empty) != string.Empty)
            {
                MethodInfo reportFunction = this.GetType().GetMethod(item.Method);

                if (reportFunction != null)
                {
                    // The target must take exactly two arguments. Anything it throws arrives
                    // wrapped in TargetInvocationException and propagates out of RunReport.
                    return reportFunction.Invoke(this, new object[] { context, item.Format } ) as string;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Calls the public method named by item.Method with the context alone and expects an IList
        /// back. Each entry becomes the context for one pass over item.Children, and the passes are
        /// joined in list order; for example, three returned contexts render the child template
        /// three times. A missing method, a null result or a result that is not an IList renders
        /// nothing.
        /// </summary>
        private string PerformIteration(BaseReportingContext context, TemplateItem item)
        {
            if ((item.Method ?? string.Empty) != string.Empty)
            {
                MethodInfo reportFunction;
                StringBuilder sb = new StringBuilder();

                reportFunction = this.GetType().GetMethod(item.Method);

                if (reportFunction != null)
                {
                    // The iteration method must take exactly one argument, otherwise Invoke throws
                    // TargetParameterCountException.
                    IList builtList = reportFunction.Invoke(this, new object[] { context }) as IList;

                    if (builtList != null)
                    {
                        foreach (object obj in builtList)
                        {
                            // An entry may be either kind of context, and the other cast yields
                            // null. An entry of neither kind passes two nulls, so among its
                            // children only RTF and Image items produce output.
                            XmlReportingContext xmlCtx = obj as XmlReportingContext;
                            ReportingContext entityCtx = obj as ReportingContext;

                            sb.Append(EvaluateTemplateItems(item.Children, xmlCtx, entityCtx));
                        }
                    }
                }
                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts an image to an RTF picture group using a Tern instance with InServer set. The
        /// image is pasted in and sized, and then the buffer text is cut from the first '{\pict'
        /// through the next '}' after it. An empty size passes -1 for both dimensions instead of
        /// explicit ones. A null image returns an empty string before any editor is created.
        /// </summary>
        private static string GetRtfImage(Image image, Size size)
        {
            if (image == null)
            {
                return string.Empty;
            }

            // The using block disposes the editor even when one of the calls below throws.
            using (Tern tern = new Tern())
            {
                tern.InServer = true;

                int ret = tern.TerPastePicture((string)null, (object)image, 0, 1, true);
                if (size.IsEmpty)
                {
                    tern.TerSetPictSize(ret, -1, -1);
                }
                else
                {
                    tern.TerSetPictSize(ret, size.Width, size.Height);
                }
                string s = tern.GetTerBuffer();
                // Only the picture group is returned; whatever the buffer holds before and after
                // it is dropped.
                int startIndex = s.IndexOf("{\\pict");
                int endIndex = s.IndexOf('}', startIndex + 1);
                
                return s.Substring(startIndex, endIndex - startIndex + 1);
            }
        }

        /// <summary>
        /// Builds a chart from the ReportChart returned by the public method named by item.Method,
        /// called with the context alone, and returns the chart's bitmap as an RTF picture group.
        /// item.Format can give the pixel size as 'width,height'; otherwise the size is 300 by 200.
        /// If no method is named or none is found, the chart is still rendered with no series. If
        /// the method returns null or something that is not a ReportChart, the result is an empty
        /// string.
        /// </summary>
        private string CreateChart(BaseReportingContext context, TemplateItem item)
        {
            // These start inverted so that the first numeric X value sets both. If no numeric X
            // value is seen, minX stays at double.MaxValue, and the automatic X range after the
            // series loop is skipped.
            double minX = double.MaxValue;
            double maxX = double.MinValue;

            Chart chart = new Chart();

            chart.Application = "YOUR-DOTNETCHARTING-LICENSE-KEY";
            chart.PrinterOptimizedText = true;
            chart.AutoNameLabels = false;
            chart.TitleBox.ClearColors();
            chart.TitleBox.Orientation = Orientation.Bottom;
            chart.TitleBox.Position = TitleBoxPosition.Full;
            chart.TitleBox.HeaderLabel.Alignment = StringAlignment.Center;
            chart.ChartArea.Label.AutoWrap = true;
            chart.ChartAreaLayout.Mode = ChartAreaLayoutMode.Auto;
            ((System.Windows.Forms.Control)chart).Padding = new System.Windows.Forms.Padding(1);
            chart.Margin = "1,1,1,1";

            // One font shared by every series label and element label in this chart.
            Font legendFont = new Font("Trebuchet MS", 8, FontStyle.Regular);

            Size chartSize = new Size(300, 200);
            if (item.Format != null)
            {
                // For example, '400,250' gives 400 by 250. One part or three parts keep the
                // default size, and a part that is not an integer makes int.Parse throw.
                string[] parts = item.Format.Split(',');
                if (parts.Length == 2)
                {
                    chartSize.Width = int.Parse(parts[0]);
                    chartSize.Height = int.Parse(parts[1]);
                }
            }
            ((System.Windows.Forms.Control)chart).Size = chartSize;

            if ((item.Method ?? string.Empty) != string.Empty)
            {
                MethodInfo reportFunction;

                reportFunction = this.GetType().GetMethod(item.Method);

                if (reportFunction != null)
                {
                    // The method receives only the context; item.Format is used for the chart size
                    // and is not passed on.
                    ReportChart reportChart = reportFunction.Invoke(this, new object[] { context }) as ReportChart;

                    if (reportChart == null)
                    {
                        return string.Empty;
                    }
                    chart.LegendBox.Orientation = Orientation.Right;
                    chart.Depth = reportChart.Depth;
                    chart.Use3D = reportChart.Show3D;

                    // Without a LegendTemplate from the ReportChart, each legend entry shows its
                    // icon followed by its name.
                    if (reportChart.LegendTemplate != null)
                    {
                        chart.LegendBox.Template = reportChart.LegendTemplate;
                    }
                    else
                    {
                        chart.LegendBox.Template = "%Icon %Name";
                    }

                    chart.LegendBox.Visible = reportChart.ShowLegendBox;

                    if (reportChart != null)
                    {
                        // A null BackgroundColor clears the chart area's colours rather than
                        // leaving the library's default background.
                        if (reportChart.BackgroundColor != null)
                        {
                            chart.DefaultChartArea.Background.Color = reportChart.BackgroundColor.Value;
                        }
                        else
                        {
                            chart.DefaultChartArea.ClearColors();
                        }

                        // The report enum's Pie maps to the library's Pies, and its Pies maps to
                        // ComboPies. Both pie kinds explode slices by 6 and space chart areas by
                        // 1. A value not listed leaves the chart type unchanged.
                        switch (reportChart.Type)
                        {
                            case ChartType.Standard:
                                chart.Type = dotnetCHARTING.WinForms.ChartType.Standard;
                                break;
                            case ChartType.Horizontal:
                                chart.Type = dotnetCHARTING.WinForms.ChartType.Horizontal;
                                break;
                            case ChartType.Pie:
                                chart.Type = dotnetCHARTING.WinForms.ChartType.Pies;
                                chart.ExplodedSliceAmount = 6;
                                chart.ChartAreaSpacing = 1;
                                break;
                            case ChartType.Pies:
                                chart.Type = dotnetCHARTING.WinForms.ChartType.ComboPies;
                                chart.ExplodedSliceAmount = 6;
                                chart.ChartAreaSpacing = 1;
                                break;
                        }

                        // A value not listed leaves the library's pie label mode as it is.
                        switch (reportChart.PieLabelOrientation)
                        {
                            case PieLabelMode.Auto:
                                chart.PieLabelMode = dotnetCHARTING.WinForms.PieLabelMode.Auto;
                                break;
                            case PieLabelMode.Inside:
                                chart.PieLabelMode = dotnetCHARTING.WinForms.PieLabelMode.Inside;
                                break;
                            case PieLabelMode.Outside:
                                chart.PieLabelMode = dotnetCHARTING.WinForms.PieLabelMode.Outside;
                                break;
                        }
                        
                        // The title font size always comes from the ReportChart, but the title box
                        // is shown only when a Title is given.
                        Font titleFont = new Font("Verdana", ((float)reportChart.TitleFontSize), FontStyle.Bold);
                        chart.TitleBox.Label.Font = titleFont;
                        chart.SmallChartMode = reportChart.SmallMode;
            
                        if (reportChart.Title != null)
                        {
                            chart.Title = reportChart.Title;
                            chart.TitleBox.Visible = true;
                        }

                        int j = 0;
                        // hatchCount is the next palette index for elements without a colour of
                        // their own, and it also decides when fill patterns start. It is declared
                        // outside the series loop, so the numbering carries on from one series
                        // into the next.
                        int hatchCount = 0;

                        // Each explicit bound switches that axis to a fixed range, while a bound
                        // left null is left to the library. Giving either X bound also turns off
                        // the automatic X range set after the series loop.
                        if (reportChart.MinimumY != null)
                        {
                            chart.YAxis.Scale = Scale.Range;
                            chart.YAxis.ScaleRange.ValueLow = reportChart.MinimumY;
                        }
                        if (reportChart.MinimumX != null)
                        {
                            chart.XAxis.Scale = Scale.Range;
                            chart.XAxis.ScaleRange.ValueLow = reportChart.MinimumX;
                        }
                        if (reportChart.MaximumY != null)
                        {
                            chart.YAxis.Scale = Scale.Range;
                            chart.YAxis.ScaleRange.ValueHigh = reportChart.MaximumY;
                        }
                        if (reportChart.MaximumX != null)
                        {
                            chart.XAxis.Scale = Scale.Range;
                            chart.XAxis.ScaleRange.ValueHigh = reportChart.MaximumX;
                        }

                        // Start of the rotating sequence of fill patterns for elements that have
                        // no pattern of their own. The sequence runs OutlinedDiamond,
                        // LightVertical, LightHorizontal, Percent40, DottedDiamond,
                        // ForwardDiagonal, Cross, Plaid, Shingle, Trellis, Wave and Weave, twelve
                        // in all, and then returns to OutlinedDiamond.
                        ChartItemPattern nextUnusedPattern = ChartItemPattern.OutlinedDiamond;

                        // One library series is created per ChartSeries and added in collection
                        // order.
                        foreach (ChartSeries cs in reportChart.SeriesCollection)
                        {
                            dotnetCHARTING.WinForms.Series series;


                            series = new dotnetCHARTING.WinForms.Series();
                            chart.SeriesCollection.Add(series);
                            series.Name = cs.Name ?? string.Empty;
                            series.DefaultElement.SmartLabel.Font = legendFont;
                            // Defaults that every element of the series inherits unless the
                            // element sets its own: 35 transparency and exploded pie slices.
                            series.DefaultElement.Transparency = 35;
                            series.DefaultElement.ExplodeSlice = true;
                            if (cs.TextColor != null)
                            {
                                series.DefaultElement.SmartLabel.Color = cs.TextColor.Value;
                            }

                            // Axis tick label text is a chart-wide setting, so with several series
                            // the last series' label types decide the axis labels. ShowValue is
                            // set again by the Y switch below, so Y wins; for example, X OnAxis
                            // with Y Both ends with values shown.
                            switch (cs.XLabelType)
                            {
                                case SeriesLabelType.NoLabel:
                                    series.DefaultElement.ShowValue = false;
                                    chart.XAxis.DefaultTick.Label.Text = string.Empty;
                                    break;
                                case SeriesLabelType.OnAxis:
                                    series.DefaultElement.ShowValue = false;
                                    chart.XAxis.DefaultTick.Label.Text = "%Name";
                                    break;
                                case SeriesLabelType.Both:
                                    series.DefaultElement.ShowValue = true;
                                    chart.XAxis.DefaultTick.Label.Text = "%Name";
                                    break;
                                case SeriesLabelType.OnElement:
                                    series.DefaultElement.ShowValue = true;
                                    chart.XAxis.DefaultTick.Label.Text = string.Empty;
                                    break;
                            }

                            // OnAxis has no case here, so a Y type of OnAxis leaves ShowValue as
                            // the X switch set it and leaves the Y tick text unchanged.
                            switch (cs.YLabelType)
                            {
                                case SeriesLabelType.NoLabel:
                                    series.DefaultElement.ShowValue = false;
                                    chart.YAxis.DefaultTick.Label.Text = string.Empty;
                                    break;
                                case SeriesLabelType.Both:
                                    series.DefaultElement.ShowValue = true;
                                    chart.YAxis.DefaultTick.Label.Text = "%Yvalue";
                                    break;
                                case SeriesLabelType.OnElement:
                                    series.DefaultElement.ShowValue = true;
                                    chart.YAxis.DefaultTick.Label.Text = string.Empty;
                                    break;
                            }

                            // Marker maps to the library's Points series type, and a value not
                            // listed keeps the library default.
                            switch (cs.Type)
                            {
                                case SeriesType.AreaLine:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.AreaLine;
                                    break;
                                case SeriesType.AreaSpline:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.AreaSpline;
                                    break;
                                case SeriesType.Bar:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Bar;
                                    break;
                                case SeriesType.BarSegmented:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.BarSegmented;
                                    break;
                                case SeriesType.Bubble:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Bubble;
                                    break;
                                case SeriesType.BubbleShape:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.BubbleShape;
                                    break;
                                case SeriesType.Column:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Column;
                                    break;
                                case SeriesType.Cone:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Cone;
                                    break;
                                case SeriesType.Cylinder:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Cylinder;
                                    break;
                                case SeriesType.Line:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Line;
                                    break;
                                case SeriesType.Marker:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Points;
                                    break;
                                case SeriesType.Pyramid:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Pyramid;
                                    break;
                                case SeriesType.Spline:
                                    series.Type = dotnetCHARTING.WinForms.SeriesType.Spline;
                                    break;
                            }

                            // Star shapes are mapped by point count, for example FivePointStar to
                            // Star5; a value not listed keeps the library's default marker.
                            switch (cs.MarkerShape)
                            {
                                case MarkerShape.Circle:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Circle;
                                    break;
                                case MarkerShape.Diamond:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Diamond;
                                    break;
                                case MarkerShape.Dividend:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Dividend;
                                    break;
                                case MarkerShape.FivePointStar:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Star5;
                                    break;
                                case MarkerShape.FourPointStar:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Star4;
                                    break;
                                case MarkerShape.Merger:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Merger;
                                    break;
                                case MarkerShape.None:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.None;
                                    break;
                                case MarkerShape.ReverseSplit:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.ReverseSplit;
                                    break;
                                case MarkerShape.SevenPointStar:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Star7;
                                    break;
                                case MarkerShape.SixPointStar:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Star6;
                                    break;
                                case MarkerShape.Spinoff:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Spinoff;
                                    break;
                                case MarkerShape.Split:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Split;
                                    break;
                                case MarkerShape.Square:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Square;
                                    break;
                                case MarkerShape.Triangle:
                                    series.DefaultElement.Marker.Type = ElementMarkerType.Triangle;
                                    break;
                            }

                            // Each ChartItem becomes one element, and the per-item settings below
                            // override the series defaults set above.
                            foreach (ChartItem ci in cs.Values)
                            {
                                dotnetCHARTING.WinForms.Element element;

                                j++;

                                element = new dotnetCHARTING.WinForms.Element();
                                element.SmartLabel.Font = legendFont;
                                element.SmartLabel.AutoWrap = true;
                                element.LegendEntry.Name = ci.LegendText;

                                // A null ShowValue leaves the element on the series default chosen
                                // by the label-type switches.
                                if (ci.ShowValue != null)
                                {
                                    element.ShowValue = ci.ShowValue.Value;
                                }

                                if (ci.TextColor != null)
                                {
                                    element.SmartLabel.Color = ci.TextColor.Value;
                                }
                                switch (cs.ValueTypeY)
                                {
                                    case ChartValueType.Numeric:
                                        element.YValueStart = Convert.ToDouble(ci.YValueFrom ?? 0d);
                                        element.YValue = Convert.ToDouble(ci.YValue ?? 0d);
                                        break;
                                    case ChartValueType.DateTime:
                                        element.YDateTimeStart = (DateTime)(ci.YValueFrom ?? DateTime.MinValue);
                                        element.YDateTime = (DateTime)(ci.YValue ?? DateTime.MinValue);
                                        break;
                                    default:
                                        // The other kinds are read by the value's own type.
                                        if (ci.YValue is DateTime)
                                        {
                                            element.YDateTimeStart = (DateTime)(ci.YValueFrom ?? DateTime.MinValue);
                                            element.YDateTime = (DateTime)ci.YValue;
                                        }
                                        else if (!(ci.YValue is string))
                                        {
                                            // Reached for any value that is neither a DateTime nor
                                            // a string, including null, which becomes 0. A string
                                            // Y value skips both branches and leaves Y unset.
                                            element.YValueStart = Convert.ToDouble(ci.YValueFrom ?? 0d);
                                            element.YValue = Convert.ToDouble(ci.YValue ?? 0d);
                                        }
                                        break;
                                }

                                // Text puts the X value in the element name, which labels a
                                // category axis. Numeric also widens the observed X span used for
                                // the automatic range.
                                switch (cs.ValueTypeX)
                                {
                                    case ChartValueType.Text:
                                        // Here the X value must be a string or null; a value of
                                        // any other type makes the cast throw
                                        // InvalidCastException.
                                        element.Name = (string)ci.XValue ?? string.Empty;
                                        break;
                                    case ChartValueType.Numeric:
                                        element.XValueStart = Convert.ToDouble(ci.XValueFrom ?? 0d);
                                        element.XValue = Convert.ToDouble(ci.XValue ?? 0d);
                                        // For example, X values 3, 7 and 5 leave minX at 3 and
                                        // maxX at 7.
                                        minX = Math.Min(element.XValue, minX);
                                        maxX = Math.Max(element.XValue, maxX);
                                        break;
                                    case ChartValueType.DateTime:
                                        element.XDateTimeStart = (DateTime)(ci.XValueFrom ?? DateTime.MinValue);
                                        element.XDateTime = (DateTime)(ci.XValue ?? DateTime.MinValue);
                                        break;
                                    // An untyped X value is classified by its runtime value. A
                                    // DateTime becomes a date, null or a string becomes the name,
                                    // and anything else becomes a number that also counts toward
                                    // the automatic X range.
                                    default:
                                        if (ci.XValue is DateTime)
                                        {
                                            element.XDateTimeStart = (DateTime)(ci.XValueFrom ?? DateTime.MinValue);
                                            element.XDateTime = (DateTime)ci.XValue;
                                        }
                                        else if (ci.XValue == null || ci.XValue is string)
                                        {
                                            element.Name = (string)ci.XValue ?? string.Empty;
                                        }
                                        else
                                        {
                                            element.XValueStart = Convert.ToDouble(ci.XValueFrom ?? 0d);
                                            element.XValue = Convert.ToDouble(ci.XValue);
                                            minX = Math.Min(element.XValue, minX);
                                            maxX = Math.Max(element.XValue, maxX);
                                        }
                                        break;
                                }

                                // An explicit PatternColor always applies. Otherwise the hatch
                                // colour is made transparent, but only once automatic patterns are
                                // in use.
                                if (ci.PatternColor != null)
                                {
                                    element.HatchColor = ci.PatternColor.Value;
                                }
                                else if (hatchCount > 1)
                                {
                                    element.HatchColor = Color.Transparent;
                                }

                                // Automatic patterns begin when hatchCount is above 1 before this
                                // element's own colour step. Trace elements with no colour or
                                // pattern of their own: the first sees 0 and the second sees 1, so
                                // both are plain, and the third sees 2 and gets OutlinedDiamond.
                                // The fourth gets LightVertical. After the 19th palette entry,
                                // hatchCount wraps to 0, so the next two elements are plain again.
                                // Elements that have an ItemColor do not advance hatchCount.
                                if (ci.Pattern == null && hatchCount > 1)
                                {
                                    // The chosen pattern is written back onto the caller's
                                    // ChartItem object, which keeps it after this call returns.
                                    ci.Pattern = nextUnusedPattern;
                                    // Advances the cycle to the next pattern; the first six cases
                                    // leave the current value as it is.
                                    switch (nextUnusedPattern)
                                    {
                                        case ChartItemPattern.BackwardDiagonal:
                                        case ChartItemPattern.LightForwardDiagonal:
                                        case ChartItemPattern.LightBackwardDiagonal:
                                        case ChartItemPattern.Divot:
                                        case ChartItemPattern.NarrowVertical:
                                        case ChartItemPattern.NarrowHorizontal:
                                            break;
                                        case ChartItemPattern.OutlinedDiamond:
                                            nextUnusedPattern = ChartItemPattern.LightVertical;
                                            break;
                                        case ChartItemPattern.LightVertical:
                                            nextUnusedPattern = ChartItemPattern.LightHorizontal;
                                            break;
                                        case ChartItemPattern.LightHorizontal:
                                            nextUnusedPattern = ChartItemPattern.Percent40;
                                            break;
                                        case ChartItemPattern.Percent40:
                                            nextUnusedPattern = ChartItemPattern.DottedDiamond;
                                            break;
                                        case ChartItemPattern.DottedDiamond:
                                            nextUnusedPattern = ChartItemPattern.ForwardDiagonal;
                                            break;
                                        case ChartItemPattern.ForwardDiagonal:
                                            nextUnusedPattern = ChartItemPattern.Cross;
                                            break;
                                        case ChartItemPattern.Cross:
                                            nextUnusedPattern = ChartItemPattern.Plaid;
                                            break;
                                        case ChartItemPattern.Plaid:
                                            nextUnusedPattern = ChartItemPattern.Shingle;
                                            break;
                                        case ChartItemPattern.Shingle:
                                            nextUnusedPattern = ChartItemPattern.Trellis;
                                            break;
                                        case ChartItemPattern.Trellis:
                                            nextUnusedPattern = ChartItemPattern.Wave;
                                            break;
                                        case ChartItemPattern.Wave:
                                            nextUnusedPattern = ChartItemPattern.Weave;
                                            break;
                                        case ChartItemPattern.Weave:
                                            nextUnusedPattern = ChartItemPattern.OutlinedDiamond;
                                            break;
                                    }
                                }
                                // Maps the report pattern to the GDI+ hatch style of the same
                                // name; a value not listed leaves the element's hatch style
                                // unchanged.
                                if (ci.Pattern != null)
                                {
                                    switch (ci.Pattern.Value)
                                    {
                                        case ChartItemPattern.Horizontal:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
                                            break;
                                        case ChartItemPattern.Vertical:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Vertical;
                                            break;
                                        case ChartItemPattern.ForwardDiagonal:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal;
                                            break;
                                        case ChartItemPattern.BackwardDiagonal:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
                                            break;
                                        case ChartItemPattern.Cross:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Cross;
                                            break;
                                        case ChartItemPattern.DiagonalCross:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DiagonalCross;
                                            break;
                                        case ChartItemPattern.Percent10:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent10;
                                            break;
                                        case ChartItemPattern.Percent20:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent20;
                                            break;
                                        case ChartItemPattern.Percent25:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent25;
                                            break;
                                        case ChartItemPattern.Percent30:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent30;
                                            break;
                                        case ChartItemPattern.Percent40:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent40;
                                            break;
                                        case ChartItemPattern.Percent50:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent50;
                                            break;
                                        case ChartItemPattern.Percent60:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
                                            break;
                                        case ChartItemPattern.Percent70:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent70;
                                            break;
                                        case ChartItemPattern.Percent75:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent75;
                                            break;
                                        case ChartItemPattern.Percent80:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent80;
                                            break;
                                        case ChartItemPattern.Percent90:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent90;
                                            break;
                                        case ChartItemPattern.LightHorizontal:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.LightHorizontal;
                                            break;
                                        case ChartItemPattern.LightVertical:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.LightVertical;
                                            break;
                                        case ChartItemPattern.DottedDiamond:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DottedDiamond;
                                            break;
                                        case ChartItemPattern.OutlinedDiamond:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond;
                                            break;
                                        case ChartItemPattern.Wave:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Wave;
                                            break;
                                        case ChartItemPattern.Weave:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Weave;
                                            break;
                                        case ChartItemPattern.Plaid:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Plaid;
                                            break;
                                        case ChartItemPattern.Divot:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Divot;
                                            break;
                                        case ChartItemPattern.NarrowVertical:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.NarrowVertical;
                                            break;
                                        case ChartItemPattern.NarrowHorizontal:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.NarrowHorizontal;
                                            break;
                                        case ChartItemPattern.Shingle:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Shingle;
                                            break;
                                        case ChartItemPattern.Trellis:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Trellis;
                                            break;
                                        case ChartItemPattern.Sphere:
                                            element.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Sphere;
                                            break;
                                    }
                                }

                                // Only an empty string is skipped; any other Label value, null
                                // included, is assigned as the label text.
                                if (ci.Label != string.Empty)
                                {
                                    element.SmartLabel.Text = ci.Label;
                                }

                                if (ci.ItemColor != null)
                                {
                                    element.Color = ci.ItemColor.Value;
                                }
                                else
                                {
                                    // The post-increment reads the current index and then moves
                                    // on, wrapping to 0 at the palette size. So the 19th automatic
                                    // colour is entry 18, and the 20th is entry 0 again.
                                    element.Color = ChartColors[hatchCount++];

                                    if (hatchCount >= ChartColors.Count)
                                    {
                                        hatchCount = 0;
                                    }
                                }

                                series.Elements.Add(element);
                            }

                            // The series legend entry copies its colour and hatch from the first
                            // element, so a series with no elements keeps the library's legend
                            // styling.
                            if (series.Elements.Count > 0)
                            {
                                series.LegendEntry.Marker.Color = series.Elements[0].Color;
                                series.LegendEntry.Background.Color = series.Elements[0].Color;
                                series.LegendEntry.Background.HatchStyle = series.Elements[0].HatchStyle;
                                series.LegendEntry.Background.HatchColor = series.Elements[0].HatchColor;
                            }
                        }
                        // Grid lines are switched on or off for both axes together.
                        chart.ChartArea.XAxis.ShowGrid = reportChart.ShowGrid;
                        chart.ChartArea.YAxis.ShowGrid = reportChart.ShowGrid;
                        
                        if (reportChart.XTitle != null)
                        {
                            chart.ChartArea.XAxis.Label.Text = reportChart.XTitle;
                        }
                        if (reportChart.YTitle != null)
                        {
                            chart.ChartArea.YAxis.Label.Text = reportChart.YTitle;
                        }

                        if (chart.YAxis != null)
                        {
                            chart.YAxis.Label.AutoWrap = true;
                        }
                        
                        if (chart.XAxis != null)
                        {
                            chart.XAxis.Label.AutoWrap = true;
                        }

                        // Without explicit X bounds, a chart with at least one numeric X value
                        // gets an X range from the smallest to the largest value seen across all
                        // series, for example 3 to 7, instead of a range chosen by the library.
                        if (reportChart.MinimumX == null && reportChart.MaximumX == null && minX < double.MaxValue)
                        {
                            chart.ChartArea.XAxis.Scale = Scale.Range;
                            chart.ChartArea.XAxis.ScaleRange.ValueLow = minX;
                            chart.ChartArea.XAxis.ScaleRange.ValueHigh = maxX;
                        }
                    }
                }
            }
            
            // The bitmap is converted even when no ReportChart settings were applied. The empty
            // size makes GetRtfImage pass -1 for both picture dimensions.
            return GetRtfImage(chart.GetChartBitmap(), new Size(0, 0));
        }

        /// <summary>
        /// Embeds an image file named by item.Text as an RTF picture group. It looks first in
        /// misc\img\ImagePath and then in misc\img, both relative to the process's current
        /// directory. It returns an empty string when neither folder holds the file. The picture
        /// keeps the image's own pixel size unless item.Format gives 'width,height'.
        /// </summary>
        private string CreateImage(TemplateItem item)
        {
            Image image = null;
            Size size = new Size(100, 100);
            string file = item.Text;
            string path = null;

            // A null, empty or whitespace ImagePath skips the subfolder, and a subfolder that
            // lacks the file falls back to the shared folder.
            if (ImagePath != null && ImagePath.Trim() != string.Empty)
            {
                path = string.Format(@"{0}\{1}\{2}", @"misc\img", ImagePath, file);

                if (!File.Exists(path))
                {
                    path = null;
                }
            }

            if (path == null)
            {
                path = string.Format(@"{0}\{1}", @"misc\img", file);
            }

            if (!File.Exists(path))
            {
                return string.Empty;
            }

            image = Image.FromFile(path);

            // The 100 by 100 starting size is always replaced here, either by the image's own size
            // or, below, by Format.
            size = image.Size;
            if (item.Format != null && item.Format.Trim() != string.Empty)
            {
                // For example, Format '64,32' gives a 64 by 32 picture. A part count other than
                // two keeps the file's size, and a part that is not an integer throws.
                string[] parts = item.Format.Split(',');
                if (parts.Length == 2)
                {
                    int w = int.Parse(parts[0]);
                    int h = int.Parse(parts[1]);

                    size = new Size(w, h);
                }
            }

            string ret = GetRtfImage(image, size);

            return ret;
        }

        protected static string RTFText(string text)
        {
            StringBuilder sb = new StringBuilder();
            if (text != null)
            {
                int idx = 0;
                char lastChar = '\0';
                char thisChar = '\0';

                while (idx < text.Length)
                {
                    // lastChar holds the previous input character, so the backslash and brace
                    // cases can tell whether a backtick came just before them.
                    lastChar = thisChar;
                    thisChar = text[idx++];

                    if (thisChar < 128) // ascii
                    {
                        switch (thisChar)
                        {
                            case '\n': sb.Append(@"\line "); break;
                            // A CR consumes the character after it. CR LF gives one \par, and a CR
                            // at the very end of the text emits nothing.
                            case '\r':
                            {
                                if (idx >= text.Length)
                                {
                                    break;
                                }
                                thisChar = text[idx++];

                                switch (thisChar)
                                {
                                    case '\n': sb.Append(@"\par "); break;
                                    default: break;
                                }
                                break;
                            }
                            // The backtick itself is emitted unless it is acting as the escape
                            // prefix; at the end of the text it is kept.
                            case '`':
                            {
                                if (idx >= text.Length)
                                {
                                    sb.Append(thisChar);
                                    break;
                                }

                                switch (text[idx])
                                {
                                    case '\\':
                                    case '{':
                                    case '}': break;
                                    default: sb.Append(thisChar); break;
                                }
                                break;
                            }
                            case '\\':
                            {
                                if (lastChar != '`')
                                {
                                    sb.Append(@"\\");
                                    break;
                                }
                                sb.Append(thisChar);
                                break;
                            }
                            case '{':
                            {
                                if (lastChar != '`')
                                {
                                    sb.Append(@"\{");
                                    break;
                                }
                                sb.Append(thisChar);
                                break;
                            }
                            case '}':
                            {
                                if (lastChar != '`')
                                {
                                    sb.Append(@"\}");
                                    break;
                                }
                                sb.Append(thisChar);
                                break;
                            }
                            default:
                            {
                                sb.Append(thisChar);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if ((int)thisChar <= 32767)
                        {
                            // fits in a signed 16-bit value (0000-7FFF)
                            sb.AppendFormat(@"\u{0}?", (int)thisChar);
                        }
                        else
                        {
                            // written as a negative signed 16-bit value (8000-FFFF)
                            sb.AppendFormat(@"\u{0}?", (int)thisChar - 65536);
                        }
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Renders a list of template items in order against one pair of contexts and joins the
        /// results. The XML context is used whenever it is non-null, and the entity context only
        /// otherwise. Text fetched by XPath and function results go through RTFText, while RTF
        /// items, iterations and charts are appended as they are, because they already hold RTF.
        /// </summary>
        private string EvaluateTemplateItems(IList<TemplateItem> TemplateItems, XmlReportingContext xmlContext, ReportingContext entityContext)
        {
            StringBuilder sb = new StringBuilder();

            foreach (TemplateItem item in TemplateItems)
            {
                switch (item.Type)
                {
                    case TemplateItemType.RTF:
                        sb.Append(item.Text);
                        break;
                    case TemplateItemType.DirectRef:
                        if (xmlContext != null)
                        {
                            sb.Append(RTFText(ReportUtils.GetXMLStringValue(xmlContext.XPath, item.Text, item.Format)));
                        }
                        else if (entityContext != null)
                        {
                            EntityCore entity = entityContext.Entity as EntityCore;
                            if (entity != null)
                            {
                                // An entity context whose Entity is not an EntityCore contributes
                                // nothing for this item.
                                sb.Append(ReportUtils.GetPropertyText(entity, item.Text, item.Format));
                            }
                        }
                        break;
                    case TemplateItemType.Function:
                        if (xmlContext != null)
                        {
                            sb.Append(RTFText(ExecuteFunction(xmlContext, item)));
                        }
                        else if (entityContext != null)
                        {
                            sb.Append(RTFText(ExecuteFunction(entityContext, item)));
                        }
                        break;
                    case TemplateItemType.Iteration:
                        if (xmlContext != null)
                        {
                            // Iteration output is RTF already built from child items, so it is not
                            // escaped again.
                            sb.Append(PerformIteration(xmlContext, item));
                        }
                        else if (entityContext != null)
                        {
                            sb.Append(PerformIteration(entityContext, item));
                        }
                        break;
                    case TemplateItemType.Chart:
                        if (xmlContext != null)
                        {
                            sb.Append(CreateChart(xmlContext, item));
                        }
                        else if (entityContext != null)
                        {
                            sb.Append(CreateChart(entityContext, item));
                        }
                        break;
                    case TemplateItemType.Image:
                        // An image depends only on the item and ImagePath, so it renders even when
                        // both contexts are null.
                        sb.Append(CreateImage(item));
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Carries the culture name into DoRunReport and the rendered text back out. The
        /// DoWorkEventArgs wrapping lets DoRunReport be called directly, with the same shape as a
        /// worker handler.
        /// </summary>
        private class ReportThreadParameters
        {
            public ReportThreadParameters(string culture)
            {
                this.Culture = culture;
            }

            public string Culture {get; private set;}
            /// <summary>
            /// Stays null until DoRunReport finishes evaluating the template.
            /// </summary>
            public string ReportData { get; set;}
        }

        /// <summary>
        /// Runs one report on the calling thread and returns the RTF. The thread's culture and UI
        /// culture are captured first and restored in finally, so the formats InitCulture installs
        /// do not outlive the run even if rendering throws. If an exception escapes, nothing is
        /// returned.
        /// </summary>
        public string RunReport()
        {
            ReportThreadParameters reportParameters = new ReportThreadParameters(_culture);
            BackgroundWorker worker = new BackgroundWorker();
            // Save the current culture so it can be restored afterwards
            CultureInfo oCULTURE = Thread.CurrentThread.CurrentUICulture;
            CultureInfo oCULTURE2 = Thread.CurrentThread.CurrentCulture;

            try
            {
                // Called directly with a null sender, so the work happens synchronously here and
                // ReportData is set before the return below.
                DoRunReport(null, new DoWorkEventArgs(reportParameters));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = oCULTURE;
                Thread.CurrentThread.CurrentCulture = oCULTURE2;
            }

            return reportParameters.ReportData;
        }

        /// <summary>
        /// Has the shape of a BackgroundWorker completion handler. It rethrows the error that the
        /// worker reported and does nothing when there was none.
        /// </summary>
        private void ReportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        /// <summary>
        /// Order matters here. The culture is set before InitializeReport and before evaluation, so
        /// every formatted number and date uses it. InitializeReport runs before the template is
        /// loaded, so a subclass can set EntityRootContext or ImagePath first. The template items
        /// come from the builder's Document after DeSerializeDocument is given the concrete report
        /// type.
        /// </summary>
        private void DoRunReport(object sender, DoWorkEventArgs e)
        {
            ReportThreadParameters reportParameters = (ReportThreadParameters)e.Argument;

            InitCulture(reportParameters.Culture);

            InitializeReport();
            ReportBuilder rb = new ReportBuilder();
            rb.DeSerializeDocument(this.GetType());

            // When both root contexts are set, every item in the template uses the XML one.
            reportParameters.ReportData = EvaluateTemplateItems(rb.Document.TemplateItems, XMLRootContext, EntityRootContext);
        }
    }
}
