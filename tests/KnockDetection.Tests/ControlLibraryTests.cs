extern alias easy;

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using easy::Knock_Detection.Controls;
using ReadRPMSerial;
using Xunit;
using Pair = easy::Knock_Detection.Data.RpmValuePair;

namespace KnockDetection.Tests
{
    public class ControlLibraryTests
    {
        private const BindingFlags Inside = BindingFlags.NonPublic | BindingFlags.Instance;
        private const MouseButtons L = MouseButtons.Left;

        // A pseudo-terminal for the box's port: the reader opens its far end, Sent() reads what the control wrote.
        internal sealed class Port : IDisposable
        {
            [DllImport("libc")] static extern int posix_openpt(int flags);
            [DllImport("libc")] static extern int grantpt(int fd);
            [DllImport("libc")] static extern int unlockpt(int fd);
            [DllImport("libc")] static extern IntPtr ptsname(int fd);
            [DllImport("libc")] static extern int read(int fd, byte[] buffer, IntPtr count);
            [DllImport("libc")] static extern int close(int fd);

            private readonly int fd = posix_openpt(0x902); // O_RDWR | O_NOCTTY | O_NONBLOCK

            public string Name => grantpt(fd) == 0 && unlockpt(fd) == 0 ? Marshal.PtrToStringAnsi(ptsname(fd)) : null;

            public string Sent()
            {
                var buffer = new byte[4096];
                int n = read(fd, buffer, (IntPtr)buffer.Length);
                return n > 0 ? Encoding.ASCII.GetString(buffer, 0, n) : "";
            }

            public void Dispose() => close(fd);
        }

        // The control once its port is picked and the box answers.
        private static chartAdapterMini Linked(Port port, int boxAmplify, bool settingsRead = true)
        {
            var control = new chartAdapterMini();
            _ = control.Handle;
            control.damReader = new DAMReader(port.Name, 18) { Connected = true, AMP = boxAmplify, lastPulse = DateTime.Now };
            if (settingsRead)
                Call(control, "timer1_Tick");
            Call(control, "timerStartupDelay_Tick");
            return control;
        }

        private static void Call(chartAdapterMini control, string handler) =>
            typeof(chartAdapterMini).GetMethod(handler, Inside).Invoke(control, new object[] { null, EventArgs.Empty });

        private static void Live(chartAdapterMini control, int rpm, double left, double right)
        {
            control.RPM = rpm;
            Call(control, "timerRpm_Tick");
            control.ShowLiveSnd(0, 0, 0, left, right, true, 40, TimeSpan.Zero, false, 0, 0);
        }

        private static void On(Control chart, string name, EventArgs e) =>
            typeof(Control).GetMethod("On" + name, Inside).Invoke(chart, new object[] { e });

        // A mouse event at a point of the chart given in rpm and threshold value.
        internal static void Mouse(Chart chart, string name, MouseButtons button, double rpm, double value)
        {
            var area = chart.ChartAreas[0];
            On(chart, "Mouse" + name, new MouseEventArgs(button, 1, (int)area.AxisX.ValueToPixelPosition(rpm), (int)area.AxisY.ValueToPixelPosition(value), 0));
        }

        [Fact]
        public void ConnectReadsTheBoxAmplifyBackAndDrawsLevelsKnockAndRpm()
        {
            using (var port = new Port())
            using (var control = Linked(port, 120, settingsRead: false))
            {
                control.numBoreSize.Value = 90; // not sent: the box's settings have not come back yet
                Call(control, "timer1_Tick");
                Assert.Equal(120m, control.nmAmplify.Value);
                Assert.Equal(Color.Orange, control.nmAmplify.BackColor);
                Assert.Equal("", port.Sent()); // nor is the read-back echoed to the box

                Live(control, 3000, 70, 20);
                var series = control.chartThreshold.Series;
                Assert.Equal(70, series["SeriesActualLeft"].Points.Single().YValues[0]);
                Assert.Equal(3000, series["SeriesKnockedLeft"].Points.Single().XValue);
                Assert.Empty(series["SeriesKnockedRight"].Points);
                Assert.All(series["SeriesRPMLine"].Points, p => Assert.Equal(3000, p.XValue));
            }
        }

        [Fact]
        public void DragShiftDragAndDeleteEditTheThresholdAndSendIt()
        {
            using (var port = new Port())
            using (var control = Linked(port, 84))
            {
                // The designer hides the curve: a host shows it and gives the points.
                var chart = control.chartThreshold;
                chart.Series["SeriesThreshold"].Enabled = true;
                control.UpdateThresholdDataPointsFromSettings(Enumerable.Range(0, 10).Select(i => new Pair(i * 1000, 30)).ToList());
                control.nmDivisor.Value = 2;

                Mouse(chart, "Down", L, 4000, 30);
                Mouse(chart, "Move", L, 4000, 50);
                Mouse(chart, "Up", L, 4000, 50);
                Assert.InRange(control.GetThresholdValueAtRpm(4000), 49.5, 50.5);
                Assert.Equal(30, control.GetThresholdValueAtRpm(6000));
                Assert.EndsWith("TKMTHR|30|30|30|30|50|30|30|30|30|30" + string.Concat(Enumerable.Repeat("|0", 18)) + "|TKMMLT|0.5|", port.Sent());

                // With Shift held the first move places the grabbed point, later moves shift the whole curve.
                On(chart, "KeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
                Mouse(chart, "Down", L, 6000, 30);
                Mouse(chart, "Move", L, 6000, 40);
                Mouse(chart, "Move", L, 6000, 50);
                Mouse(chart, "Up", L, 6000, 50);
                Assert.InRange(control.GetThresholdValueAtRpm(6000), 49.5, 50.5);
                Assert.InRange(control.GetThresholdValueAtRpm(2000), 39.5, 40.5);
                Assert.InRange(control.GetThresholdValueAtRpm(4000), 59.5, 60.5);

                // A right click on a point opens its menu, whose Delete takes the point off the curve.
                Mouse(chart, "Down", MouseButtons.Right, 5000, 40);
                Mouse(chart, "Up", MouseButtons.Right, 5000, 40);
                ((ContextMenuStrip)typeof(chartAdapterMini).GetField("contextMenuStripPoint", Inside).GetValue(control)).Items[0].PerformClick();
                Assert.Equal(new double[] { 0, 1000, 2000, 3000, 4000, 6000, 7000, 8000, 9000 }, chart.Series["SeriesThreshold"].Points.Select(p => p.XValue));
            }
        }

        [Fact]
        public void ChartStateSavedOverALongerOneLoadsBack()
        {
            string file = System.IO.Path.GetTempFileName();
            using (var control = new chartAdapterMini())
            {
                for (int rpm = 2000; rpm < 6000; rpm += 100)
                    Live(control, rpm, 30, 0);
                control.SaveChartState(file);
                Call(control, "clearRecordingToolStripMenuItem_Click");
                Live(control, 3000, 50, 0);
                control.SaveChartState(file);
                Call(control, "clearRecordingToolStripMenuItem_Click");
                control.LoadChartState(file);
                Assert.Equal(50, control.chartThreshold.Series["SeriesActualLeft"].Points.Single().YValues[0]);
            }
            System.IO.File.Delete(file);
        }

        [Fact]
        public void ClearRecordingEmptiesTheChart()
        {
            using (var control = new chartAdapterMini())
            {
                Live(control, 3000, 70, 65);
                Call(control, "clearRecordingToolStripMenuItem_Click");
                Assert.All(control.chartThreshold.Series, s => Assert.Empty(s.Points));
            }
        }

        [Theory]
        [InlineData(83, 84.5, "TKMSET|6700|7100|84|60|0|0|")] // 573000 / 83 = 6.9 kHz; 84.5 rounds to even
        [InlineData(60, 85.5, "TKMSET|9400|9800|86|60|0|0|")] // 9.55 kHz rounds to 9.6
        public void BoreOrAmplifyChangeSendsTheSettings(double bore, double amplify, string line)
        {
            using (var port = new Port())
            using (var control = Linked(port, 84))
            {
                control.numBoreSize.Value = (decimal)bore;
                control.nmAmplify.Value = (decimal)amplify;
                Assert.EndsWith(line, port.Sent());
            }
        }

        [Fact]
        public void ResetSendsTheResetSettingsOnceTheQuestionIsAnsweredYes()
        {
            using (var port = new Port())
            using (var control = Linked(port, 84))
            using (var answer = new Timer { Interval = 200 })
            {
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().SelectMany(box => box.Controls.OfType<Button>())
                    .Where(b => b.Text.Contains("Yes") || b.Text.Contains("OK")).ToList().ForEach(b => b.PerformClick());
                answer.Start();
                Call(control, "btnReset_Click");
                Assert.EndsWith("TKMSET|6400|7200|65|65|200|1|12|200|100|4|2000|8200|0|", port.Sent());
            }
        }

        [Fact]
        public void ALoudKnockCutsAmplifyByATenthAndSendsIt()
        {
            using (var port = new Port())
            using (var control = Linked(port, 84))
            {
                Live(control, 4000, 95, 0);
                Assert.Equal(75.6m, control.nmAmplify.Value);
                Assert.EndsWith("TKMSET|6800|7200|76|60|0|0|", port.Sent());

                // Loud knock after loud knock takes it down to the spinner's least, 10.
                for (int i = 0; i < 25; i++)
                    Live(control, 4000, 95, 0);
                Assert.Equal(10m, control.nmAmplify.Value);
            }
        }

        // Knock is a level above the box threshold (40) times the margin; levels plot only above 1800 rpm.
        [Theory]
        [InlineData(3000, 61, 1.5, true, true)]
        [InlineData(3000, 59, 1.5, true, false)]
        [InlineData(3000, 47, 1.15, true, true)]
        [InlineData(1500, 61, 1.5, false, true)]
        public void KnockMarginAndLowRpmRules(int rpm, double level, double margin, bool plotted, bool marked)
        {
            using (var control = new chartAdapterMini())
            {
                control.numKnockMargin.Value = (decimal)margin;
                Live(control, rpm, level, 0);
                Assert.Equal(plotted, control.chartThreshold.Series["SeriesActualLeft"].Points.Count == 1);
                Assert.Equal(marked, control.chartThreshold.Series["SeriesKnockedLeft"].Points.Count == 1);
            }
        }
    }
}
