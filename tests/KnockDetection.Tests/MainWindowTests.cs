/*
 * Sound-free tests of the main window, built straight through Form1's constructor: its start-up
 * threshold curve, how the window size and two menu toggles carry over from one window to the next
 * through Settings.Default, and the Recent Files list that OpenFile feeds. Each test that changes
 * Settings.Default copies those values first, and its finally block writes them back and saves. A
 * failing assertion therefore doesn't leave altered settings for the next run. MakeRecording
 * writes a silent .wav with a .log beside it, so OpenFile has a real pair of files to load.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Knock_Detection;
using Knock_Detection.Data;
using Knock_Detection.Properties;
using NAudio.Wave;
using Xunit;

namespace KnockDetection.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTheChartWithTheStartupThreshold()
        {
            // As Program.Main creates it.
            using (var form = new Form1())
            {
                var chart = form.chartAdapter1;
                // Both a low and a high rpm read 30 because the start-up curve is flat.
                Assert.Equal(30, chart.GetThresholdValueAtRpm(3000));
                Assert.Equal(30, chart.GetThresholdValueAtRpm(9000));
                // The chart series must hold thirteen points, and the adapter's own list must hold
                // the same flat value at every point.
                Assert.Equal(13, chart.chartThreshold.Series["SeriesThreshold"].Points.Count);
                Assert.True(chart.ThresholdDataPoints.All(p => p.value == 30));
            }
        }

        [Fact]
        public void ResizedWindowAndMenuChecksComeBackOnTheNextStart()
        {
            // An anonymous object snapshots the four settings this test rewrites, so finally can
            // put them back whatever the outcome.
            var old = new { Settings.Default.Width, Settings.Default.Height, Settings.Default.ignoreOnDecel, Settings.Default.beepOnKnock };
            try
            {
                // Known starting values make the state after one click each definite: on the next
                // start the decel item is expected unchecked and the say-knock item checked.
                Settings.Default.ignoreOnDecel = true;
                Settings.Default.beepOnKnock = false;
                using (var form = new Form1())
                {
                    form.Show();
                    // The user drags the window to a new size and clicks two menu items.
                    form.Size = new Size(990, 700);
                    form.ignoreOnDecelToolStripMenuItem.PerformClick();
                    form.sayKnockToolStripMenuItem.PerformClick();
                    // Closing the first window is expected to store its size and toggles, because
                    // the second window reads them back.
                    form.Close();
                }
                // A second Form1 stands for the next start of the program.
                using (var form = new Form1())
                {
                    form.Show();
                    Assert.Equal(new Size(990, 700), form.Size);
                    Assert.False(form.ignoreOnDecelToolStripMenuItem.Checked);
                    // The form's own ignoreOnDecel field must follow the menu check, not just the
                    // item's Checked flag.
                    Assert.False(form.ignoreOnDecel);
                    Assert.True(form.sayKnockToolStripMenuItem.Checked);

                    // -1 (never saved, as after Load Defaults) leaves the size alone.
                    Settings.Default.Width = Settings.Default.Height = -1;
                    Settings.Default.ignoreOnDecel = true;
                    form.LoadLastSettings();
                    Assert.Equal(new Size(990, 700), form.Size);
                    Assert.True(form.ignoreOnDecelToolStripMenuItem.Checked);
                    form.Close();
                }
            }
            finally
            {
                Settings.Default.Width = old.Width;
                Settings.Default.Height = old.Height;
                Settings.Default.ignoreOnDecel = old.ignoreOnDecel;
                Settings.Default.beepOnKnock = old.beepOnKnock;
                // Save writes the restored values to the user settings store, so the next run
                // starts as before.
                Settings.Default.Save();
            }
        }

        /// <summary>A one-second recording with its log, as a saved recording lies on disk.</summary>
        private static string MakeRecording(string folder, string name)
        {
            string wav = Path.Combine(folder, name + ".wav");
            using (var writer = new WaveFileWriter(wav, new WaveFormat(44100, 16, 2)))
                writer.Write(new byte[176400], 0, 176400);
            var log = new Log();
            // A single knock at 500 ms and 3000 rpm gives the log some content to load.
            log.KnockEvents.Add(new Log.KnockEvent { Time = 500, RPM = 3000, VolumeLeft = 20, VolumeRight = 20 });
            // The log takes the wav's name with a .log extension, the place OpenFile is expected
            // to look for it.
            Log.SaveLog(log, Path.ChangeExtension(wav, ".log"));
            return wav;
        }

        [Fact]
        public void OpenedFilesGoFirstInRecentFilesOnceAndMissingOnesLeave()
        {
            var old = Settings.Default.RecentFiles;
            // A random folder name under the temp path keeps runs from sharing files.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "recent" + Path.GetRandomFileName())).FullName;
            try
            {
                // Starting empty makes the expected order depend only on the three opens below.
                Settings.Default.RecentFiles = new StringCollection();
                string a = MakeRecording(folder, "a"), b = MakeRecording(folder, "b");
                using (var form = new Form1())
                {
                    form.Show();
                    // Opening a, b, then a again: a moves back to the front instead of being
                    // listed twice, giving [a, b].
                    foreach (var file in new[] { a, b, a })
                    {
                        form.OpenFile(file);
                        // Each opened recording is closed before the next open, and before b is
                        // deleted below.
                        form.RecordedFile.Close();
                    }
                    var items = form.recentFilesToolStripMenuItem.DropDownItems.Cast<ToolStripItem>();
                    Assert.Equal(new[] { a, b }, items.Select(i => i.Text));
                    Assert.Equal(new[] { a, b }, Settings.Default.RecentFiles.Cast<string>());
                    // The file opened last becomes the current recording name.
                    Assert.Equal(a, form.recordingfileName);

                    // A recent file that is gone is taken off the list when clicked; the message
                    // box that says so is closed as a user would.
                    File.Delete(b);
                    // RecentItem_Click shows a modal message box that blocks this thread. A
                    // WinForms timer still ticks inside that box's message loop, so the tick
                    // closes every open form that isn't Form1.
                    var closer = new Timer { Interval = 300 };
                    closer.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                            box.Close();
                    };
                    closer.Start();
                    // items.Last() is b's menu item, the file just deleted.
                    form.RecentItem_Click(items.Last(), EventArgs.Empty);
                    closer.Stop();
                    Assert.Equal(new[] { a }, form.recentFilesToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    form.Close();
                }
            }
            finally
            {
                Settings.Default.RecentFiles = old;
                Settings.Default.Save();
            }
        }
    }
}
