/*
 * Tests for the settings dialogs that Form1's menu items open, and for keeping the menu toggles
 * across a restart. Through hooks Application.Idle and then calls a Form1 handler by reflection.
 * While that handler shows a dialog modally, the dialog's loop raises Idle; the hook finds the
 * open dialog of type T, fills it, runs its button handler and closes it, and the modal call
 * returns. Call reaches handlers by name, private ones too, with a null sender. xUnit disposes the
 * class after each test; Dispose switches off the static Filter and resets Settings.Default, so
 * values set in one test don't reach the next.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Knock_Detection;
using Knock_Detection.Classes;
using Knock_Detection.Properties;
using NAudio.Wave;
using Xunit;

namespace KnockDetection.Tests
{
    public class SettingsWindowsTests : IDisposable
    {
        public void Dispose()
        {
            // Filter is static, so its enabled flag would otherwise outlive the test.
            Filter.FilterEnabled = false;
            // Reset puts user settings back to their defaults.
            Settings.Default.Reset();
        }

        /// <summary>Calls a handler (sender null) or a method without arguments.</summary>
        private static void Call(object target, string method)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // A method with no parameters gets no arguments; any other is treated as a handler
            // taking sender and EventArgs.
            m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs a Form1 handler that shows dialog T modally: once it is open, fill sets
        /// its controls and its button's handler (OK unless told; null: none) closes it.</summary>
        private static T Through<T>(Form1 form, string handler, Action<T> fill, string button = "btnOK_Click") where T : Form
        {
            // seen stays null if no dialog of type T ever opened, and the caller then gets null
            // back.
            T seen = null;
            EventHandler idle = null;
            // idle is declared first so the lambda can name itself and unsubscribe.
            idle = (s, e) =>
            {
                // Idle can fire before the dialog is open; those calls return and wait for a later
                // one.
                if ((seen = Application.OpenForms.OfType<T>().FirstOrDefault()) == null)
                    return;
                // Unsubscribing before any other step keeps later Idle events from running fill a
                // second time.
                Application.Idle -= idle;
                // Closing in finally ends the modal loop even when fill or the button handler
                // throws, so the test fails instead of hanging.
                try { fill(seen); if (button != null) Call(seen, button); }
                finally { seen.Close(); }
            };
            Application.Idle += idle;
            // This call blocks while the dialog is modal; the Idle hook does its work inside that
            // loop.
            Call(form, handler);
            return seen;
        }

        private static Form1 NewForm()
        {
            var form = new Form1();
            // Show raises the form's Load event before any test step runs.
            form.Show();
            return form;
        }

        [Fact]
        public void LoggerSendsTheInverseMultiplierAndOpensTheChosenPort()
        {
            using (var form = NewForm())
            {
                // The reader is kept to check that OK with the same port keeps the same reader.
                var reader = form.damReader;
                Through<frmLoggerSettings>(form, "loggerSettingsToolStripMenuItem_Click", d => d.nmMultiplier.Value = 2);
                Assert.Equal(2, form.RPMMultiplier);
                Assert.Equal(2, form.chartAdapter1.RPMMultiplier);
                // Same port, same reader; it is not open, so the line stays in its buffer.
                Assert.Same(reader, form.damReader);
                // 0.5 is 1 / 2, the inverse of the multiplier entered.
                Assert.Equal("TKMMLT|0.5|", reader.outBuffer);
                // Closed without OK: the multiplier stays.
                Through<frmLoggerSettings>(form, "loggerSettingsToolStripMenuItem_Click", d => d.nmMultiplier.Value = 7, null);
                Assert.Equal(2, form.RPMMultiplier);

                // A port name that can't be opened must get a new reader that can't read.
                Through<frmLoggerSettings>(form, "loggerSettingsToolStripMenuItem_Click", d => d.cmbPort.Text = "/dev/ttyNone");
                Assert.NotSame(reader, form.damReader);
                Assert.False(form.damReader.CanRead());
                // The reconnect timer keeps trying the chosen port.
                Call(form, "timerCOMPORT_Tick");
                Assert.Equal("/dev/ttyNone", form.damReader.port.PortName);
            }
        }

        [Fact]
        public void BufferSizeAndLowLatencySetTheNextListensBuffer()
        {
            using (var form = NewForm())
            {
                // With Save Recordings off, Start only listens and no file is saved.
                form.saveRecordingsToolStripMenuItem.Checked = false;
                Through<Knock_Detection.BufferSize>(form, "bufferSizeToolStripMenuItem_Click", d => d.nmBufferSize.Value = 200);
                form.btnStart_Click(null, null);
                // The 200 ms chosen in the dialog reaches the audio source when listening starts.
                Assert.Equal(200, form._audioSource.BufferMilliseconds);
                Call(form, "lowLatencyToolStripMenuItem_Click");
                Assert.Equal(50, form._audioSource.BufferMilliseconds);
                form.btnStop_Click(null, null);
            }
        }

        [Fact]
        public void PlaybackDeviceOffersTheDefaultOutputAndPlaysThroughIt()
        {
            // A random GUID matches no device, so the dialog should show Default output and store
            // Guid.Empty.
            Settings.Default.PlayBackDevice = Guid.NewGuid();
            using (var form = NewForm())
            {
                Through<frmSetOutput>(form, "playbackDeviceSettingsToolStripMenuItem_Click", d => Assert.Equal("Default output", d.cmbDevices.Text));
                Assert.Equal(Guid.Empty, Settings.Default.PlayBackDevice);
                // With the default output, playback is expected to go through a WaveOutEvent.
                Assert.IsType<WaveOutEvent>(form._player);
            }
        }

        [Fact]
        public void AutoRecordKeepsItsStartAndStopRpm()
        {
            using (var form = NewForm())
            {
                // As a CheckOnClick item would, Checked is flipped before the handler runs,
                // because Call runs only the handler and not the toggle.
                form.recordButtonAutoRecordMenuItem.Checked = true;
                // A start of 3500 above a stop of 2500 is expected to be stored as entered.
                Through<frmAutoRecord>(form, "recordButtonAutoRecordMenuItem_Click", d => { d.nmStart.Value = 3500; d.nmStop.Value = 2500; });
                Assert.Equal(3500, Settings.Default.AutoRecordStart);
                Assert.Equal(2500, Settings.Default.AutoRecordStop);
            }
        }

        [Fact]
        public void TheFunnelSkipsKnocksOutsideItsBoundsUntilUnchecked()
        {
            using (var form = NewForm())
            {
                // With the threshold off, the box's knock flag of 9 decides, and only the funnel
                // can zero it.
                form.chartAdapter1.thresholdEnabled = false;
                form.toolStripFilter.Checked = true;
                Through<frmFilter>(form, "toolStripFilter_Click", d => { d.nmMin.Value = 2000; d.nmMax.Value = 4000; });
                Assert.Equal(4000, Settings.Default.FilterMaxRpm);
                // 5000 rpm lies above the 4000 maximum, so the flag of 9 comes out as 0.
                form.DetectKnock(5000, false, 0, 0, 9, 0, out double knock, out _);
                Assert.Equal(0, knock);

                form.toolStripFilter.Checked = false;
                // Unchecked, the same 5000 rpm lets the 9 through unchanged.
                Call(form, "toolStripFilter_Click");
                form.DetectKnock(5000, false, 0, 0, 9, 0, out knock, out _);
                Assert.Equal(9, knock);
            }
        }

        [Theory]
        [InlineData(true, 1999, false)]
        [InlineData(true, 2000, true)]
        [InlineData(true, 4000, true)]
        [InlineData(true, 4001, false)]
        [InlineData(false, 9000, true)]
        public void TheFilterAllowsItsBoundsInclusive(bool enabled, double rpm, bool allowed)
        {
            // 2000 and 4000 themselves pass, one rpm beyond either bound fails, and a disabled
            // filter passes any rpm, here 9000.
            Filter.FilterEnabled = enabled;
            Filter.MinRpm = 2000;
            Filter.MaxRpm = 4000;
            Assert.Equal(allowed, Filter.Allows(rpm));
        }

        [Fact]
        public void HotKeysListsTheKeysAndScaleResizesTheWindow()
        {
            using (var form = NewForm())
            {
                // Nothing is filled and no button runs. Closing a dialog shown modally hides it
                // without disposing it, so its list can still be read after it closes.
                var keys = Through<frmHotKeys>(form, "hotKeysToolStripMenuItem_Click", d => { }, null).listViewKeys.Items.Cast<ListViewItem>().Select(i => i.Text);
                Assert.Equal(new[] { "Space", "1 - 9", "Ctrl+O", "Ctrl+S", "Ctrl+Shift+O", "Ctrl+Shift+S", "Ctrl+D", "F3", "F4", "Shift (held)" }, keys);

                // The scale dialog applies with btnApply_Click instead of OK.
                Through<frmScale>(form, "scaleToolStripMenuItem_Click", d => { d.nmWidth.Value = 900; d.nmHeight.Value = 650; }, "btnApply_Click");
                Assert.Equal(new Size(900, 650), form.Size);
            }
        }

        [Fact]
        public void TheKnockLightLightsOnAKnockAndGoesDark()
        {
            using (var form = NewForm())
            {
                form.knockLightToolStripMenuItem.Checked = true;
                Call(form, "knockLightToolStripMenuItem_Click");
                // The light window is found by its form name among the open forms.
                var light = (KnockLight)Application.OpenForms["KnockLight"];
                Call(form, "KnockAlert");
                Assert.Equal(Color.Red, light.BackColor);
                // Up to one second of message pumping gives the light time to go back to dark
                // gray; the loop stops as soon as the colour changes.
                var end = DateTime.Now.AddSeconds(1);
                while (light.BackColor == Color.Red && DateTime.Now < end)
                    Application.DoEvents();
                Assert.Equal(Color.DarkGray, light.BackColor);
                light.Close();
            }
        }

        [Fact]
        public void MenuTogglesKeepTheirStateAcrossARestart()
        {
            // The seven persisted toggles. Taking a form lets the same list be read from the
            // window made after the restart.
            Func<Form1, ToolStripMenuItem[]> toggles = f => new[] { f.ignoreOnDecelToolStripMenuItem, f.sayKnockToolStripMenuItem, f.flashWindowToolStripMenuItem,
                f.sendKnockOutputSignalToolStripMenuItem, f.highPerformanceModeToolStripMenuItem, f.saveRecordingsToolStripMenuItem, f.menuAutoGainReduction };
            using (var form = NewForm())
            {
                foreach (var item in toggles(form))
                {
                    item.Checked = !item.Checked;
                    Call(form, item.Name + "_Click");
                }
                var set = toggles(form).Select(i => i.Checked).ToList();
                form.Close();
                // What a new start reads.
                Settings.Default.Reload();
                using (var again = NewForm())
                    Assert.Equal(set, toggles(again).Select(i => i.Checked));
            }
        }
    }
}
