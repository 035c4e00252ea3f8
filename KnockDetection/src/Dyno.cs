using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Knock_Detection
{
    /// <summary>
    /// Virtual dyno: draws a relative power curve over RPM from a recording's CSV (the time in ms
    /// and the RPM of each log line). In one gear the torque follows how fast the RPM rises, and
    /// power is torque times RPM, so each rising step gives power ~ RPM * dRPM/dt. The readings
    /// are averaged per 100 RPM and scaled so that the peak is 100.
    /// </summary>
    public partial class Dyno : Form
    {
        private readonly List<double> times = new List<double>();
        private readonly List<double> rpms = new List<double>();

        public Dyno()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the Time and RPM columns of a CSV written by frmViewLog.SaveCsvFile. A missing
        /// file or column throws, and the caller says it could not produce the dyno.
        /// </summary>
        public void Process(string csvPath)
        {
            string[] lines = File.ReadAllLines(csvPath);
            string[] header = lines[0].Split(',');
            int timeColumn = Array.IndexOf(header, "Time");
            int rpmColumn = Array.IndexOf(header, "RPM");
            times.Clear();
            rpms.Clear();
            foreach (string line in lines.Skip(1))
            {
                string[] fields = line.Split(',');
                times.Add(double.Parse(fields[timeColumn], CultureInfo.InvariantCulture));
                rpms.Add(double.Parse(fields[rpmColumn], CultureInfo.InvariantCulture));
            }
        }

        public void button1_Click(object sender, EventArgs e)
        {
            // Sum and count of the power readings in each 100 RPM band, in RPM order.
            var bands = new SortedDictionary<int, double[]>();
            for (int i = 1; i < rpms.Count; i++)
            {
                double dt = times[i] - times[i - 1];
                double rise = rpms[i] - rpms[i - 1];
                // Only a rising RPM is a pull: flat or falling steps give no reading.
                if (dt <= 0 || rise <= 0)
                    continue;
                int band = (int)(rpms[i] / 100) * 100;
                if (!bands.ContainsKey(band))
                    bands[band] = new double[2];
                bands[band][0] += rpms[i] * rise / dt;
                bands[band][1]++;
            }

            chart1.Series.Clear();
            Series power = new Series("Power (relative)");
            power.ChartType = SeriesChartType.Line;
            power.BorderWidth = 2;
            chart1.Series.Add(power);
            double peak = bands.Count == 0 ? 1 : bands.Values.Max(b => b[0] / b[1]);
            foreach (var band in bands)
                power.Points.AddXY(band.Key, band.Value[0] / band.Value[1] / peak * 100);
        }

        private void Dyno_Load(object sender, EventArgs e)
        {
            button1_Click(null, null);
        }
    }
}
