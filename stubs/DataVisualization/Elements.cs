// Stand-in for System.Windows.Forms.DataVisualization's chart, written for this project because
// Mono's own chart throws NotImplementedException as soon as a ChartArea is added. It holds only
// the members the project's files use. This file: the chart's elements (areas, axes, series,
// points, legends), their collections and the enums.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AntiAliasingStyles { None = 0, Text = 1, Graphics = 2, All = 3 }
    public enum AxisEnabled { Auto, True, False }
    public enum ChartColorPalette { None, Bright, Fire, Light }
    public enum ChartDashStyle { NotSet, Solid }
    public enum ChartElementType { Nothing, PlottingArea, DataPoint }
    public enum ChartImageFormat { Png }
    public enum ChartValueType { Auto, Double, Int32 }
    public enum DateTimeIntervalType { Auto, Number }
    public enum Docking { Top, Right, Bottom, Left }
    public enum GradientStyle { None, TopBottom }
    public enum LegendItemOrder { Auto, SameAsSeriesOrder }
    public enum MarkerStyle { None, Circle, Star6, Star10 }
    public enum SeriesChartType { Point, FastPoint, Line, FastLine, Column }
    public enum TextAntiAliasingQuality { Normal }
    public enum TextOrientation { Auto, Rotated270 }

    /// <summary>A named element kept in one of the chart's collections.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
        internal Chart Chart;

        internal void Changed()
        {
            Chart?.DataChanged();
        }
    }

    /// <summary>A collection whose elements can also be found by name.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement, new()
    {
        private readonly Chart chart;
        private readonly string prefix;

        internal ChartNamedElementCollection(Chart chart, string prefix)
        {
            this.chart = chart;
            this.prefix = prefix;
        }

        /// <summary>The element with this name; throws ArgumentException when there is none.</summary>
        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                    throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + GetType().Name + "'.");
                return item;
            }
        }

        public T FindByName(string name)
        {
            foreach (T item in this)
                if (item.Name == name)
                    return item;
            return null;
        }

        public T Add(string name)
        {
            T item = new T { Name = name };
            Add(item);
            return item;
        }

        /// <summary>Only data changes are held back while suspended; Invalidate and Refresh still paint.</summary>
        public void SuspendUpdates()
        {
            chart.suspendCount++;
        }

        public void ResumeUpdates()
        {
            if (chart.suspendCount > 0)
                chart.suspendCount--;
            chart.DataChanged();
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
                item.Name = prefix + (Count + 1);
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.DataChanged();
        }

        protected override void SetItem(int index, T item)
        {
            item.Chart = chart;
            base.SetItem(index, item);
            chart.DataChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            chart.DataChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.DataChanged();
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, "Series") { }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart, "ChartArea") { }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart, "Legend") { }
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public bool Enabled { get; set; } = true;
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public bool Enabled { get; set; } = true;
    }

    /// <summary>Kept for the designer; scale breaks are not drawn.</summary>
    public class AxisScaleBreakStyle
    {
        public Color LineColor { get; set; } = Color.Black;
    }

    /// <summary>Kept for the designer; the cursor is not drawn.</summary>
    public class Cursor
    {
        public int LineWidth { get; set; } = 1;
    }

    public class Axis
    {
        internal ChartArea Area;
        internal readonly bool Vertical;
        // The range and step used by the last layout (Minimum/Maximum/Interval, or automatic).
        internal double ViewMin, ViewMax, ViewInterval;
        // The pixel span of the plot along this axis in the last layout.
        internal float PixelStart, PixelEnd;

        internal Axis(ChartArea area, bool vertical)
        {
            Area = area;
            Vertical = vertical;
        }

        /// <summary>NaN means automatic, from the data.</summary>
        public double Minimum { get; set; } = double.NaN;
        /// <summary>NaN means automatic, from the data.</summary>
        public double Maximum { get; set; } = double.NaN;
        /// <summary>0 means automatic.</summary>
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public AxisEnabled Enabled { get; set; }
        public string Title { get; set; } = "";
        public Color TitleForeColor { get; set; } = Color.Black;
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public LabelStyle LabelStyle { get; set; } = new LabelStyle();
        public Grid MajorGrid { get; set; } = new Grid();
        public AxisScaleBreakStyle ScaleBreakStyle { get; set; } = new AxisScaleBreakStyle();
        public float MaximumAutoSize { get; set; } = 75F;
        public TextOrientation TextOrientation { get; set; }
        public double LogarithmBase { get; set; } = 10D;

        /// <summary>The axis value at a pixel position of the chart control, as last laid out.</summary>
        public double PixelPositionToValue(double position)
        {
            Area.Chart?.LayoutNow();
            if (PixelEnd == PixelStart)
                return ViewMin;
            return ViewMin + (position - PixelStart) * (ViewMax - ViewMin) / (PixelEnd - PixelStart);
        }

        /// <summary>The pixel position of an axis value in the chart control, as last laid out.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            Area.Chart?.LayoutNow();
            return ToPixel(axisValue);
        }

        internal float ToPixel(double value)
        {
            if (ViewMax == ViewMin)
                return PixelStart;
            return (float)(PixelStart + (value - ViewMin) * (PixelEnd - PixelStart) / (ViewMax - ViewMin));
        }
    }

    public class ChartArea : ChartNamedElement
    {
        // The plot rectangle of the last layout, inside the axis labels.
        internal RectangleF PlotRect;

        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
            AxisX2 = new Axis(this, false);
            AxisY2 = new Axis(this, true);
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        /// <summary>Kept for the designer; secondary axes are not drawn.</summary>
        public Axis AxisX2 { get; }
        /// <summary>Kept for the designer; secondary axes are not drawn.</summary>
        public Axis AxisY2 { get; }
        public Color BackColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Cursor CursorX { get; } = new Cursor();
    }

    public class DataPoint
    {
        internal Series Series;
        private MarkerStyle? markerStyle;
        private int? markerSize;

        public DataPoint()
        {
            YValues = new double[] { 0 };
        }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        /// <summary>Text drawn beside the point when not empty.</summary>
        public string Label { get; set; } = "";
        /// <summary>Empty means the series' colour.</summary>
        public Color Color { get; set; } = Color.Empty;
        public bool IsValueShownAsLabel { get; set; }

        /// <summary>The series' marker unless set on the point.</summary>
        public MarkerStyle MarkerStyle
        {
            get { return markerStyle ?? (Series != null ? Series.MarkerStyle : MarkerStyle.None); }
            set { markerStyle = value; }
        }

        public int MarkerSize
        {
            get { return markerSize ?? (Series != null ? Series.MarkerSize : 5); }
            set { markerSize = value; }
        }

        internal bool HasOwnMarkerStyle => markerStyle.HasValue;
        internal bool HasOwnMarkerSize => markerSize.HasValue;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        /// <summary>Adds a point at (x, y) and returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Series = series;
            base.InsertItem(index, item);
            series.Changed();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            item.Series = series;
            base.SetItem(index, item);
            series.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Changed();
        }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; }
        /// <summary>The name of the chart area to draw in; the first area when it names none.</summary>
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        /// <summary>Empty means a colour picked by the series' place in the chart.</summary>
        public Color Color { get; set; } = Color.Empty;
        /// <summary>The line width of line series.</summary>
        public int BorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; } = Color.Empty;
        public bool Enabled { get; set; } = true;
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsValueShownAsLabel { get; set; }
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Black;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; } = Color.Empty;
        public Color MarkerBorderColor { get; set; } = Color.Empty;
        public int MarkerBorderWidth { get; set; } = 1;
        // Kept for the designer, not drawn.
        public Color ShadowColor { get; set; }
        public string ToolTip { get; set; } = "";
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public ChartColorPalette Palette { get; set; }
        public string CustomProperties { get; set; } = "";
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
        /// <summary>When it names an area, the legend is drawn inside that area's plot.</summary>
        public string DockedToChartArea { get; set; } = "NotSet";
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Empty;
        // Kept for the designer, not drawn.
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public int AutoFitMinFontSize { get; set; } = 7;
        public bool IsTextAutoFit { get; set; } = true;
        public LegendItemOrder LegendItemOrder { get; set; }
        public float MaximumAutoSize { get; set; } = 50F;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        /// <summary>The DataPoint hit, else null.</summary>
        public object Object { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
    }
}
