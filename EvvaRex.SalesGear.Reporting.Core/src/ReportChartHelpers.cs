using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvvaRex.SalesGear.Reporting.Core
{
    /// <summary>
    /// One plotted point; the "From" values give a start for range items and stay null when the
    /// two-value constructor is used.
    /// </summary>
    public class ChartItem
    {
        /// <summary>
        /// Values are kept as object so one item can carry numbers, text or dates, matching the
        /// series value types.
        /// </summary>
        object xfrom, yfrom, x, y;
        string elementLabel;
        /// <summary>
        /// Nullable styling fields mean "not set", leaving the series or chart default in force.
        /// </summary>
        Color? itemColor;
        Color? textColor;
        bool? showValue;
        string legendText;
        private ChartItemPattern? pattern;
        private Color? patternColor;

        public ChartItem(object xValue, object yValue)
        {
            // Label starts empty rather than null, so readers can use it without a null check.
            elementLabel = string.Empty;
            x = xValue;
            y = yValue;
        }

        public ChartItem(object xValueFrom, object xValue, object yValueFrom, object yValue)
        {
            elementLabel = string.Empty;
            xfrom = xValueFrom;
            x = xValue;
            yfrom = yValueFrom;
            y = yValue;
        }

        public Color? PatternColor
        {
            get { return patternColor; }
            set { patternColor = value; }
        }

        public ChartItemPattern? Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        public string LegendText
        {
            get { return legendText; }
            set { legendText = value; }
        }

        public bool? ShowValue
        {
            get { return showValue; }
            set { showValue = value; }
        }

        public Color? TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public Color? ItemColor
        {
            get { return itemColor; }
            set { itemColor = value; }
        }

        public object XValueFrom
        {
            get { return xfrom; }
            set { xfrom = value; }
        }

        public object YValueFrom
        {
            get { return yfrom; }
            set { yfrom = value; }
        }

        public object XValue
        {
            get { return x; }
            set { x = value; }
        }

        public object YValue
        {
            get { return y; }
            set { y = value; }
        }

        public string Label
        {
            get { return elementLabel; }
            set { elementLabel = value; }
        }
    }

    /// <summary>
    /// Where text labels appear; Both has value 3, the sum of OnElement 1 and OnAxis 2, though the
    /// code never combines them as flags.
    /// </summary>
    public enum SeriesLabelType
    {
        NoLabel = 0,
        OnElement = 1,
        OnAxis = 2,
        Both = 3,
        // The names the reports use, for the placements above.
        None = NoLabel,
        HorizontalRotate = OnAxis,
        FixedTicks = OnAxis,
        XLabel = OnAxis,
        Text = OnElement,
        ItemLabel = OnElement,
        ItemName = OnElement,
        Entity = OnElement,
        Centered = OnElement,
        Value = OnElement,
        RawValue = OnElement,
        Percentage = OnElement,
        Split = OnElement
    }

    /// <summary>
    /// A named set of items drawn one way, with declared value types for both axes.
    /// </summary>
    public class ChartSeries
    {
        Color? textColor;               //Text color for all labels on/in series
        IList<ChartItem> items;     //Keeps track of items in series
        SeriesType type;                //Series rendering type
        MarkerShape mShape;             //Marker shape for marker type axis
        string name;
        /// <summary>
        /// Labels default to the axis for both X and Y until changed.
        /// </summary>
        SeriesLabelType xlabeltype = SeriesLabelType.OnAxis;           //Determines where/if text labels are shown
        SeriesLabelType ylabeltype = SeriesLabelType.OnAxis;           //Determines where/if text labels are shown
        ChartValueType valuetypeX;      //This is the intenal date type of the values
        ChartValueType valuetypeY;      //This is the intenal date type of the values

        /// <summary>
        /// Leaves both value types at Numeric, the zero value of ChartValueType.
        /// </summary>
        protected ChartSeries()
        {
        }

        public ChartSeries(ChartValueType XValueType, ChartValueType YValueType)
        {
            valuetypeX = XValueType;
            valuetypeY = YValueType;
        }

        public Color? TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        /// <summary>
        /// The list is created on first read, so Values is never null and callers can add to it
        /// straight away.
        /// </summary>
        public IList<ChartItem> Values
        {
            get
            {
                if (items == null)
                {
                    items = new List<ChartItem>();
                }

                return items;
            }
        }

        public SeriesType Type
        {
            get { return type; }
            set { type = value; }
        }

        public MarkerShape MarkerShape
        {
            get { return mShape; }
            set { mShape = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public SeriesLabelType XLabelType
        {
            get { return xlabeltype; }
            set { xlabeltype = value; }
        }

        public SeriesLabelType YLabelType
        {
            get { return ylabeltype; }
            set { ylabeltype = value; }
        }

        public ChartValueType ValueTypeX
        {
            get { return valuetypeX; }
            set { valuetypeX = value; }
        }

        public ChartValueType ValueTypeY
        {
            get { return valuetypeY; }
            set { valuetypeY = value; }
        }
    }

    /// <summary>
    /// Chart description: type, series, titles, axis limits and look; defaults are legend on, 3D
    /// on, depth 15, title font size 10.
    /// </summary>
    public class ReportChart
    {
        bool showLegendBox = true;
        bool show3D = true;
        int depth = 15;
        int titleFontSize = 10;
        /// <summary>
        /// Null background means no colour has been chosen.
        /// </summary>
        Color? bgColor = null;

        ChartType type;
        IList<ChartSeries> seriescollection;
        bool showGrid;
        string xTitle;
        string yTitle;
        string chartTitle;
        bool smallmode;
        PieLabelMode pieLabelOrient;
        string legendTemplate;

        /// <summary>
        /// Axis limits are untyped so they can match numeric, text or date axes; null means no
        /// limit set.
        /// </summary>
        object minY;
        object minX;
        object maxY;
        object maxX;

        public ReportChart()
        {
        }

        public Color? BackgroundColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        public string LegendTemplate
        {
            get { return legendTemplate; }
            set { legendTemplate = value; }
        }

        public bool ShowGrid
        {
            get { return showGrid; }
            set { showGrid = value; }
        }

        public bool Show3D
        {
            get { return show3D; }
            set { show3D = value; }
        }

        public int Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        public PieLabelMode PieLabelOrientation
        {
            get { return pieLabelOrient; }
            set { pieLabelOrient = value; }
        }

        public bool SmallMode
        {
            get { return smallmode; }
            set { smallmode = value; }
        }

        public int TitleFontSize
        {
            get { return titleFontSize; }
            set { titleFontSize = value; }
        }

        public string Title
        {
            get { return chartTitle; }
            set { chartTitle = value; }
        }

        public ChartType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool ShowLegendBox
        {
            get { return showLegendBox; }
            set { showLegendBox = value; }
        }

        public string XTitle
        {
            get { return xTitle; }
            set { xTitle = value; }
        }

        public string YTitle
        {
            get { return yTitle; }
            set { yTitle = value; }
        }

        /// <summary>
        /// Created on first read, like ChartSeries.Values, so it is never null.
        /// </summary>
        public IList<ChartSeries> SeriesCollection
        {
            get
            {
                if (seriescollection == null)
                {
                    seriescollection = new List<ChartSeries>();
                }

                return seriescollection;
            }
        }

        /// <summary>
        /// Creates the series, adds it to this chart and returns it so the caller can fill it in.
        /// </summary>
        public ChartSeries AddSeries(ChartValueType XType, ChartValueType YType)
        {
            ChartSeries s = new ChartSeries(XType, YType);
            this.SeriesCollection.Add(s);
            return s;
        }

        public void RemoveSeries(ChartSeries series)
        {
            // Skips the lazy getter so removing from a chart with no series does not create an
            // empty list.
            if (seriescollection != null)
                seriescollection.Remove(series);
        }

        public object MinimumX
        {
            get { return minX; }
            set { minX = value; }
        }

        public object MinimumY
        {
            get { return minY; }
            set { minY = value; }
        }

        public object MaximumX
        {
            get { return maxX; }
            set { maxX = value; }
        }

        public object MaximumY
        {
            get { return maxY; }
            set { maxY = value; }
        }
    }

    /// <summary>
    /// Pies has value 3 and Pie value 2; the values are kept fixed so stored or cast numbers keep
    /// their meaning.
    /// </summary>
    public enum ChartType
    {
        Standard = 0,
        Horizontal = 1,
        Pie = 2,
        Pies = 3,
        // The names the reports use, for the layouts above.
        Column = Standard,
        Line = Standard,
        CategoryLines = Standard,
        BusinessChart = Standard,
        Bar = Horizontal,
        Pie3D = Pie,
        Doughnut = Pie
    }

    /// <summary>
    /// Value types for series axes; Numeric (0) is the default for an unset field.
    /// </summary>
    public enum ChartValueType
    {
        Numeric = 0,
        Text = 1,
        DateTime = 2,
        // The kinds the reports name; the chart reads their values by the values' own type.
        Percentage = 3,
        Double = 4,
        Integer = 5,
        Number = 6,
        Currency = 7,
        String = 8,
        Object = 9,
        Other = 10,
        Auto = 11,
        Blank = 12,
        Dynamic = 13,
        FieldValue = 14,
        Property = 15,
        Range = 16,
        Set = 17
    }

    /// <summary>
    /// Rendering style for a series; explicit numbers keep cast or stored values stable.
    /// </summary>
    public enum SeriesType
    {
        Marker = 0,            //Plots a shape for each item in the series
        Line = 1,              //Plots a straight line from point to point
        Spline = 2,            //Plots a curved line from point to point
        AreaLine = 3,          //Fills in the area between the X axis and the line plotted by the plot points (AreaLine connects (xi) to (yi) when XValueType = DateTime)
        Column = 4,            //Plots a column for each point in the series
        Cylinder = 5,          //Plots a cylinder for each point in the series
        Bar = 6,               //Plots a horizontal bar for each point in the series, horizontal bars extend to the right
        Bubble = 7,            //Plots a bubble for each point in the series (the size of the bubble is relative to the Z axis)
        AreaSpline = 8,        //Fills in the area between the X axis and the spline plotted by the plot points (AreaSpline connects (xi) to (yi) when XValueType = DateTime)
        Pyramid=9,             //Plots a pyramid-shaped bar for each point in the series
        Cone=10,                //Plots a cone-shaped bar for each point in the series
        BubbleShape=11,        //Plots a symbol for each point in the series
        /// <summary>
        /// Segmented variant of Bar.
        /// </summary>
        BarSegmented=12,
        // The names the reports use, for the renderings above.
        Area = AreaLine,
        StepArea = AreaLine,
        Scatter = Marker,
        StackedBar = Bar,
        BarClustered = Bar,
        StackedLine = Line,
        NumericAxis = Line,
        Logarithmic = Line
    }

    /// <summary>
    /// Shape drawn for each point of a Marker series; None (0) is also the default.
    /// </summary>
    public enum MarkerShape
    {
        None = 0,				//A marker is not drawn.
        Square = 1,			// A square.	
        Triangle = 2,			// A triangle.	
        Circle = 3,			// A circle.	
        Diamond = 4,			// A diamond.	
        FourPointStar = 5,		// Standard star looking thing with four sides.	
        FivePointStar = 6,		// Standard star looking thing with five sides.	
        SixPointStar = 7,		// Standard star looking thing with six sides.	
        SevenPointStar = 8,		// Standard star looking thing with seven sides.	
        Split = 9,				// This looks like two arrows. One pointing up with the tail attached to the tail of another arrow pointing down.	
        ReverseSplit = 10,		// The opposite of Split.	
        Merger = 11,			// This looks like two arrows coming together pointing up. One from the left low side and the other from the right low side.	
        Dividend = 12,			// A dollar sign.	
        Spinoff = 13,
        // The names the reports use, for the shapes above.
        X = Spinoff,
        XCross = Spinoff,
        Cross = Spinoff,
        Rectangle = Square,
        Star = FivePointStar,
        Pentagon = FivePointStar,
        UpTriangle = Triangle,
        Asterisk = SixPointStar			// A tilted cross.	  
    }

    /// <summary>
    /// Placement of pie item labels; Outside (0) is the default for a new chart.
    /// </summary>
    public enum PieLabelMode
    {
        Outside = 0,				//Labels for each pie item are drawn outside the pie
        Inside = 1,				//Labels for each pie item are drawn inside the pie, near the top
        /// <summary>
        /// Placement is left to the renderer.
        /// </summary>
        Auto=2,
        Horizontal = Outside
    }

    /// <summary>
    /// Determines how the item color is applied to an item in a series.
    /// </summary>
    public enum ChartItemPattern
    {
        /// <summary>
        /// Fill patterns; the numbers are explicit so cast or stored values stay stable.
        /// </summary>
        Horizontal = 0,
        Vertical = 1,
        ForwardDiagonal = 2,
        BackwardDiagonal = 3,
        Cross = 4,
        DiagonalCross = 5,
        Percent10 = 6,
        Percent20 = 7,
        Percent25 = 8,
        Percent30 = 9,
        Percent40 = 10,
        Percent50 = 11,
        Percent60 = 12,
        Percent70 = 13,
        Percent75 = 14,
        Percent80 = 15,
        Percent90 = 16,
        LightHorizontal = 17,
        LightVertical = 18,
        LightForwardDiagonal = 19,
        LightBackwardDiagonal = 20,
        DottedDiamond = 21,
        OutlinedDiamond = 22,
        Wave = 23,
        Weave = 24,
        Plaid = 25,
        Divot = 26,
        NarrowVertical = 27,
        NarrowHorizontal = 28,
        Shingle = 29,
        Trellis = 30,
        Sphere = 31
    }
}
