/*
 * Sound-path tests that drive Form1 with a made-up WAV instead of a live input. MakeWav writes an
 * engine-like hum with short tone bursts. Record sets KNOCK_INPUT_WAV to that file's path, starts
 * listening with Save Recordings on, pumps the window and then stops. Pump stands in for timer1,
 * running Application.DoEvents and ProcessKnockMonitor until the form is stopped or time runs out.
 * NewForm switches off timer2 and sets a 6.8–7 kHz band around the 6.9 kHz bursts, so each test
 * starts alike. Later tests reopen and replay the recording, copy it, round-trip a config file,
 * and call ProcessSound and DetectKnock directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Knock_Detection;
using Knock_Detection.Classes;
using Knock_Detection.Data;
using Knock_Detection.Properties;
using NAudio.Wave;
using Xunit;

namespace KnockDetection.Tests
{
    public class SoundTests
    {
        /// <summary>
        /// 44.1 kHz 16-bit stereo: a low engine-like hum, and each second a 40 ms burst of tone
        /// (6.9 kHz unless told) on the left at 0.3 s and on the right at 0.7 s.
        /// </summary>
        private static string MakeWav(double seconds, double toneHz = 6900)
        {
            string path = Path.Combine(TempDir(), "input.wav");
            using (var writer = new WaveFileWriter(path, new WaveFormat(44100, 16, 2)))
            {
                // The loop runs for (int)(seconds × 44100) frames. Each pass writes a left and
                // then a right sample, the interleaved stereo order.
                for (int i = 0; i < (int)(seconds * 44100); i++)
                {
                    // inSecond is the position within the current second, so the bursts repeat
                    // each second: at t = 2.31, inSecond ≈ 0.31 falls in the left window.
                    double t = i / 44100.0, inSecond = t % 1;
                    // Two harmonics at 90 and 180 Hz peak at no more than 0.45 together.
                    double hum = 0.3 * Math.Sin(2 * Math.PI * 90 * t) + 0.15 * Math.Sin(2 * Math.PI * 180 * t);
                    double tone = 0.5 * Math.Sin(2 * Math.PI * toneHz * t);
                    // The left burst covers 0.30 to 0.34 s, that is 40 ms. At most 0.3 + 0.15 +
                    // 0.5 = 0.95, so float samples stay under full scale when NAudio writes them
                    // as 16-bit.
                    writer.WriteSample((float)(hum + (inSecond >= 0.3 && inSecond < 0.34 ? tone : 0)));
                    writer.WriteSample((float)(hum + (inSecond >= 0.7 && inSecond < 0.74 ? tone : 0)));
                }
            }
            return path;
        }

        private static string TempDir()
        {
            // A random folder per call keeps recordings from different tests apart.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sound" + Path.GetRandomFileName())).FullName;
        }

        private static Form1 NewForm()
        {
            var form = new Form1();
            form.Show();
            // timer2 is switched off so only the test's own calls drive the window.
            form.timer2.Enabled = false;
            // The 6.8–7 kHz band brackets the 6.9 kHz bursts.
            form.knobFreq1.Value = 6.8;
            form.knobFreq2.Value = 7;
            form.potPreAmp.Value = 100;
            // Replay is set to filter the sound anew instead of using logged levels.
            form.replayWithLoggedData = false;
            form.ResetFilters(false);
            return form;
        }

        /// <summary>Runs the window as timer1 would for a while.</summary>
        private static void Pump(Form1 form, int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                // isStopped marks the end of listening or replay, after which there is nothing to
                // monitor.
                if (!form.isStopped)
                    form.ProcessKnockMonitor();
                // A 5 ms sleep keeps the loop from spinning the processor.
                Thread.Sleep(5);
            }
        }

        /// <summary>Listens for a while with Save Recordings on and stops; the saved .wav.</summary>
        private static string Record(Form1 form, Action stop)
        {
            // Recordings are saved under a fresh temp folder through LastFolder.
            Settings.Default.LastFolder = TempDir();
            // Three seconds of input against 2.6 s of pumping, so stop comes before the file runs
            // out.
            Environment.SetEnvironmentVariable("KNOCK_INPUT_WAV", MakeWav(3));
            form.saveRecordingsToolStripMenuItem.Checked = true;
            form.btnStart_Click(null, null);
            try
            {
                Pump(form, 2600);
                stop();
            }
            finally
            {
                // If stop threw or didn't stop, StopAudio still ends the audio before the form is
                // disposed.
                if (!form.isStopped)
                    form.StopAudio();
            }
            // Half a second passes before the file name that the stop produced is read.
            Thread.Sleep(500);
            return form.recordingfileName;
        }

        [Fact]
        public void ListenCountsTheBurstsAndStopSavesTheRecordingWithItsCompanions()
        {
            using (var form = NewForm())
            {
                // A point taken off the curve (the chart's Delete) leaves the lookup once Listen starts.
                form.chartAdapter1.chartThreshold.Series["SeriesThreshold"].Points.RemoveAt(5);
                string wav = Record(form, () =>
                {
                    // 13 start-up points less the one removed gives 12.
                    Assert.Equal(12, form.chartAdapter1.ThresholdDataPoints.Count);
                    // In 2.6 s the left bursts fall at 0.3, 1.3 and 2.3 s and the right ones at
                    // 0.7 and 1.7 s, so at least two are expected on each side.
                    Assert.True(form.leftKnockCount >= 2 && form.rightKnockCount >= 2, form.leftKnockCount + "/" + form.rightKnockCount);
                    Assert.Equal(form.leftKnockCount.ToString(), form.lblLeftKnockCount.Text);
                    form.btnStop_Click(form.btnStop, EventArgs.Empty);
                });

                Assert.True(form.isStopped);
                // The saved path must not contain "temp" in any case, although LastFolder was set
                // under the temp folder.
                Assert.DoesNotContain("temp", wav.ToLower());
                foreach (var ext in new[] { ".log", ".csv", ".xml", ".TKM" })
                    Assert.True(File.Exists(Path.ChangeExtension(wav, ext)), ext);
                // The recording is added to the Recordings setting.
                Assert.Contains(wav, Settings.Default.Recordings.Cast<string>());
                using (var reader = new WaveFileReader(wav))
                    Assert.True(reader.TotalTime.TotalSeconds > 2 && reader.WaveFormat.Channels == 2);
                // The log round trip: what was logged while listening is what opens again.
                var opened = Log.OpenLog(Path.ChangeExtension(wav, ".log"));
                // Every knock logged while listening must come back from the saved log.
                Assert.Equal(form.log.KnockEvents.Count, opened.KnockEvents.Count);
                Assert.True(opened.KnockEvents.Count(x => x.KnockLeftIntensity > 0) >= 2);
            }
        }

        [Fact]
        public void AutoStopSavesAsStopDoes()
        {
            using (var form = NewForm())
            {
                // Set as if auto-record had started the listening. AutoStop is expected to clear
                // the flag and save as Stop does.
                form.wasAutoRec = true;
                string wav = Record(form, form.AutoStop);
                Assert.False(form.wasAutoRec);
                Assert.True(File.Exists(wav) && File.Exists(Path.ChangeExtension(wav, ".log")));
            }
        }

        [Fact]
        public void AFolderPickedInPlaceOfARefusedOneHoldsTheDayFolder()
        {
            // The folder dialog picks folders under the user's own.
            string home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "knock" + Path.GetRandomFileName());
            // The picked folder lies under the user's Personal folder, where the folder dialog can
            // reach it.
            string picked = Directory.CreateDirectory(Path.Combine(home, "picked")).FullName;
            using (var form = NewForm())
            using (var answer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                // The message says why the folder is refused; the user then picks another one.
                answer.Tick += (s, e) =>
                {
                    // These are every visible window other than Form1: the message box that
                    // refuses the folder, and then the folder dialog.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && f.Visible).ToList())
                    {
                        // Only the folder dialog has a TreeView. Its SelectedPath is set by
                        // reflection on the tree's runtime type, public or not.
                        var tree = box.Controls.OfType<TreeView>().FirstOrDefault();
                        tree?.GetType().GetProperty("SelectedPath", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tree, picked);
                        // The message box, which has no tree, gets OK at once; the folder dialog
                        // gets OK only once its tree has a selected node.
                        if (tree == null || tree.SelectedNode != null)
                            box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Contains("OK"))?.PerformClick();
                    }
                };
                answer.Start();
                string wav = Record(form, () =>
                {
                    // Just before Stop, LastFolder becomes a folder named Program Files, which the
                    // test expects the save to refuse.
                    Settings.Default.LastFolder = Directory.CreateDirectory(Path.Combine(TempDir(), "Program Files")).FullName;
                    form.btnStop_Click(form.btnStop, EventArgs.Empty);
                });
                // The trailing separator requires the recording to lie inside the picked folder,
                // not merely share its name as a prefix.
                Assert.StartsWith(picked + "\\", wav);
            }
            // The folder under the user's own folder is removed.
            Directory.Delete(home, true);
        }

        [Fact]
        public void OpenThenReplayWithTheLoggedLevelsAndReprocessWhenTheKnobsTurn()
        {
            using (var form = NewForm())
            {
                string wav = Record(form, () => form.btnStop_Click(null, null));
                // Logged left knocks are counted to bound what the replay may count.
                int logged = form.log.KnockEvents.Count(x => x.KnockLeftIntensity > 0);
                var rightStars = form.chartAdapter1.chartThreshold.Series["SeriesKnockedRight"].Points;
                Assert.NotEmpty(rightStars);

                // Opening the recording should clear the knock stars, put the file's name first in
                // the title and turn on replay with logged levels.
                form.OpenFile(File.OpenRead(wav));
                Assert.Empty(rightStars);
                Assert.StartsWith(Path.GetFileNameWithoutExtension(wav), form.Text);
                Assert.True(form.replayWithLoggedData);

                // The count is reset so only knocks found by the replay are measured.
                form.leftKnockCount = 0;
                form.btnReplay_Click(null, null);
                Pump(form, 2000);
                Assert.True(form.isReplaying);
                Assert.True(form.trkPlaybackPosition.Value > 0);
                // Two seconds of replay must find at least one left knock and no more than were
                // logged.
                Assert.True(form.leftKnockCount >= 1 && form.leftKnockCount <= logged, form.leftKnockCount + "/" + logged);
                Assert.NotEmpty(form.chartAdapter1.KnockedL);

                // Reprocessing: a band far from the bursts leaves nothing to hear.
                form.knobFreq1.Value = 15;
                form.knobFreq2.Value = 16;
                form.knobFreq2_ValueChanged(null, null);
                Assert.False(form.replayWithLoggedData);
                Pump(form, 600);
                // After 600 ms to settle, the peak meter is zeroed, and 300 ms more must leave it
                // under 10.
                form.dbMeterPeakLeft.Value = 0;
                Pump(form, 300);
                Assert.True(form.dbMeterPeakLeft.Value < 10, form.dbMeterPeakLeft.Value.ToString());

                form.btnStop_Click(form.btnStop, EventArgs.Empty);
                Assert.False(form.isReplaying);
            }
        }

        [Fact]
        public void SaveRecordingUnderANewNameCopiesItAndItsCompanions()
        {
            using (var form = NewForm())
            {
                Record(form, () => form.btnStop_Click(null, null));
                string dest = Path.Combine(TempDir(), "renamed.wav");
                // Copying the recording must also copy its companion files and move the form to
                // the new name.
                Recording.Save(form, dest);
                Thread.Sleep(500);
                Assert.Equal(dest, form.recordingfileName);
                foreach (var ext in new[] { ".wav", ".log", ".csv", ".xml", ".TKM" })
                    Assert.True(File.Exists(Path.ChangeExtension(dest, ext)), ext);
            }
        }

        [Fact]
        public void ConfigRoundTripRestoresTheKnobsAndTheThresholdCurve()
        {
            using (var form = NewForm())
            {
                string file = Path.Combine(TempDir(), "my.TKM");
                form.knobFreq1.Value = 5.5;
                form.knobFreq2.Value = 8.25;
                form.knobQz.Value = 70;
                form.potPreAmp.Value = 120;
                // Every threshold point is raised by 7, and the expected values are kept before
                // the curve is flattened.
                var curve = form.chartAdapter1.ThresholdDataPoints.Select(p => p.value + 7).ToList();
                form.chartAdapter1.UpdateChartThresholdDataPoints(form.chartAdapter1.ThresholdDataPoints.Select(p => new RpmValuePair(p.rpm, p.value + 7)).ToList());
                new OpenloadSave(form).SaveSettingsEx(file);

                // The knobs and the curve are changed so that only loading can bring back the
                // saved values.
                form.knobFreq1.Value = form.knobFreq2.Value = 3;
                form.potPreAmp.Value = 50;
                form.chartAdapter1.FlattenThreshold();
                new OpenloadSave(form).LoadSettingsEx(file, false);

                Assert.Equal(new[] { 5.5, 8.25, 70, 120 }, new[] { form.knobFreq1.Value, form.knobFreq2.Value, form.knobQz.Value, form.potPreAmp.Value });
                Assert.Equal(curve, form.chartAdapter1.ThresholdDataPoints.Select(p => p.value));
                // The label shows kHz with two decimals, checked with the same F2 format and
                // culture.
                Assert.Equal(5.5.ToString("F2") + " KHz", form.lblFreq1.Text);
            }
        }

        [Theory]
        [InlineData(6900, true)]
        [InlineData(1000, false)]
        public void TheFilterPassesOnlyTheKnobsBand(double toneHz, bool heard)
        {
            using (var form = NewForm())
            {
                var reader = new WaveFileReader(MakeWav(1, toneHz));
                // reader.Length is the data length in bytes, so one read takes the whole second.
                var bytes = new byte[reader.Length];
                reader.Read(bytes, 0, bytes.Length);
                // A copy goes through first, so the bypass run below gets the untouched samples
                // whether or not ProcessSound writes into its buffer.
                form.ProcessSound((byte[])bytes.Clone(), 0, bytes.Length, 0);
                form.ProcessKnockMonitor();
                // With the 6.8–7 kHz band, only the 6.9 kHz tone should peak above 60, and a 1 kHz
                // tone should stay under it.
                Assert.Equal(heard, form.dbMeterPeakLeft.Value > 60);
                // Bypass Filter: everything is heard.
                Helper.freqFilterEnabled = false;
                form.ProcessSound(bytes, 0, bytes.Length, 0);
                form.ProcessKnockMonitor();
                // The static bypass flag is set back before the assertion, so the next test
                // filters again.
                Helper.freqFilterEnabled = true;
                Assert.True(form.dbMeterPeakLeft.Value > 60);
            }
        }

        [Theory]
        [InlineData(40, 0, false, true, false, 10)]      // over the threshold (30 at this rpm)
        [InlineData(25, 0, false, true, false, 0)]       // under it
        [InlineData(40, 0, true, true, false, 0)]        // on decel, ignored there
        [InlineData(40, 0, false, true, true, 0)]        // outside the knock filter
        [InlineData(10, 7, false, false, false, 7)]      // threshold off: the box's flag
        public void KnockDetection(double level, double boxKnock, bool decel, bool thresholdOn, bool filtered, double expected)
        {
            // The curve is flat at 30 from 0 to 9000 rpm and DetectKnock runs at 3000 rpm. With
            // the threshold on, 40 gives 40 − 30 = 10 and 25 gives 0; with it off, the box's flag
            // of 7 passes through as it is.
            using (var form = NewForm())
            {
                // ignoreOnDecel is on, so the decel row is dropped.
                form.ignoreOnDecel = true;
                form.chartAdapter1.thresholdEnabled = thresholdOn;
                form.chartAdapter1.UpdateChartThresholdDataPoints(Enumerable.Range(0, 10).Select(i => new RpmValuePair(i * 1000, 30)).ToList());
                Filter.FilterEnabled = filtered;
                // A 5000–6000 rpm funnel leaves 3000 rpm outside it.
                Filter.MinRpm = 5000;
                Filter.MaxRpm = 6000;
                form.DetectKnock(3000, decel, level, 0, boxKnock, 0, out double left, out double right);
                // The filter is switched off before the asserts, so a failing assertion can't
                // leave the static filter on for other tests.
                Filter.FilterEnabled = false;
                Assert.Equal(expected, left);
                // Right-side inputs are zero, so the right result must stay zero in every row.
                Assert.Equal(0, right);
            }
        }
    }
}
