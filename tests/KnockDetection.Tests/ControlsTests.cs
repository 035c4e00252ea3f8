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
    }
}
