// Stand-in for System.Windows.Forms.DataVisualization's chart, written for this project because
// Mono's own chart throws NotImplementedException as soon as a ChartArea is added. It holds only
// the members the project's files use. This file: the Chart control, a plain GDI+ renderer
// (axes with their Minimum, Maximum and Interval, grid, labels, series as lines, columns or
// markers, point labels, legends, axis titles), hit testing and saving the drawn chart as PNG.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] DefaultColors =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75)
        };

        // While above zero, changes to series and points do not repaint by themselves.
        internal int suspendCount;
        // Where the last layout put each legend.
        private readonly List<KeyValuePair<Legend, RectangleF>> legendRects = new List<KeyValuePair<Legend, RectangleF>>();

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Legends = new LegendCollection(this);
            Serializer = new ChartSerializer(this);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }
        public LegendCollection Legends { get; }
        public ChartSerializer Serializer { get; }
        public AntiAliasingStyles AntiAliasing { get; set; } = AntiAliasingStyles.All;
        /// <summary>When true, errors while painting are swallowed.</summary>
        public bool SuppressExceptions { get; set; }
        // Kept for the designer, not drawn.
        public bool IsSoftShadows { get; set; } = true;
        public ChartColorPalette Palette { get; set; }
        public Color[] PaletteCustomColors { get; set; } = new Color[0];
        /// <summary>
        /// Stored but never read, so text smoothing follows AntiAliasing alone, whereas the real
        /// chart also applies this quality setting.
        /// </summary>
        public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; }

        public void BeginInit()
        {
            suspendCount++;
        }

        public void EndInit()
        {
            if (suspendCount > 0)
                suspendCount--;
            DataChanged();
        }

        /// <summary>Repaints after a change of series or points, unless updates are suspended.</summary>
        internal void DataChanged()
        {
            if (suspendCount > 0 || !IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Render(e.Graphics, ClientRectangle);
            }
            catch (Exception) when (SuppressExceptions)
            {
            }
            base.OnPaint(e);
        }

        /// <summary>Writes the chart, drawn at the control's size, to a file.</summary>
        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Render(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                // Always PNG, whatever format is passed, while the real SaveImage encodes in the
                // requested ChartImageFormat such as Jpeg or Bmp.
                using (var file = System.IO.File.Create(imageFileName)) bitmap.Save(file, ImageFormat.Png);
            }
        }

        /// <summary>The data point within a few pixels of (x, y), else the plot area or nothing.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            LayoutNow();
            // Only data points and plotting areas are ever reported here, while the real HitTest
            // also names axes, gridlines, legend items and titles.
            HitTestResult result = new HitTestResult { ChartElementType = ChartElementType.Nothing };
            foreach (ChartArea area in ChartAreas)
            {
                if (area.PlotRect.Contains(x, y))
                {
                    result.ChartElementType = ChartElementType.PlottingArea;
                    result.ChartArea = area;
                    break;
                }
            }

            double best = double.MaxValue;
            for (int s = Series.Count - 1; s >= 0; s--)
            {
                Series series = Series[s];
                ChartArea area = AreaOf(series);
                if (!series.Enabled || area == null)
                    continue;
                RectangleF plot = area.PlotRect;
                plot.Inflate(1, 1);
                DataPoint[] points = Snapshot(series);
                for (int i = 0; i < points.Length; i++)
                {
                    PointF p = ToPixel(area, points[i]);
                    if (!plot.Contains(p))
                        continue;
                    double tolerance = Math.Max(points[i].MarkerSize / 2.0, 3) + 3;
                    double distance = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
                    if (distance <= tolerance && distance < best)
                    {
                        best = distance;
                        result.ChartElementType = ChartElementType.DataPoint;
                        result.Series = series;
                        result.Object = points[i];
                        result.ChartArea = area;
                    }
                }
            }
            return result;
        }

        /// <summary>Lays the chart out at the control's size, as the next paint will.</summary>
        internal void LayoutNow()
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
                PlaceElements(g, ClientRectangle);
        }

        private ChartArea AreaOf(Series series)
        {
            ChartArea area = ChartAreas.FindByName(series.ChartArea);
            return area ?? (ChartAreas.Count > 0 ? ChartAreas[0] : null);
        }

        private Color ColorOf(Series series)
        {
            if (!series.Color.IsEmpty)
                return series.Color;
            // Every palette other than None gives this same fixed colour list, while the real
            // chart gives each named palette its own colours.
            Color[] colors = Palette == ChartColorPalette.None && PaletteCustomColors.Length > 0
                ? PaletteCustomColors : DefaultColors;
            return colors[Math.Max(0, Series.IndexOf(series)) % colors.Length];
        }

        private static DataPoint[] Snapshot(Series series)
        {
            // Points may be added from another thread while the chart paints.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return series.Points.ToArray();
                }
                catch (ArgumentException) when (attempt < 3)
                {
                }
            }
        }

        private static double Y(DataPoint point)
        {
            return point.YValues != null && point.YValues.Length > 0 ? point.YValues[0] : 0;
        }

        private static PointF ToPixel(ChartArea area, DataPoint point)
        {
            return new PointF(Clamp(area.AxisX.ToPixel(point.XValue)), Clamp(area.AxisY.ToPixel(Y(point))));
        }

        private static float Clamp(float pixel)
        {
            return float.IsNaN(pixel) ? -100000f : Math.Max(-100000f, Math.Min(100000f, pixel));
        }

        private IEnumerable<Series> LegendItems(Legend legend)
        {
            foreach (Series series in Series)
            {
                if (!series.Enabled || !series.IsVisibleInLegend)
                    continue;
                if (series.Legend == legend.Name || (Legends.FindByName(series.Legend) == null && legend == Legends[0]))
                    yield return series;
            }
        }

        private static string LabelText(Axis axis, double value)
        {
            // The axis argument is not used, so labels never follow LabelStyle.Format as they do
            // in the real chart.
            return value.ToString(CultureInfo.CurrentCulture);
        }

        private static IEnumerable<double> Ticks(Axis axis)
        {
            for (int i = 0; i <= 1000; i++)
            {
                double value = axis.ViewMin + i * axis.ViewInterval;
                if (value > axis.ViewMax + axis.ViewInterval * 1e-9)
                    yield break;
                yield return Math.Round(value, 10);
            }
        }

        private static double NiceStep(double raw)
        {
            if (raw <= 0 || double.IsNaN(raw) || double.IsInfinity(raw))
                return 1;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double factor in new[] { 1, 2, 5, 10 })
                if (factor * magnitude >= raw)
                    return factor * magnitude;
            return 10 * magnitude;
        }

        /// <summary>Sets the axis range and step from Minimum, Maximum and Interval, or from the data where NaN.</summary>
        private void SetRange(ChartArea area, Axis axis)
        {
            double min = axis.Minimum, max = axis.Maximum;
            bool autoMin = double.IsNaN(min), autoMax = double.IsNaN(max);
            if (autoMin || autoMax)
            {
                double dataMin = double.MaxValue, dataMax = double.MinValue;
                foreach (Series series in Series)
                {
                    if (!series.Enabled || AreaOf(series) != area)
                        continue;
                    foreach (DataPoint point in Snapshot(series))
                    {
                        double value = axis.Vertical ? Y(point) : point.XValue;
                        dataMin = Math.Min(dataMin, value);
                        dataMax = Math.Max(dataMax, value);
                    }
                }
                if (dataMin > dataMax)
                {
                    dataMin = 0;
                    dataMax = 100;
                }
                if (axis.Vertical)
                {
                    dataMin = Math.Min(0, dataMin);
                    dataMax = Math.Max(0, dataMax);
                }
                if (autoMin)
                    min = autoMax ? dataMin : Math.Min(dataMin, max - 1);
                if (autoMax)
                    max = Math.Max(dataMax, min + (dataMax == dataMin ? 1 : 0));
            }
            if (max <= min)
                max = min + 1;
            double interval = axis.Interval > 0 ? axis.Interval : NiceStep((max - min) / 5);
            if (autoMin)
                min = Math.Floor(min / interval) * interval;
            if (autoMax)
                max = Math.Ceiling(max / interval) * interval;
            axis.ViewMin = min;
            axis.ViewMax = max;
            axis.ViewInterval = interval;
        }

        private static bool Shown(Axis axis)
        {
            return axis.Enabled != AxisEnabled.False;
        }

        private SizeF LegendSize(Graphics g, Legend legend)
        {
            List<Series> items = LegendItems(legend).ToList();
            if (!legend.Enabled || items.Count == 0)
                return SizeF.Empty;
            float width = items.Max(s => g.MeasureString(LegendName(s), legend.Font).Width);
            return new SizeF(width + 34, items.Count * (legend.Font.GetHeight(g) + 2) + 6);
        }

        private static string LegendName(Series series)
        {
            return string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
        }

        private static RectangleF DockBox(ref RectangleF space, SizeF size, Docking docking, bool cut)
        {
            RectangleF box;
            switch (docking)
            {
                case Docking.Top:
                    box = new RectangleF(space.X + (space.Width - size.Width) / 2, space.Y, size.Width, size.Height);
                    if (cut) { space.Y += size.Height; space.Height -= size.Height; }
                    break;
                case Docking.Bottom:
                    box = new RectangleF(space.X + (space.Width - size.Width) / 2, space.Bottom - size.Height, size.Width, size.Height);
                    if (cut) space.Height -= size.Height;
                    break;
                case Docking.Left:
                    box = new RectangleF(space.X, space.Y + (space.Height - size.Height) / 2, size.Width, size.Height);
                    if (cut) { space.X += size.Width; space.Width -= size.Width; }
                    break;
                default:
                    box = new RectangleF(space.Right - size.Width, space.Y + (space.Height - size.Height) / 2, size.Width, size.Height);
                    if (cut) space.Width -= size.Width;
                    break;
            }
            return box;
        }

        /// <summary>Places legends and each area's plot, and sets every axis' range and pixels.</summary>
        private void PlaceElements(Graphics g, Rectangle bounds)
        {
            RectangleF space = new RectangleF(bounds.X + 4, bounds.Y + 4, Math.Max(0, bounds.Width - 8), Math.Max(0, bounds.Height - 8));
            legendRects.Clear();
            foreach (Legend legend in Legends)
            {
                SizeF size = LegendSize(g, legend);
                if (size.IsEmpty || ChartAreas.FindByName(legend.DockedToChartArea) != null)
                    continue;
                legendRects.Add(new KeyValuePair<Legend, RectangleF>(legend, DockBox(ref space, size, legend.Docking, true)));
            }

            for (int a = 0; a < ChartAreas.Count; a++)
            {
                ChartArea area = ChartAreas[a];
                float sliceHeight = space.Height / ChartAreas.Count;
                RectangleF slice = new RectangleF(space.X, space.Y + a * sliceHeight, space.Width, sliceHeight);
                SetRange(area, area.AxisX);
                SetRange(area, area.AxisY);

                float left = 6, bottom = 6, top = 6, right = 10;
                if (Shown(area.AxisY))
                {
                    Font font = area.AxisY.LabelStyle.Font;
                    if (area.AxisY.LabelStyle.Enabled)
                    {
                        left += Ticks(area.AxisY).Select(v => g.MeasureString(LabelText(area.AxisY, v), font).Width).DefaultIfEmpty(0).Max();
                        top = Math.Max(top, font.GetHeight(g) / 2 + 2);
                    }
                    if (!string.IsNullOrEmpty(area.AxisY.Title))
                        left += area.AxisY.TitleFont.GetHeight(g) + 4;
                }
                if (Shown(area.AxisX))
                {
                    Font font = area.AxisX.LabelStyle.Font;
                    if (area.AxisX.LabelStyle.Enabled)
                    {
                        bottom += font.GetHeight(g) + 2;
                        right = Math.Max(right, g.MeasureString(LabelText(area.AxisX, area.AxisX.ViewMax), font).Width / 2 + 2);
                    }
                    if (!string.IsNullOrEmpty(area.AxisX.Title))
                        bottom += area.AxisX.TitleFont.GetHeight(g) + 4;
                }
                area.PlotRect = new RectangleF(slice.X + left, slice.Y + top,
                    Math.Max(1, slice.Width - left - right), Math.Max(1, slice.Height - top - bottom));
                area.AxisX.PixelStart = area.PlotRect.Left;
                area.AxisX.PixelEnd = area.PlotRect.Right;
                area.AxisY.PixelStart = area.PlotRect.Bottom;
                area.AxisY.PixelEnd = area.PlotRect.Top;
            }

            foreach (Legend legend in Legends)
            {
                ChartArea area = ChartAreas.FindByName(legend.DockedToChartArea);
                SizeF size = LegendSize(g, legend);
                if (area == null || size.IsEmpty)
                    continue;
                RectangleF inside = RectangleF.Inflate(area.PlotRect, -4, -4);
                legendRects.Add(new KeyValuePair<Legend, RectangleF>(legend, DockBox(ref inside, size, legend.Docking, false)));
            }
        }

        private void Render(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            g.SmoothingMode = (AntiAliasing & AntiAliasingStyles.Graphics) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
            g.TextRenderingHint = (AntiAliasing & AntiAliasingStyles.Text) != 0 ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
            PlaceElements(g, bounds);

            foreach (ChartArea area in ChartAreas)
                DrawArea(g, area);
            foreach (KeyValuePair<Legend, RectangleF> legend in legendRects)
                DrawLegend(g, legend.Key, legend.Value);
        }

        private void DrawArea(Graphics g, ChartArea area)
        {
            RectangleF plot = area.PlotRect;
            if (!area.BackColor.IsEmpty)
            {
                // Only GradientStyle.TopBottom is drawn as a gradient here, and other styles such
                // as LeftRight or Center fill solid, unlike the real chart.
                using (Brush brush = area.BackGradientStyle == GradientStyle.TopBottom && !area.BackSecondaryColor.IsEmpty
                           ? new LinearGradientBrush(RectangleF.Inflate(plot, 0, 1), area.BackColor, area.BackSecondaryColor, LinearGradientMode.Vertical)
                           : (Brush)new SolidBrush(area.BackColor))
                    g.FillRectangle(brush, plot);
            }

            DrawAxis(g, area, area.AxisX);
            DrawAxis(g, area, area.AxisY);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            foreach (Series series in Series)
                if (series.Enabled && AreaOf(series) == area)
                    DrawSeries(g, area, series);
            g.Restore(state);

            if (area.BorderDashStyle != ChartDashStyle.NotSet && area.BorderWidth > 0)
            {
                // Drawn as a solid line whatever BorderDashStyle asks for, while the real chart
                // draws dashed or dotted borders in that style.
                using (Pen pen = new Pen(area.BorderColor, area.BorderWidth))
                    g.DrawRectangle(pen, plot.X, plot.Y, plot.Width, plot.Height);
            }
        }

        private void DrawAxis(Graphics g, ChartArea area, Axis axis)
        {
            if (!Shown(axis))
                return;
            RectangleF plot = area.PlotRect;
            Font font = axis.LabelStyle.Font;
            using (Pen grid = new Pen(axis.MajorGrid.LineColor, axis.MajorGrid.LineWidth))
            using (Brush labelBrush = new SolidBrush(axis.LabelStyle.ForeColor))
            {
                foreach (double value in Ticks(axis))
                {
                    float pixel = axis.ToPixel(value);
                    if (axis.MajorGrid.Enabled)
                    {
                        if (axis.Vertical)
                            g.DrawLine(grid, plot.Left, pixel, plot.Right, pixel);
                        else
                            g.DrawLine(grid, pixel, plot.Top, pixel, plot.Bottom);
                    }
                    if (!axis.LabelStyle.Enabled)
                        continue;
                    string text = LabelText(axis, value);
                    SizeF size = g.MeasureString(text, font);
                    if (axis.Vertical)
                        g.DrawString(text, font, labelBrush, plot.Left - size.Width - 3, pixel - size.Height / 2);
                    else
                        g.DrawString(text, font, labelBrush, pixel - size.Width / 2, plot.Bottom + 3);
                }
            }

            using (Pen line = new Pen(axis.LineColor, axis.LineWidth))
            {
                if (axis.Vertical)
                    g.DrawLine(line, plot.Left, plot.Top, plot.Left, plot.Bottom);
                else
                    g.DrawLine(line, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }

            if (string.IsNullOrEmpty(axis.Title))
                return;
            using (Brush brush = new SolidBrush(axis.TitleForeColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                float titleHeight = axis.TitleFont.GetHeight(g);
                if (axis.Vertical)
                {
                    float labelsWidth = axis.LabelStyle.Enabled
                        ? Ticks(axis).Select(v => g.MeasureString(LabelText(axis, v), font).Width).DefaultIfEmpty(0).Max() : 0;
                    GraphicsState state = g.Save();
                    g.TranslateTransform(plot.Left - labelsWidth - 6 - titleHeight, plot.Top + plot.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(axis.Title, axis.TitleFont, brush, 0, 0, center);
                    g.Restore(state);
                }
                else
                {
                    float labelsHeight = axis.LabelStyle.Enabled ? font.GetHeight(g) + 2 : 0;
                    g.DrawString(axis.Title, axis.TitleFont, brush, plot.Left + plot.Width / 2, plot.Bottom + 4 + labelsHeight, center);
                }
            }
        }

        private static bool IsPointType(SeriesChartType type)
        {
            return type == SeriesChartType.Point || type == SeriesChartType.FastPoint;
        }

        private void DrawSeries(Graphics g, ChartArea area, Series series)
        {
            DataPoint[] points = Snapshot(series);
            if (points.Length == 0)
                return;
            Color color = ColorOf(series);
            PointF[] pixels = points.Select(p => ToPixel(area, p)).ToArray();

            // Only Line, FastLine and Column are drawn as shapes. Any other type, such as Spline,
            // Area, Bar or Pie, shows at most its markers and labels here, unlike the real chart.
            switch (series.ChartType)
            {
                case SeriesChartType.Line:
                case SeriesChartType.FastLine:
                    if (pixels.Length > 1)
                    {
                        using (Pen pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                            g.DrawLines(pen, pixels);
                    }
                    break;
                case SeriesChartType.Column:
                    float width = Math.Max(2, area.PlotRect.Width / pixels.Length * 0.6f);
                    float zero = Math.Max(area.PlotRect.Top, Math.Min(area.PlotRect.Bottom, area.AxisY.ToPixel(0)));
                    for (int i = 0; i < pixels.Length; i++)
                    {
                        using (Brush brush = new SolidBrush(points[i].Color.IsEmpty ? color : points[i].Color))
                            g.FillRectangle(brush, pixels[i].X - width / 2, Math.Min(zero, pixels[i].Y), width, Math.Abs(zero - pixels[i].Y));
                    }
                    break;
            }

            using (Pen border = series.MarkerBorderColor.IsEmpty ? null : new Pen(series.MarkerBorderColor, Math.Max(1, series.MarkerBorderWidth)))
            using (Brush labelBrush = new SolidBrush(series.LabelForeColor))
            {
                for (int i = 0; i < points.Length; i++)
                {
                    DataPoint point = points[i];
                    MarkerStyle style = point.MarkerStyle;
                    if (style == MarkerStyle.None && IsPointType(series.ChartType))
                        style = MarkerStyle.Circle;
                    if (style != MarkerStyle.None)
                    {
                        Color fill = !point.Color.IsEmpty ? point.Color : !series.MarkerColor.IsEmpty ? series.MarkerColor : color;
                        using (Brush brush = new SolidBrush(fill))
                            DrawMarker(g, style, pixels[i], point.MarkerSize, brush, border);
                    }
                    if (point.IsValueShownAsLabel || series.IsValueShownAsLabel || !string.IsNullOrEmpty(point.Label))
                    {
                        string text = string.IsNullOrEmpty(point.Label) ? Y(point).ToString("0.##", CultureInfo.CurrentCulture) : point.Label;
                        // Point labels use the control's Font, not the series or point Font that
                        // the real chart uses.
                        SizeF size = g.MeasureString(text, Font);
                        g.DrawString(text, Font, labelBrush, pixels[i].X - size.Width / 2, pixels[i].Y - point.MarkerSize / 2f - size.Height - 2);
                    }
                }
            }
        }

        private static void DrawMarker(Graphics g, MarkerStyle style, PointF center, int size, Brush fill, Pen border)
        {
            float radius = Math.Max(1, size) / 2f;
            if (style == MarkerStyle.Circle)
            {
                g.FillEllipse(fill, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                if (border != null)
                    g.DrawEllipse(border, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                return;
            }
            // Every marker style other than Circle and Star6 becomes a ten-tip star, so Square,
            // Diamond, Triangle or Cross look unlike the real chart's shapes.
            int tips = style == MarkerStyle.Star6 ? 6 : 10;
            float inner = radius * (tips == 6 ? 0.5f : 0.6f);
            PointF[] star = new PointF[2 * tips];
            for (int i = 0; i < star.Length; i++)
            {
                double angle = Math.PI * i / tips - Math.PI / 2;
                float r = i % 2 == 0 ? radius : inner;
                star[i] = new PointF(center.X + (float)(r * Math.Cos(angle)), center.Y + (float)(r * Math.Sin(angle)));
            }
            g.FillPolygon(fill, star);
            if (border != null)
                g.DrawPolygon(border, star);
        }

        private void DrawLegend(Graphics g, Legend legend, RectangleF box)
        {
            if (!legend.BackColor.IsEmpty && legend.BackColor.A > 0)
            {
                using (Brush back = new SolidBrush(legend.BackColor))
                    g.FillRectangle(back, box);
            }
            float rowHeight = legend.Font.GetHeight(g) + 2;
            float y = box.Y + 3;
            using (Brush textBrush = new SolidBrush(legend.ForeColor))
            {
                foreach (Series series in LegendItems(legend))
                {
                    Color color = ColorOf(series);
                    PointF middle = new PointF(box.X + 14, y + rowHeight / 2);
                    if (IsPointType(series.ChartType) || series.MarkerStyle != MarkerStyle.None)
                    {
                        MarkerStyle style = series.MarkerStyle == MarkerStyle.None ? MarkerStyle.Circle : series.MarkerStyle;
                        using (Brush brush = new SolidBrush(series.MarkerColor.IsEmpty ? color : series.MarkerColor))
                            DrawMarker(g, style, middle, (int)Math.Min(rowHeight - 2, Math.Max(6, series.MarkerSize)), brush, null);
                    }
                    else
                    {
                        using (Pen pen = new Pen(color, 2))
                            g.DrawLine(pen, middle.X - 10, middle.Y, middle.X + 10, middle.Y);
                    }
                    g.DrawString(LegendName(series), legend.Font, textBrush, box.X + 28, y + 1);
                    y += rowHeight;
                }
            }
        }
    }
}
