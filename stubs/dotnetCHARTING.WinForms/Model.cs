// Stand-in for the dotnetCHARTING WinForms chart control (namespace dotnetCHARTING.WinForms): the
// settings and data objects this program fills in. Chart.cs draws them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace dotnetCHARTING.WinForms
{
    public enum ChartType
    {
        Standard,
        Horizontal,
        Pies,
        ComboPies
    }

    public enum SeriesType
    {
        Column,
        Bar,
        BarSegmented,
        Cylinder,
        Cone,
        Pyramid,
        Line,
        Spline,
        AreaLine,
        AreaSpline,
        Points,
        Bubble,
        BubbleShape
    }

    public enum ElementMarkerType
    {
        None,
        Square,
        Circle,
        Triangle,
        Diamond,
        Star4,
        Star5,
        Star6,
        Star7,
        Split,
        ReverseSplit,
        Merger,
        Dividend,
        Spinoff
    }

    public enum PieLabelMode
    {
        Auto,
        Inside,
        Outside
    }

    public enum Orientation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum TitleBoxPosition
    {
        Full
    }

    public enum ChartAreaLayoutMode
    {
        Auto
    }

    /// <summary>
    /// How an axis is scaled: Range uses the axis' ScaleRange bounds where they are set.
    /// </summary>
    public enum Scale
    {
        Normal,
        Range
    }

    public class ChartLabel
    {
        /// <summary>
        /// Null leaves the default text; for axis ticks, empty hides the tick labels.
        /// </summary>
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; }
        public bool AutoWrap { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    public class Background
    {
        public Color Color { get; set; }
        public HatchStyle? HatchStyle { get; set; }
        public Color HatchColor { get; set; }
    }

    public class Marker
    {
        public ElementMarkerType Type { get; set; }
        public Color Color { get; set; }
    }

    public class LegendEntry
    {
        public LegendEntry()
        {
            Marker = new Marker();
            Background = new Background();
        }

        public string Name { get; set; }
        public Marker Marker { get; private set; }
        public Background Background { get; private set; }
    }

    public class TitleBox
    {
        public TitleBox()
        {
            Label = new ChartLabel { Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold) };
            HeaderLabel = new ChartLabel { Alignment = StringAlignment.Center };
            Orientation = Orientation.Top;
            Visible = true;
        }

        public ChartLabel Label { get; private set; }
        public ChartLabel HeaderLabel { get; private set; }
        public Orientation Orientation { get; set; }
        public TitleBoxPosition Position { get; set; }
        public bool Visible { get; set; }
        internal bool Plain { get; private set; }

        /// <summary>
        /// No background or border is drawn behind the title.
        /// </summary>
        public void ClearColors()
        {
            Plain = true;
        }
    }

    public class LegendBox
    {
        public LegendBox()
        {
            Orientation = Orientation.Right;
            Template = "%Icon %Name";
            Visible = true;
        }

        public Orientation Orientation { get; set; }

        /// <summary>
        /// Each entry's text: %Icon draws the colour swatch, %Name is the entry's name.
        /// </summary>
        public string Template { get; set; }
        public bool Visible { get; set; }
    }

    public class ScaleRange
    {
        public object ValueLow { get; set; }
        public object ValueHigh { get; set; }
    }

    public class Tick
    {
        public Tick()
        {
            Label = new ChartLabel();
        }

        public ChartLabel Label { get; private set; }
    }

    public class Axis
    {
        public Axis()
        {
            Label = new ChartLabel();
            DefaultTick = new Tick();
            ScaleRange = new ScaleRange();
        }

        public Scale Scale { get; set; }
        public ScaleRange ScaleRange { get; private set; }
        public Tick DefaultTick { get; private set; }

        /// <summary>
        /// The axis title.
        /// </summary>
        public ChartLabel Label { get; private set; }
        public bool ShowGrid { get; set; }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            Label = new ChartLabel();
            XAxis = new Axis();
            YAxis = new Axis();
            Background = new Background { Color = Color.White };
        }

        public ChartLabel Label { get; private set; }
        public Axis XAxis { get; private set; }
        public Axis YAxis { get; private set; }
        public Background Background { get; private set; }

        /// <summary>
        /// The area is drawn without a background colour.
        /// </summary>
        public void ClearColors()
        {
            Background.Color = Color.Transparent;
        }
    }

    public class ChartAreaLayout
    {
        public ChartAreaLayoutMode Mode { get; set; }
    }

    /// <summary>
    /// One data point. An element's own settings win over those of its series' DefaultElement.
    /// </summary>
    public class Element
    {
        private bool? _showValue;
        private bool? _explodeSlice;
        private int? _transparency;

        public Element()
        {
            SmartLabel = new ChartLabel();
            LegendEntry = new LegendEntry();
            Marker = new Marker();
        }

        public string Name { get; set; }
        public ChartLabel SmartLabel { get; private set; }
        public LegendEntry LegendEntry { get; private set; }
        public Marker Marker { get; private set; }
        public Color Color { get; set; }
        public HatchStyle? HatchStyle { get; set; }
        public Color HatchColor { get; set; }

        public double XValue { get; set; }
        public double XValueStart { get; set; }
        public double YValue { get; set; }
        public double YValueStart { get; set; }
        public DateTime XDateTime { get; set; }
        public DateTime XDateTimeStart { get; set; }
        public DateTime YDateTime { get; set; }
        public DateTime YDateTimeStart { get; set; }

        public bool ShowValue
        {
            get { return _showValue ?? false; }
            set { _showValue = value; }
        }

        public bool ExplodeSlice
        {
            get { return _explodeSlice ?? false; }
            set { _explodeSlice = value; }
        }

        /// <summary>
        /// 0 (opaque) to 100 (invisible).
        /// </summary>
        public int Transparency
        {
            get { return _transparency ?? 0; }
            set { _transparency = value; }
        }

        internal bool ShowsValue(Element defaults)
        {
            return _showValue ?? defaults.ShowValue;
        }

        internal bool Explodes(Element defaults)
        {
            return _explodeSlice ?? defaults.ExplodeSlice;
        }

        internal int Alpha(Element defaults)
        {
            return 255 * (100 - Math.Max(0, Math.Min(100, _transparency ?? defaults.Transparency))) / 100;
        }

        /// <summary>
        /// The Y value plotted: the number, or the date as a number.
        /// </summary>
        internal double Y
        {
            get { return YDateTime != default(DateTime) ? YDateTime.ToOADate() : YValue; }
        }

        internal double X
        {
            get { return XDateTime != default(DateTime) ? XDateTime.ToOADate() : XValue; }
        }
    }

    public class ElementCollection : Collection<Element>
    {
    }

    public class Series
    {
        public Series()
        {
            DefaultElement = new Element();
            Elements = new ElementCollection();
            LegendEntry = new LegendEntry();
            Type = SeriesType.Column;
        }

        public string Name { get; set; }
        public SeriesType Type { get; set; }
        public Element DefaultElement { get; private set; }
        public ElementCollection Elements { get; private set; }
        public LegendEntry LegendEntry { get; private set; }
    }

    public class SeriesCollection : Collection<Series>
    {
    }
}
