using System;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using Knock_Detection;
using Knock_Detection.Controls;
using ReadRPMSerial;
using Xunit;

namespace KnockDetection.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void MainChartLeavesTheBoxToTheMainWindow()
        {
            using (var form = new Form1())
            {
                var chart = form.chartAdapter1;
                foreach (var timer in new[] { "timerAutoConnect", "timerDraw", "timerGetThreshold" })
                    Assert.False(((Timer)typeof(chartAdapterMini).GetField(timer, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart)).Enabled);
                Assert.False(chart.Controls["panel1"].Visible);

                // Form1's monitor tick hands itself to the chart; a press on the chart (before a
                // drag or the menu's Flatten) then sends the curve through Form1's reader.
                form.damReader = new DAMReader("none", 5);
                chart.formParent = form;
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(chart.chartThreshold, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Same(form.damReader, chart.damReader);
            }
        }

        [Fact]
        public void ADraggedPointGoesToTheBoxInItsSlotAndCountsKnockAtOnce()
        {
            using (var port = new ControlLibraryTests.Port())
            using (var form = new Form1())
            {
                form.Show();
                form.damReader = new DAMReader(port.Name, 5) { Connected = true };
                var chart = form.chartAdapter1;
                chart.formParent = form;
                // The start-up curve: 30 every 800 rpm, so 4000 is the sixth slot.
                ControlLibraryTests.Mouse(chart.chartThreshold, "Down", MouseButtons.Left, 4000, 30);
                ControlLibraryTests.Mouse(chart.chartThreshold, "Move", MouseButtons.Left, 4000, 15);
                ControlLibraryTests.Mouse(chart.chartThreshold, "Up", MouseButtons.Left, 4000, 15);
                string sent = port.Sent();
                Assert.Contains("TKMTHR|30|30|30|30|30|15|30|", sent);
                Assert.EndsWith("|TKMMLT|1|", sent);

                // A level under the old curve but over the new one is knock.
                form.DetectKnock(4000, false, 20, 0, 0, 0, out double left, out _);
                Assert.True(left > 0);
            }
        }

        [Fact]
        public void CompactViewTakesABoreOfZeroAsItsLeastAndProbesAgainAfterALostLink()
        {
            using (var port = new ControlLibraryTests.Port())
            using (var chart = new chartAdapterMini())
            {
                chart.damReader = new DAMReader(port.Name, 5) { Connected = true };
                chart.numBoreSize.Text = "0"; // typed by the user
                Assert.Equal(1m, chart.numBoreSize.Value);
                Assert.StartsWith("TKMSET|572600|573400|", port.Sent());

                // Unlinked, each port is tried once more than there are ports, then probing rests.
                chart.damReader = null;
                Action tick = () => typeof(chartAdapterMini).GetMethod("timerAutoConnect_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { null, EventArgs.Empty });
                for (int i = 0; i < SerialPort.GetPortNames().Length + 2; i++)
                    tick();
                var probe = chart.damReader;
                tick();
                Assert.Same(probe, chart.damReader);

                // Once linked, a lost link is probed for again.
                probe.Connected = true;
                tick();
                probe.Close();
                tick();
                Assert.NotSame(probe, chart.damReader);
                chart.damReader.Close();
            }
        }
    }
}
