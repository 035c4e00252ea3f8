// Stand-in for System.Windows.Forms.DataVisualization's chart, written for this project because
// Mono's own chart throws NotImplementedException as soon as a ChartArea is added. It holds only
// the members the project's files use. This file: the chart's Serializer. Save writes plain XML:
//   <Chart>
//     <ChartArea Name="..."> <AxisX Minimum=".." Maximum=".." Interval=".." Title=".."/> <AxisY .../> </ChartArea>
//     <Series Name="..." ChartType="..." Color="AARRGGBB" ...> <Point X="..." Y="y1;y2" .../> </Series>
//     <Legend Name="..." Enabled="..."/>
//   </Chart>
// Load puts back what Save wrote: the axes of the areas it names, the legends' Enabled, and the
// series with their points and settings in place of all series the chart held.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartSerializer
    {
        private readonly Chart chart;

        internal ChartSerializer(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// Writes only the subset shown in the format above, while the real ChartSerializer also
        /// stores appearance settings such as titles, fonts and back colours, in its own XML
        /// layout.
        /// </summary>
        public void Save(Stream stream)
        {
            XElement root = new XElement("Chart");
            foreach (ChartArea area in chart.ChartAreas)
                root.Add(new XElement("ChartArea", new XAttribute("Name", area.Name),
                    SaveAxis("AxisX", area.AxisX), SaveAxis("AxisY", area.AxisY)));
            foreach (Series series in chart.Series)
            {
                XElement element = new XElement("Series",
                    new XAttribute("Name", series.Name),
                    new XAttribute("ChartArea", series.ChartArea),
                    new XAttribute("ChartType", series.ChartType),
                    new XAttribute("Color", ToText(series.Color)),
                    new XAttribute("BorderWidth", series.BorderWidth),
                    new XAttribute("Enabled", series.Enabled),
                    new XAttribute("IsVisibleInLegend", series.IsVisibleInLegend),
                    new XAttribute("IsValueShownAsLabel", series.IsValueShownAsLabel),
                    new XAttribute("Legend", series.Legend),
                    new XAttribute("LegendText", series.LegendText),
                    new XAttribute("LabelForeColor", ToText(series.LabelForeColor)),
                    new XAttribute("MarkerStyle", series.MarkerStyle),
                    new XAttribute("MarkerSize", series.MarkerSize),
                    new XAttribute("MarkerColor", ToText(series.MarkerColor)),
                    new XAttribute("MarkerBorderColor", ToText(series.MarkerBorderColor)),
                    new XAttribute("MarkerBorderWidth", series.MarkerBorderWidth),
                    new XAttribute("ToolTip", series.ToolTip));
                foreach (DataPoint point in series.Points)
                {
                    XElement p = new XElement("Point",
                        new XAttribute("X", ToText(point.XValue)),
                        new XAttribute("Y", string.Join(";", (point.YValues ?? new double[0]).Select(ToText))));
                    if (!string.IsNullOrEmpty(point.Label))
                        p.Add(new XAttribute("Label", point.Label));
                    if (!point.Color.IsEmpty)
                        p.Add(new XAttribute("Color", ToText(point.Color)));
                    if (point.IsValueShownAsLabel)
                        p.Add(new XAttribute("IsValueShownAsLabel", true));
                    if (point.HasOwnMarkerStyle)
                        p.Add(new XAttribute("MarkerStyle", point.MarkerStyle));
                    if (point.HasOwnMarkerSize)
                        p.Add(new XAttribute("MarkerSize", point.MarkerSize));
                    element.Add(p);
                }
                root.Add(element);
            }
            foreach (Legend legend in chart.Legends)
                root.Add(new XElement("Legend", new XAttribute("Name", legend.Name), new XAttribute("Enabled", legend.Enabled)));
            root.Save(stream);
        }

        public void Load(Stream stream)
        {
            XElement root = XElement.Load(stream);
            foreach (XElement element in root.Elements("ChartArea"))
            {
                string name = (string)element.Attribute("Name");
                ChartArea area = chart.ChartAreas.FindByName(name) ?? chart.ChartAreas.Add(name);
                LoadAxis(element.Element("AxisX"), area.AxisX);
                LoadAxis(element.Element("AxisY"), area.AxisY);
            }

            chart.Series.SuspendUpdates();
            chart.Series.Clear();
            foreach (XElement element in root.Elements("Series"))
            {
                Series series = new Series((string)element.Attribute("Name"))
                {
                    ChartArea = (string)element.Attribute("ChartArea"),
                    ChartType = ToEnum<SeriesChartType>(element, "ChartType"),
                    Color = ToColor((string)element.Attribute("Color")),
                    BorderWidth = (int)element.Attribute("BorderWidth"),
                    Enabled = (bool)element.Attribute("Enabled"),
                    IsVisibleInLegend = (bool)element.Attribute("IsVisibleInLegend"),
                    IsValueShownAsLabel = (bool)element.Attribute("IsValueShownAsLabel"),
                    Legend = (string)element.Attribute("Legend"),
                    LegendText = (string)element.Attribute("LegendText"),
                    LabelForeColor = ToColor((string)element.Attribute("LabelForeColor")),
                    MarkerStyle = ToEnum<MarkerStyle>(element, "MarkerStyle"),
                    MarkerSize = (int)element.Attribute("MarkerSize"),
                    MarkerColor = ToColor((string)element.Attribute("MarkerColor")),
                    MarkerBorderColor = ToColor((string)element.Attribute("MarkerBorderColor")),
                    MarkerBorderWidth = (int)element.Attribute("MarkerBorderWidth"),
                    ToolTip = (string)element.Attribute("ToolTip")
                };
                foreach (XElement p in element.Elements("Point"))
                {
                    string y = (string)p.Attribute("Y");
                    DataPoint point = new DataPoint(ToDouble((string)p.Attribute("X")),
                        y.Length == 0 ? new double[0] : y.Split(';').Select(ToDouble).ToArray());
                    point.Label = (string)p.Attribute("Label") ?? "";
                    point.Color = ToColor((string)p.Attribute("Color"));
                    point.IsValueShownAsLabel = (bool?)p.Attribute("IsValueShownAsLabel") ?? false;
                    if (p.Attribute("MarkerStyle") != null)
                        point.MarkerStyle = ToEnum<MarkerStyle>(p, "MarkerStyle");
                    if (p.Attribute("MarkerSize") != null)
                        point.MarkerSize = (int)p.Attribute("MarkerSize");
                    series.Points.Add(point);
                }
                chart.Series.Add(series);
            }
            foreach (XElement element in root.Elements("Legend"))
            {
                Legend legend = chart.Legends.FindByName((string)element.Attribute("Name"));
                if (legend != null)
                    legend.Enabled = (bool)element.Attribute("Enabled");
            }
            chart.Series.ResumeUpdates();
        }

        private static XElement SaveAxis(string name, Axis axis)
        {
            return new XElement(name,
                new XAttribute("Minimum", ToText(axis.Minimum)),
                new XAttribute("Maximum", ToText(axis.Maximum)),
                new XAttribute("Interval", ToText(axis.Interval)),
                new XAttribute("Title", axis.Title));
        }

        private static void LoadAxis(XElement element, Axis axis)
        {
            if (element == null)
                return;
            axis.Minimum = ToDouble((string)element.Attribute("Minimum"));
            axis.Maximum = ToDouble((string)element.Attribute("Maximum"));
            axis.Interval = ToDouble((string)element.Attribute("Interval"));
            axis.Title = (string)element.Attribute("Title");
        }

        private static T ToEnum<T>(XElement element, string attribute) where T : struct
        {
            return (T)Enum.Parse(typeof(T), (string)element.Attribute(attribute));
        }

        private static string ToText(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static double ToDouble(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string ToText(Color color)
        {
            return color.IsEmpty ? "" : color.ToArgb().ToString("X8");
        }

        private static Color ToColor(string text)
        {
            return string.IsNullOrEmpty(text) ? Color.Empty : Color.FromArgb(int.Parse(text, NumberStyles.HexNumber));
        }
    }
}
