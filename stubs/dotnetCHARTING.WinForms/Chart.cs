// Stand-in for the dotnetCHARTING WinForms chart control (namespace dotnetCHARTING.WinForms): a
// Control that holds the chart this program builds and draws it, plainly, with System.Drawing:
// title, legend, pies (one per series, or all series in one for ComboPies) or value and category
// axes with columns, bars, lines, areas and markers from the elements' values. 3D is not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace dotnetCHARTING.WinForms
{
    public class Chart : Control
    {
        private static readonly Color[] Palette =
        {
            Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple,
            Color.Goldenrod, Color.Teal, Color.SlateGray, Color.OliveDrab, Color.IndianRed
        };

        private static readonly Font PlainFont = new Font(FontFamily.GenericSansSerif, 8f);

        public Chart()
        {
            TitleBox = new TitleBox();
            LegendBox = new LegendBox();
            ChartArea = new ChartArea();
            ChartAreaLayout = new ChartAreaLayout();
            SeriesCollection = new SeriesCollection();
        }

        /// <summary>
        /// The licence key; the stand-in draws without one.
        /// </summary>
        public string Application { get; set; }
        public bool PrinterOptimizedText { get; set; }
        public bool AutoNameLabels { get; set; }
        public bool Use3D { get; set; }
        public int Depth { get; set; }
        public bool SmallChartMode { get; set; }
        public int ExplodedSliceAmount { get; set; }
        public int ChartAreaSpacing { get; set; }

        /// <summary>
        /// Space around the chart in pixels: "top,right,bottom,left".
        /// </summary>
        public new string Margin { get; set; }

        public string Title { get; set; }
        public ChartType Type { get; set; }
        public PieLabelMode PieLabelMode { get; set; }
        public TitleBox TitleBox { get; private set; }
        public LegendBox LegendBox { get; private set; }
        public ChartArea ChartArea { get; private set; }
        public ChartAreaLayout ChartAreaLayout { get; private set; }
        public SeriesCollection SeriesCollection { get; private set; }

        /// <summary>
        /// The one chart area there is.
        /// </summary>
        public ChartArea DefaultChartArea
        {
            get { return ChartArea; }
        }

        public Axis XAxis
        {
            get { return ChartArea.XAxis; }
        }

        public Axis YAxis
        {
            get { return ChartArea.YAxis; }
        }

        /// <summary>
        /// Draws the chart at the control's size.
        /// </summary>
        public Bitmap GetChartBitmap()
        {
            var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                var area = new Rectangle(Point.Empty, bitmap.Size);
                int[] margin = (Margin ?? string.Empty).Split(',').Select(p => { int v; return int.TryParse(p, out v) ? v : 0; }).ToArray();
                if (margin.Length == 4)
                {
                    area = Rectangle.FromLTRB(area.Left + margin[3], area.Top + margin[0], area.Right - margin[1], area.Bottom - margin[2]);
                }
                area = Rectangle.FromLTRB(area.Left + Padding.Left, area.Top + Padding.Top, area.Right - Padding.Right, area.Bottom - Padding.Bottom);
                area = DrawTitle(g, area);
                area = DrawLegend(g, area);
                using (var background = new SolidBrush(ChartArea.Background.Color))
                {
                    g.FillRectangle(background, area);
                }
                // Every type other than Pies and ComboPies is drawn on value and category axes
                // here, while the library draws its other chart types, such as radars or gauges,
                // in their own shapes.
                if (Type == ChartType.Pies || Type == ChartType.ComboPies)
                {
                    DrawPies(g, area);
                }
                else
                {
                    DrawAxes(g, area);
                }
            }
            return bitmap;
        }

        private Rectangle DrawTitle(Graphics g, Rectangle area)
        {
            if (!TitleBox.Visible || string.IsNullOrEmpty(Title))
            {
                return area;
            }
            Font font = TitleBox.Label.Font ?? PlainFont;
            int height = (int)Math.Ceiling(g.MeasureString(Title, font, area.Width).Height) + 4;
            bool bottom = TitleBox.Orientation == Orientation.Bottom;
            var box = new Rectangle(area.Left, bottom ? area.Bottom - height : area.Top, area.Width, height);
            if (!TitleBox.Plain)
            {
                g.FillRectangle(Brushes.Gainsboro, box);
            }
            using (var format = new StringFormat { Alignment = TitleBox.HeaderLabel.Alignment, LineAlignment = StringAlignment.Center })
            using (var brush = new SolidBrush(TitleBox.Label.Color.IsEmpty ? Color.Black : TitleBox.Label.Color))
            {
                g.DrawString(Title, font, brush, box, format);
            }
            return bottom ? Rectangle.FromLTRB(area.Left, area.Top, area.Right, box.Top) : Rectangle.FromLTRB(area.Left, box.Bottom, area.Right, area.Bottom);
        }

        private Rectangle DrawLegend(Graphics g, Rectangle area)
        {
            var entries = new List<KeyValuePair<string, Brush>>();
            bool pies = Type == ChartType.Pies || Type == ChartType.ComboPies;
            foreach (Series series in SeriesCollection)
            {
                if (pies)
                {
                    for (int i = 0; i < series.Elements.Count; i++)
                    {
                        Element e = series.Elements[i];
                        entries.Add(new KeyValuePair<string, Brush>(e.LegendEntry.Name ?? e.Name ?? e.SmartLabel.Text ?? string.Empty, ElementBrush(series, e, entries.Count)));
                    }
                }
                else
                {
                    Background b = series.LegendEntry.Background;
                    Brush brush = b.Color.IsEmpty
                        ? (series.Elements.Count > 0 ? ElementBrush(series, series.Elements[0], entries.Count) : new SolidBrush(Palette[entries.Count % Palette.Length]))
                        : Fill(b.Color, b.HatchStyle, b.HatchColor);
                    entries.Add(new KeyValuePair<string, Brush>(series.Name ?? string.Empty, brush));
                }
            }
            if (!LegendBox.Visible || entries.Count == 0)
            {
                return area;
            }

            Font font = SeriesCollection.Select(s => s.DefaultElement.SmartLabel.Font).FirstOrDefault(f => f != null) ?? PlainFont;
            string template = LegendBox.Template ?? "%Name";
            bool icon = template.Contains("%Icon");
            // Only %Icon and %Name are handled, so any other token in the template is left in the
            // text as written, while the library fills in its other tokens as well.
            string[] texts = entries.Select(e => template.Replace("%Icon", string.Empty).Replace("%Name", e.Key).Trim()).ToArray();
            int row = font.Height + 2;
            int swatch = icon ? font.Height + 4 : 0;
            bool side = LegendBox.Orientation == Orientation.Right || LegendBox.Orientation == Orientation.Left;
            int width = side ? Math.Min(area.Width / 2, (int)texts.Max(t => g.MeasureString(t, font).Width) + swatch + 8) : area.Width;
            int height = side ? area.Height : Math.Min(area.Height / 2, row * texts.Length + 4);
            var box = new Rectangle(
                LegendBox.Orientation == Orientation.Right ? area.Right - width : area.Left,
                LegendBox.Orientation == Orientation.Bottom ? area.Bottom - height : area.Top,
                width, height);
            for (int i = 0; i < texts.Length && 2 + (i + 1) * row <= box.Height; i++)
            {
                int y = box.Top + 2 + i * row;
                if (icon)
                {
                    g.FillRectangle(entries[i].Value, box.Left + 4, y + 1, font.Height - 2, font.Height - 2);
                }
                g.DrawString(texts[i], font, Brushes.Black, new RectangleF(box.Left + 4 + swatch, y, box.Width - 4 - swatch, row));
            }
            if (side)
            {
                return LegendBox.Orientation == Orientation.Right ? Rectangle.FromLTRB(area.Left, area.Top, box.Left, area.Bottom) : Rectangle.FromLTRB(box.Right, area.Top, area.Right, area.Bottom);
            }
            return LegendBox.Orientation == Orientation.Bottom ? Rectangle.FromLTRB(area.Left, area.Top, area.Right, box.Top) : Rectangle.FromLTRB(area.Left, box.Bottom, area.Right, area.Bottom);
        }

        private void DrawPies(Graphics g, Rectangle area)
        {
            // ComboPies puts the elements of every series in one pie; Pies draws one pie per series.
            var pies = new List<List<KeyValuePair<Series, Element>>>();
            foreach (Series series in SeriesCollection)
            {
                if (Type == ChartType.Pies || pies.Count == 0)
                {
                    pies.Add(new List<KeyValuePair<Series, Element>>());
                }
                pies[pies.Count - 1].AddRange(series.Elements.Select(e => new KeyValuePair<Series, Element>(series, e)));
            }
            pies.RemoveAll(p => p.Count == 0);
            if (pies.Count == 0)
            {
                return;
            }

            int cell = (area.Width - ChartAreaSpacing * (pies.Count - 1)) / pies.Count;
            int colour = 0;
            for (int p = 0; p < pies.Count; p++)
            {
                var cellBox = new Rectangle(area.Left + p * (cell + ChartAreaSpacing), area.Top, cell, area.Height);
                bool outside = PieLabelMode != PieLabelMode.Inside;
                float diameter = Math.Min(cellBox.Width, cellBox.Height) * (outside ? 0.65f : 0.9f) - 2 * ExplodedSliceAmount;
                if (diameter <= 1)
                {
                    continue;
                }
                var centre = new PointF(cellBox.Left + cellBox.Width / 2f, cellBox.Top + cellBox.Height / 2f);
                double total = pies[p].Sum(s => Math.Max(0, s.Value.Y));
                float angle = -90f;
                foreach (var slice in pies[p])
                {
                    Element e = slice.Value;
                    Brush brush = ElementBrush(slice.Key, e, colour++);
                    if (total <= 0 || e.Y <= 0)
                    {
                        continue;
                    }
                    float sweep = (float)(360 * e.Y / total);
                    double middle = (angle + sweep / 2) * Math.PI / 180;
                    float shift = e.Explodes(slice.Key.DefaultElement) ? ExplodedSliceAmount : 0;
                    var box = new RectangleF(
                        centre.X - diameter / 2 + shift * (float)Math.Cos(middle),
                        centre.Y - diameter / 2 + shift * (float)Math.Sin(middle),
                        diameter, diameter);
                    g.FillPie(brush, box.X, box.Y, box.Width, box.Height, angle, sweep);
                    g.DrawPie(Pens.White, box.X, box.Y, box.Width, box.Height, angle, sweep);
                    if (e.ShowsValue(slice.Key.DefaultElement))
                    {
                        float radius = diameter / 2 * (outside ? 1.2f : 0.6f);
                        var at = new PointF(centre.X + radius * (float)Math.Cos(middle), centre.Y + radius * (float)Math.Sin(middle));
                        DrawValue(g, slice.Key, e, at, true);
                    }
                    angle += sweep;
                }
            }
        }

        private void DrawAxes(Graphics g, Rectangle area)
        {
            bool horizontal = Type == ChartType.Horizontal;
            List<Series> series = SeriesCollection.Where(s => s.Elements.Count > 0).ToList();
            List<string> names = series.SelectMany(s => s.Elements).Where(e => !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).Distinct().ToList();
            bool categories = names.Count > 0 || series.All(s => s.Elements.All(e => e.X == 0));
            int slots = Math.Max(names.Count, series.Select(s => s.Elements.Count).DefaultIfEmpty(0).Max());

            // Category positions run 0..slots-1; numeric X values keep their own scale.
            double xLow = categories ? -0.5 : series.SelectMany(s => s.Elements).Select(e => e.X).DefaultIfEmpty(0).Min();
            double xHigh = categories ? slots - 0.5 : series.SelectMany(s => s.Elements).Select(e => e.X).DefaultIfEmpty(1).Max();
            double yLow = Math.Min(0, series.SelectMany(s => s.Elements).Select(e => Math.Min(e.Y, e.YValueStart)).DefaultIfEmpty(0).Min());
            double yHigh = Math.Max(0, series.SelectMany(s => s.Elements).Select(e => e.Y).DefaultIfEmpty(1).Max());
            ApplyRange(XAxis, ref xLow, ref xHigh, !categories);
            ApplyRange(YAxis, ref yLow, ref yHigh, true);
            if (xHigh <= xLow) xHigh = xLow + 1;
            if (yHigh <= yLow) yHigh = yLow + 1;

            Font font = series.Select(s => s.DefaultElement.SmartLabel.Font).FirstOrDefault(f => f != null) ?? PlainFont;
            bool valueLabels = YAxis.DefaultTick.Label.Text != string.Empty;
            bool categoryLabels = XAxis.DefaultTick.Label.Text != string.Empty;
            // The value axis always gets six evenly spaced ticks between its bounds, whereas the
            // library picks its own tick interval, which an axis can also set.
            string[] valueTexts = Enumerable.Range(0, 6).Select(i => Format(yLow + (yHigh - yLow) * i / 5)).ToArray();
            int valueWidth = valueLabels ? (int)valueTexts.Max(t => g.MeasureString(t, font).Width) + 4 : 4;
            int titleHeight = font.Height + 2;
            int left = area.Left + (horizontal ? 60 : valueWidth) + (string.IsNullOrEmpty(YAxis.Label.Text) ? 0 : titleHeight);
            int bottom = area.Bottom - font.Height - 6 - (string.IsNullOrEmpty(XAxis.Label.Text) ? 0 : titleHeight);
            var plot = Rectangle.FromLTRB(left, area.Top + font.Height / 2 + 2, area.Right - 8, bottom);
            if (plot.Width < 10 || plot.Height < 10)
            {
                return;
            }

            // The value axis is vertical, or horizontal for a Horizontal chart.
            Func<double, double, PointF> at = (x, y) => horizontal
                ? new PointF((float)(plot.Left + (y - yLow) / (yHigh - yLow) * plot.Width), (float)(plot.Top + (x - xLow) / (xHigh - xLow) * plot.Height))
                : new PointF((float)(plot.Left + (x - xLow) / (xHigh - xLow) * plot.Width), (float)(plot.Bottom - (y - yLow) / (yHigh - yLow) * plot.Height));

            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                for (int i = 0; i <= 5; i++)
                {
                    double y = yLow + (yHigh - yLow) * i / 5;
                    PointF from = at(xLow, y), to = at(xHigh, y);
                    if (YAxis.ShowGrid && i > 0)
                    {
                        g.DrawLine(Pens.Gainsboro, from, to);
                    }
                    if (valueLabels)
                    {
                        if (horizontal)
                            g.DrawString(valueTexts[i], font, Brushes.Black, from.X, plot.Bottom + 2, format);
                        else
                            g.DrawString(valueTexts[i], font, Brushes.Black, new RectangleF(area.Left, from.Y - font.Height / 2f, plot.Left - area.Left - 2, font.Height), new StringFormat { Alignment = StringAlignment.Far });
                    }
                }
                for (int i = 0; categoryLabels && i < (categories ? slots : 6); i++)
                {
                    double x = categories ? i : xLow + (xHigh - xLow) * i / 5;
                    string text = categories ? (i < names.Count ? names[i] : string.Empty) : Format(x);
                    PointF p = at(x, yLow);
                    if (XAxis.ShowGrid)
                    {
                        g.DrawLine(Pens.Gainsboro, p, at(x, yHigh));
                    }
                    if (horizontal)
                        g.DrawString(text, font, Brushes.Black, new RectangleF(area.Left, p.Y - font.Height / 2f, plot.Left - area.Left - 2, font.Height), new StringFormat { Alignment = StringAlignment.Far });
                    else
                        g.DrawString(text, font, Brushes.Black, new RectangleF(p.X - plot.Width / (float)Math.Max(slots, 1) / 2, plot.Bottom + 2, plot.Width / (float)Math.Max(slots, 1), font.Height * 2), format);
                }
                if (!string.IsNullOrEmpty(XAxis.Label.Text))
                {
                    g.DrawString(XAxis.Label.Text, font, Brushes.Black, new RectangleF(plot.Left, area.Bottom - titleHeight, plot.Width, titleHeight), format);
                }
                if (!string.IsNullOrEmpty(YAxis.Label.Text))
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(area.Left, plot.Bottom);
                    g.RotateTransform(-90);
                    g.DrawString(YAxis.Label.Text, font, Brushes.Black, new RectangleF(0, 0, plot.Height, titleHeight), format);
                    g.Restore(state);
                }
            }
            g.DrawLine(Pens.Black, at(xLow, yLow), at(xHigh, yLow));
            g.DrawLine(Pens.Black, at(xLow, yLow), at(xLow, yHigh));

            List<Series> columns = series.Where(s => IsColumn(s.Type)).ToList();
            int colour = 0;
            foreach (Series s in series)
            {
                // Each element sits at its category (its name, else its place) or its X value.
                Func<int, double> position = i => categories
                    ? (string.IsNullOrEmpty(s.Elements[i].Name) ? i : names.IndexOf(s.Elements[i].Name))
                    : s.Elements[i].X;
                if (IsColumn(s.Type))
                {
                    double slot = categories ? 0.8 : (xHigh - xLow) / Math.Max(1, slots) * 0.8;
                    double width = slot / columns.Count;
                    for (int i = 0; i < s.Elements.Count; i++)
                    {
                        Element e = s.Elements[i];
                        double x = position(i) - slot / 2 + width * columns.IndexOf(s);
                        PointF a = at(x, e.YValueStart), b = at(x + width, e.Y);
                        g.FillRectangle(ElementBrush(s, e, colour++), Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y));
                        if (e.ShowsValue(s.DefaultElement))
                        {
                            DrawValue(g, s, e, at(x + width / 2, e.Y), false);
                        }
                    }
                    continue;
                }

                PointF[] points = Enumerable.Range(0, s.Elements.Count).OrderBy(position).Select(i => at(position(i), s.Elements[i].Y)).ToArray();
                Brush brush = ElementBrush(s, s.Elements[0], colour++);
                Color colourOfLine = brush is SolidBrush ? ((SolidBrush)brush).Color : ((HatchBrush)brush).BackgroundColor;
                if ((s.Type == SeriesType.AreaLine || s.Type == SeriesType.AreaSpline) && points.Length > 1)
                {
                    var outline = new List<PointF> { at(position(0), 0) };
                    outline.AddRange(points);
                    outline.Add(new PointF(horizontal ? at(0, 0).X : points[points.Length - 1].X, horizontal ? points[points.Length - 1].Y : at(0, 0).Y));
                    g.FillPolygon(brush, outline.ToArray());
                }
                if (s.Type != SeriesType.Points && s.Type != SeriesType.Bubble && s.Type != SeriesType.BubbleShape && points.Length > 1)
                {
                    using (var pen = new Pen(colourOfLine, 2f))
                    {
                        if (s.Type == SeriesType.Spline || s.Type == SeriesType.AreaSpline)
                            g.DrawCurve(pen, points);
                        else
                            g.DrawLines(pen, points);
                    }
                }
                for (int i = 0; i < s.Elements.Count; i++)
                {
                    Element e = s.Elements[i];
                    ElementMarkerType marker = e.Marker.Type != ElementMarkerType.None ? e.Marker.Type : s.DefaultElement.Marker.Type;
                    if (marker == ElementMarkerType.None && (s.Type == SeriesType.Points || s.Type == SeriesType.Bubble || s.Type == SeriesType.BubbleShape))
                    {
                        marker = ElementMarkerType.Circle;
                    }
                    PointF p = at(position(i), e.Y);
                    // Bubbles are drawn here as markers of one fixed size, while the library sizes
                    // each bubble from its element's bubble size.
                    DrawMarker(g, marker, ElementBrush(s, e, colour - 1), p, font.Height * 0.4f);
                    if (e.ShowsValue(s.DefaultElement))
                    {
                        DrawValue(g, s, e, p, false);
                    }
                }
            }
        }

        private static void ApplyRange(Axis axis, ref double low, ref double high, bool numeric)
        {
            // Only a Range scale on a numeric axis changes the bounds, and every other scale is
            // drawn as a plain linear one, whereas the library draws, for instance, logarithmic
            // scales in their own way.
            if (axis.Scale != dotnetCHARTING.WinForms.Scale.Range || !numeric)
            {
                return;
            }
            if (axis.ScaleRange.ValueLow != null)
                low = ToNumber(axis.ScaleRange.ValueLow);
            if (axis.ScaleRange.ValueHigh != null)
                high = ToNumber(axis.ScaleRange.ValueHigh);
        }

        private static double ToNumber(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static bool IsColumn(SeriesType type)
        {
            // Cylinder, Cone and Pyramid series are drawn as plain rectangles here, while the
            // library draws them in those shapes.
            return type == SeriesType.Column || type == SeriesType.Bar || type == SeriesType.BarSegmented
                || type == SeriesType.Cylinder || type == SeriesType.Cone || type == SeriesType.Pyramid;
        }

        private static string Format(double value)
        {
            return value.ToString("#,0.##", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The element's colour (or its series', or the next of the palette), hatched if it has a hatch.
        /// </summary>
        private static Brush ElementBrush(Series series, Element e, int index)
        {
            Color colour = !e.Color.IsEmpty ? e.Color : !series.DefaultElement.Color.IsEmpty ? series.DefaultElement.Color : Palette[index % Palette.Length];
            colour = Color.FromArgb(Math.Min(colour.A, e.Alpha(series.DefaultElement)), colour);
            return Fill(colour, e.HatchStyle ?? series.DefaultElement.HatchStyle, e.HatchColor);
        }

        private static Brush Fill(Color colour, HatchStyle? hatch, Color hatchColour)
        {
            if (hatch == null)
            {
                return new SolidBrush(colour);
            }
            return new HatchBrush(hatch.Value, hatchColour.IsEmpty ? Color.White : hatchColour, colour);
        }

        private static void DrawValue(Graphics g, Series series, Element e, PointF at, bool centred)
        {
            ChartLabel label = e.SmartLabel;
            // A label's text is drawn exactly as given, with no tokens such as %YValue replaced,
            // while the library fills such tokens in from the element.
            string text = label.Text ?? Format(e.Y);
            Font font = label.Font ?? series.DefaultElement.SmartLabel.Font ?? PlainFont;
            Color colour = !label.Color.IsEmpty ? label.Color : !series.DefaultElement.SmartLabel.Color.IsEmpty ? series.DefaultElement.SmartLabel.Color : Color.Black;
            SizeF size = g.MeasureString(text, font);
            using (var brush = new SolidBrush(colour))
            {
                g.DrawString(text, font, brush, at.X - size.Width / 2, centred ? at.Y - size.Height / 2 : at.Y - size.Height - 2);
            }
        }

        private static void DrawMarker(Graphics g, ElementMarkerType type, Brush brush, PointF p, float r)
        {
            switch (type)
            {
                case ElementMarkerType.None:
                    return;
                case ElementMarkerType.Square:
                    g.FillRectangle(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                    return;
                case ElementMarkerType.Triangle:
                    g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r, p.Y + r), new PointF(p.X - r, p.Y + r) });
                    return;
                case ElementMarkerType.Diamond:
                    g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r, p.Y), new PointF(p.X, p.Y + r), new PointF(p.X - r, p.Y) });
                    return;
                case ElementMarkerType.Star4:
                case ElementMarkerType.Star5:
                case ElementMarkerType.Star6:
                case ElementMarkerType.Star7:
                    int points = 4 + (type - ElementMarkerType.Star4);
                    g.FillPolygon(brush, Enumerable.Range(0, 2 * points).Select(i =>
                    {
                        double a = Math.PI * i / points - Math.PI / 2;
                        float radius = i % 2 == 0 ? r : r / 2;
                        return new PointF(p.X + radius * (float)Math.Cos(a), p.Y + radius * (float)Math.Sin(a));
                    }).ToArray());
                    return;
                default:
                    g.FillEllipse(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                    return;
            }
        }
    }
}
