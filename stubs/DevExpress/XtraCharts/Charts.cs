// Stands in for DevExpress.XtraCharts (no package is served): a chart control that draws its visible series as
// pies (the only view the program uses) with labels, a legend and titles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Keeps chart, series, label, legend and title settings, and the control paints only the first
    /// visible series as a flat two-dimensional pie with labels, titles and a legend. Explode mode,
    /// fill style, diagram rotation, appearance and palette names are stored but never read when
    /// painting, unlike DevExpress, which draws a Pie3DSeriesView as a three-dimensional pie and
    /// applies them.
    /// </summary>
    public enum FillMode3D { Empty, Solid, Gradient }
    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public enum NumericFormat { General, Scientific, FixedPoint, Currency, Percent, Number }
    public enum PieExplodeMode { None, All, MinValue, MaxValue, UsePoints }
    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns, Radial, Tangent }
    public enum PointView { Argument, Values, ArgumentAndValues, SeriesName, Undefined }
    public enum PolygonGradientMode { TopToBottom, BottomToTop, LeftToRight, RightToLeft, TopLeftToBottomRight, BottomRightToTopLeft, FromCenter, ToCenter }

    public class BorderOptions { public bool Visible { get; set; } = true; }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; } = 2;

        public string FormatValue(double value, double total)
        {
            if (Format == NumericFormat.Percent) return (total == 0 ? 0 : value / total).ToString("P" + Precision);
            if (Format == NumericFormat.Currency) return value.ToString("C" + Precision);
            return value.ToString((Format == NumericFormat.Number ? "N" : "F") + Precision);
        }
    }

    public class PercentOptions { public bool ValueAsPercent { get; set; } = true; }

    /// <summary>What a point's label or legend entry says.</summary>
    public class PointOptions : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public PointView PointView { get; set; } = PointView.Values;
        public string Pattern { get; set; }
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();

        public virtual string Text(string argument, double value, double total)
        {
            var valueText = ValueNumericOptions.FormatValue(value, total);
            if (!string.IsNullOrEmpty(Pattern)) return Pattern.Replace("{A}", argument).Replace("{V}", valueText);
            return PointView == PointView.Argument ? argument : PointView == PointView.ArgumentAndValues ? argument + ": " + valueText : valueText;
        }
    }

    public class PiePointOptions : PointOptions
    {
        public PercentOptions PercentOptions { get; } = new PercentOptions();

        public override string Text(string argument, double value, double total)
        {
            if (!PercentOptions.ValueAsPercent || ValueNumericOptions.Format == NumericFormat.Percent) return base.Text(argument, value, total);
            var percent = (total == 0 ? 0 : value / total).ToString("P" + ValueNumericOptions.Precision);
            return PointView == PointView.Argument ? argument : PointView == PointView.ArgumentAndValues ? argument + ": " + percent : percent;
        }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public BorderOptions Border { get; } = new BorderOptions();
        public Font Font { get; set; } = Control.DefaultFont;
        public int LineLength { get; set; } = 10;
        public bool LineVisible { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class Pie3DSeriesLabel : SeriesLabelBase { public PieSeriesLabelPosition Position { get; set; } }

    public class PolygonGradientFillOptions { public PolygonGradientMode GradientMode { get; set; } }

    public class PieFillStyle3D
    {
        public FillMode3D FillMode { get; set; }
        public PolygonGradientFillOptions Options { get; set; }
    }

    public class SeriesViewBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Pie3DSeriesView : SeriesViewBase
    {
        public PieExplodeMode ExplodeMode { get; set; }
        public PieFillStyle3D PieFillStyle { get; } = new PieFillStyle3D();
    }

    public class Diagram { }

    public class SimpleDiagram3D : Diagram, ISupportInitialize
    {
        public int LabelsResolveOverlappingMinIndent { get; set; }
        public string RotationMatrixSerializable { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesTemplate
    {
        public SeriesLabelBase Label { get; set; }
        public SeriesViewBase View { get; set; }
    }

    /// <summary>Points read from a data source: the argument and value members of each row.</summary>
    public class Series : ISupportInitialize
    {
        public Series() { }
        /// <summary>
        /// The view type argument is ignored and View stays a Pie3DSeriesView in this stub, while
        /// DevExpress builds the view matching the given ViewType.
        /// </summary>
        public Series(string name, object viewType) { Name = name; }

        public string Name { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMembersSerializable { get; set; }
        public SeriesLabelBase Label { get; set; } = new Pie3DSeriesLabel();
        public PointOptions PointOptions { get; set; } = new PiePointOptions();
        public PointOptions LegendPointOptions { get; set; } = new PiePointOptions();
        public SeriesViewBase View { get; set; } = new Pie3DSeriesView();
        public bool ShowInLegend { get; set; } = true;
        public bool SynchronizePointOptions { get; set; } = true;
        public bool Visible { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The (argument, value) pairs of the rows; rows whose value is not a number are left out.</summary>
        public List<KeyValuePair<string, double>> GetPoints(object chartDataSource)
        {
            var points = new List<KeyValuePair<string, double>>();
            var source = DataSource ?? chartDataSource;
            var list = source == null ? null : ListBindingHelper.GetList(source) as IList;
            if (list == null) return points;
            var properties = DevExpress.Data.ListProperties.Of(source);
            var argument = string.IsNullOrEmpty(ArgumentDataMember) ? null : properties.Find(ArgumentDataMember, true);
            var value = string.IsNullOrEmpty(ValueDataMembersSerializable) ? null : properties.Find(ValueDataMembersSerializable.Split(';')[0], true);
            if (value == null) return points;
            foreach (var row in list)
            {
                double number;
                if (double.TryParse(Convert.ToString(value.GetValue(row)), out number))
                    points.Add(new KeyValuePair<string, double>(argument == null ? Convert.ToString(row) : Convert.ToString(argument.GetValue(row)), number));
            }
            return points;
        }
    }

    public class SeriesCollection : DXCollection<Series>
    {
        public Series this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }
        public void AddRange(Series[] series) { base.AddRange(series); }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
    }

    public class ChartTitleCollection : DXCollection<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles) { base.AddRange(titles); }
    }

    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public BorderOptions Border { get; } = new BorderOptions();
        public LegendDirection Direction { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public Size MarkerSize { get; set; } = new Size(12, 12);
        public int SpacingHorizontal { get; set; } = 4;
        public int SpacingVertical { get; set; } = 4;
        public bool Visible { get; set; } = true;
    }

    /// <summary>Draws the first visible series as a pie, its labels, the titles above and the legend below or beside.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Slices and legend markers always take these ten colours in turn, whatever PaletteName or
        /// AppearanceName hold, unlike DevExpress, where those names pick the colours.
        /// </summary>
        private static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown, Color.HotPink, Color.Gray, Color.Olive, Color.DarkCyan };
        private object _dataSource;

        public ChartControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Series = new SeriesCollection();
            Titles = new ChartTitleCollection();
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; private set; }
        public ChartTitleCollection Titles { get; private set; }
        public Legend Legend { get; } = new Legend();
        public BorderOptions BorderOptions { get; } = new BorderOptions();
        public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();
        public Diagram Diagram { get; set; }
        public string AppearanceName { get; set; }
        public string PaletteName { get; set; }
        public Series[] SeriesSerializable { get { return Series.ToArray(); } set { Series.Clear(); Series.AddRange(value); } }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = _dataSource as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                _dataSource = value;
                var list = ListBindingHelper.GetList(value) as IBindingList;
                if (list != null) list.ListChanged += OnListChanged;
                Invalidate();
            }
        }

        public Series GetSeriesByName(string name) { return Series[name]; }
        public void RefreshData() { Invalidate(); }
        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        private void OnListChanged(object sender, ListChangedEventArgs e) { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var area = ClientRectangle;
            if (BorderOptions.Visible) ControlPaint.DrawBorder(g, area, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            area.Inflate(-6, -6);
            foreach (var title in Titles)
            {
                var height = title.Font.Height + 4;
                using (var format = new StringFormat { Alignment = title.Alignment })
                    g.DrawString(title.Text, title.Font, Brushes.Black, new RectangleF(area.X, area.Y, area.Width, height), format);
                area = new Rectangle(area.X, area.Y + height, area.Width, area.Height - height);
            }
            // Only the first visible series is painted here, while a DevExpress chart shows every
            // visible series of the collection.
            var series = Series.FirstOrDefault(s => s.Visible);
            if (series == null) return;
            var points = series.GetPoints(_dataSource);
            var total = points.Sum(p => Math.Max(0, p.Value));
            var legendOn = Legend.Visible && series.ShowInLegend && points.Count > 0;
            var below = Legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside || Legend.AlignmentVertical == LegendAlignmentVertical.Bottom;
            var legendHeight = legendOn && below ? Legend.Font.Height + Legend.SpacingVertical * 2 + 4 : 0;
            var legendWidth = legendOn && !below ? area.Width / 3 : 0;
            var pieArea = new Rectangle(area.X, area.Y, area.Width - legendWidth, area.Height - legendHeight);
            var size = Math.Max(0, Math.Min(pieArea.Width, pieArea.Height) - 60);
            var pie = new Rectangle(pieArea.X + (pieArea.Width - size) / 2, pieArea.Y + (pieArea.Height - size) / 2, size, size);
            if (total <= 0 || size <= 0) return;
            float start = -90;
            var label = series.Label ?? new Pie3DSeriesLabel();
            for (var i = 0; i < points.Count; i++)
            {
                var sweep = (float)(Math.Max(0, points[i].Value) / total * 360);
                using (var brush = new SolidBrush(Palette[i % Palette.Length])) g.FillPie(brush, pie, start, sweep);
                if (label.Visible && sweep > 0)
                {
                    var angle = (start + sweep / 2) * Math.PI / 180;
                    var radius = size / 2 + 12 + label.LineLength;
                    var centre = new PointF(pie.X + size / 2f, pie.Y + size / 2f);
                    var at = new PointF(centre.X + (float)(Math.Cos(angle) * radius), centre.Y + (float)(Math.Sin(angle) * radius));
                    if (label.LineVisible) g.DrawLine(Pens.Gray, centre.X + (float)(Math.Cos(angle) * size / 2), centre.Y + (float)(Math.Sin(angle) * size / 2), at.X, at.Y);
                    var text = series.PointOptions.Text(points[i].Key, points[i].Value, total);
                    var textSize = g.MeasureString(text, label.Font);
                    g.DrawString(text, label.Font, Brushes.Black, Math.Cos(angle) < 0 ? at.X - textSize.Width : at.X, at.Y - textSize.Height / 2);
                }
                start += sweep;
            }
            if (!legendOn) return;
            var x = below ? area.X : area.Right - legendWidth;
            var y = below ? area.Bottom - legendHeight + Legend.SpacingVertical : area.Y;
            for (var i = 0; i < points.Count; i++)
            {
                var text = series.LegendPointOptions.PointView == PointView.Values && series.SynchronizePointOptions ? points[i].Key : series.LegendPointOptions.Text(points[i].Key, points[i].Value, total);
                using (var brush = new SolidBrush(Palette[i % Palette.Length])) g.FillRectangle(brush, x, y, Legend.MarkerSize.Width, Legend.MarkerSize.Height);
                g.DrawString(text, Legend.Font, Brushes.Black, x + Legend.MarkerSize.Width + 2, y);
                var width = (int)g.MeasureString(text, Legend.Font).Width + Legend.MarkerSize.Width + Legend.SpacingHorizontal + 8;
                if (below) x += width; else y += Math.Max(Legend.MarkerSize.Height, Legend.Font.Height) + Legend.SpacingVertical;
            }
        }
    }
}
