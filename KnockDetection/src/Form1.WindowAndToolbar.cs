/*
 * Handles the main window's keyboard shortcuts, toolbar and menu commands, window resizing and the
 * periodic timers that drive monitoring, auto-recording, the serial RPM link and the optional
 * knock server. Most handlers work by calling other handlers with null arguments, so a hotkey, a
 * toolbar button and a menu item all run the same code. The two waveform panels share a viewMode
 * field (0 both, 1 left only, 2 right only), and Form1_Resize rebuilds the two-panel layout and
 * then reapplies that mode. The damReader field is shared by the timers: timerCOMPORT_Tick creates
 * or recreates it, and the other ticks read RPM and sensor values from it only when it is not
 * null. Resizing depends on call order, because ResizeBegin and ResizeEnd each flip timerMonitor
 * and hide or show the heavy controls, so a completed drag leaves the timer as it was.
 */
using NAudio.CoreAudioApi;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Security.Principal;
using System.Drawing;
using Knock_Detection.Classes;
using Knock_Detection.Tools;
using System.IO;
using KnockServ;
using Knock_Detection.Data;
using ReadRPMSerial;

namespace Knock_Detection
{
    public partial class Form1 : Form
    {



        /// <summary>
        /// Maps released keys to actions. Each test is a separate if, so one key event can fire
        /// several of them. The Ctrl tests compare Modifiers for equality, so Ctrl+Shift+O opens
        /// only the Shift variant and not Ctrl+O as well.
        /// </summary>
        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            // Shift release is detected in two ways because KeyUp can report the ShiftKey code or
            // the Shift mask, depending on how the key arrived. Another key released while Shift
            // is still held leaves the flag alone.
            if (e.KeyCode == Keys.ShiftKey | e.KeyCode == Keys.Shift)
            {
                // Paired with Form1_KeyDown, which sets this flag on any key pressed while Shift
                // is down.
                chartAdapter1.shiftKeyPressing = false;
            }
            // Space toggles between start and stop according to isStopped.
            if (e.KeyCode == Keys.Space)
            {
                if (isStopped) btnStart_Click(null, null);
                else
                    btnStop_Click(null, null);
            }
            // Key codes 49 to 57 are D1 to D9, so D0 (48) is left out and each digit seeks to a
            // tenth of the replay stream.
            if ((int)(e.KeyCode) > 48 && (int)(e.KeyCode) <= 57)
            {
                // Any failure, such as a trackbar value out of range or a digit that will not
                // parse, is swallowed and the playback position stays where it was.
                try
                {
                    // Seeking is allowed only once replay has moved past position 0 and no
                    // recording is running.
                    if (replaystream != null && replaystream.CanRead && replaystream.Position > 0 && _isRecordBtnPressed == false)
                    {
                        justNav = DateTime.Now;
                        int newPos;
                        // The new position is (digit − 1) tenths of the stream length: for a
                        // length of 1,000,000 and key D3, 100,000 × 3 − 100,000 = 200,000, which
                        // is 20 %, and D1 goes to 0. With a modifier held, KeyData reads like "D3,
                        // Shift", which does not parse, so the catch skips the seek.
                        trkPlaybackPosition.Value = newPos = ((int)replaystream.Length / 10 * int.Parse(e.KeyData.ToString().Replace("D", "")) - ((int)(replaystream.Length / 10)));
                        replaystream.Position = newPos;
                        // Level points drawn before the jump are cleared so the chart does not
                        // join old and new positions.
                        chartAdapter1.ClearLevelsDataPoints();
                    }
                }
                catch
                {

                }
            }
            if (e.KeyCode == Keys.D && e.Modifiers == Keys.Control)
            {
                toolstripDynoButton_Click(null, null);
            }
            if (e.KeyCode == Keys.O && e.Modifiers == Keys.Control)
            {
                openRecordingToolStripMenuItem_Click(null, null);
            }
            if (e.KeyCode == Keys.S && e.Modifiers == Keys.Control)
            {
                saveRecordingToolStripMenuItem_Click(null, null);
            }
            if (e.KeyCode == Keys.O && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                OpenToolStripMenuItem_Click(null, null);
            }
            if (e.KeyCode == Keys.S && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                saveAsToolStripMenuItem_Click(null, null);
            }
            if (e.KeyCode == Keys.F4)
            {
                logOutputToolStripMenuItem_Click(null, null);
            }
            if (e.KeyCode == Keys.F3)
            {
                recentRecordingsToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Loads a samples recording and makes it the current RecordedFile. The title then shows
        /// only the file name and the application version. A null result, such as a cancelled open,
        /// changes nothing.
        /// </summary>
        private void samplesFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var samplesFile = Recording.OpenSamples(this);
            if (samplesFile != null)
            {
                RecordedFile = samplesFile;
                btnReplay.Text = "Play";
                btnReplay.Focus();
                var file = new FileInfo(samplesFile.Name);
                this.Text = "MelroNix - Knock Monitor Pro: " + file.Name + " " + Application.ProductVersion;
            }
        }

        private void sampleConfigsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Loads settings from the application's startup folder, then refreshes the status bar
            // so it shows them.
            var settingsLoader = new OpenloadSave(this);
            settingsLoader.LoadSettings(Application.StartupPath);
            UpdateStatusBar();
        }

        /// <summary>
        /// Lets the user type the lower filter edge in Hz. The knob holds kHz, so 6400 becomes 6.4.
        /// An empty entry or a cancelled prompt returns with no change, and text that does not
        /// parse throws into the empty catch, so the knob keeps its value.
        /// </summary>
        private void knobFreq1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Knock_Detection.Tools.Prompt prompt = new Knock_Detection.Tools.Prompt();
                string value = prompt.ShowDialog(@"Enter lower frequency in Hz (eg: ""6400"")", "Enter Frequency");
                if (value == "") return;
                if (!prompt.clicked) return;
                // The knob is set before ResetFilters so the filters are rebuilt from the new
                // edge.
                knobFreq1.Value = double.Parse(value) / 1000f;
                lblFreq1.Text = knobFreq1.Value + " Khz";
                ResetFilters(true);
                UpdateStatusBar();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as the lower edge, for the upper edge: 8600 Hz becomes 8.6 on the knob,
        /// followed by a filter reset and a status update.
        /// </summary>
        private void knobFreq2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Knock_Detection.Tools.Prompt prompt = new Knock_Detection.Tools.Prompt();
                string value = prompt.ShowDialog(@"Enter upper frequency in Hz (eg: ""8600"")", "Enter Frequency");
                if (value == "") return;
                if (!prompt.clicked) return;
                knobFreq2.Value = double.Parse(value) / 1000f;
                lblFreq2.Text = knobFreq2.Value + " Khz";
                ResetFilters(true);
                UpdateStatusBar();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the log viewer as a modal dialog. Its timer is started before ShowDialog because
        /// the call blocks until the viewer closes. If creating or showing it throws, the user is
        /// told there is no log.
        /// </summary>
        private void logOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frm = new Knock_Detection.Data.frmViewLog(this);
                frm.timerFixer.Start();
                frm.ShowDialog();
            }
            catch
            {
                MessageBox.Show("No log to show", "No log");
            }
        }

        private void howToUseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo("https://melronix.com/downloads/tkm4manual");
            Process.Start(processInfo);

        }

        /// <summary>
        /// Shows the hotkey list modally, owned by this form.
        /// </summary>
        private void hotKeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new frmHotKeys(this);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Pairs each legacy WaveIn device with a Core Audio capture endpoint. For every WaveIn
        /// index, it takes the first endpoint in any state whose friendly name starts with that
        /// device's product name. The dictionary is keyed by friendly name, so the WaveIn index is
        /// not kept.
        /// </summary>
        public Dictionary<string, MMDevice> GetInputAudioDevices()
        {
            var devices = new Dictionary<string, MMDevice>();
            // Enumerate devices.
            var enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();
            var waveInDeviceCount = WaveIn.DeviceCount;
            for (var waveInDevice = 0; waveInDevice < waveInDeviceCount; waveInDevice++)
            {
                var DeviceInfo = WaveIn.GetCapabilities(waveInDevice);
                foreach (var device in enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.All))
                {
                    try
                    {
                        // The match is a prefix test because the WaveIn product name is compared
                        // as the start of the longer endpoint friendly name.
                        if (device.FriendlyName != null && device.FriendlyName.StartsWith(DeviceInfo.ProductName))
                        {
                            // When two WaveIn devices resolve to the same friendly name, Add
                            // throws on the duplicate key. The catch then skips the break, so the
                            // scan moves on to later endpoints.
                            devices.Add(device.FriendlyName, device);
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
           
            return devices;
        }

        /// <summary>
        /// Collects the active render endpoints whose names do not contain "knock" in any letter
        /// case. The outer loop repeats the same endpoint scan once per WaveOut device and does not
        /// use DeviceInfo. Later passes hit duplicate keys, which the catch ignores, so each
        /// endpoint appears once. With no WaveOut devices the result is empty.
        /// </summary>
        public Dictionary<string, MMDevice> GetPlaybackAudioDevices()
        {
            var devices = new Dictionary<string, MMDevice>();
            // Enumerate devices.
            var enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();
            var waveOutDeviceCount = WaveOut.DeviceCount;
            for (var waveOutDevice = 0; waveOutDevice < waveOutDeviceCount; waveOutDevice++)
            {
                var DeviceInfo = WaveOut.GetCapabilities(waveOutDevice);
                foreach (var device in enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.All))
                {
                    try
                    {
                        if (!device.FriendlyName.ToLower().Contains("knock")
                            && device.State == DeviceState.Active)
                        {
                            devices.Add(device.FriendlyName, device);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return devices;
        }

        /// <summary>
        /// Returns the string form of each matched input endpoint, in the dictionary's enumeration
        /// order.
        /// </summary>
        List<string> BuildDeviceList()
        {
            var devices = GetInputAudioDevices();
            var DeviceList = new List<string>();
            var waveInDevices = WaveIn.DeviceCount;
            foreach (var device in devices)
            {
                DeviceList.Add(device.Value.ToString());
            }

            return DeviceList;
        }

        /// <summary>
        /// Reports whether the foreground window belongs to this process by comparing the owning
        /// process id with the current one. A zero handle, meaning no foreground window, counts as
        /// not active.
        /// </summary>
        public static bool ApplicationIsActivated()
        {
            var activatedHandle = GetForegroundWindow();
            if (activatedHandle == IntPtr.Zero)
            {
                return false;        
            }

            var procId = Process.GetCurrentProcess().Id;
            int activeProcId;
            GetWindowThreadProcessId(activatedHandle, out activeProcId);

            return activeProcId == procId;
        }

        private void purchaseSoftwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://gum.co/tkmpro2?wanted=true");
        }

        private void activateSerialNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the licence form without a modal wait.
            var frm = new LicenseInternal();
            frm.Show();
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {

        }

        private void facebookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.facebook.com/groups/243740059840332/");
        }

        /// <summary>
        /// One-shot timer: it sets knockVoiceReset and then disables itself, so it fires once each
        /// time it is enabled.
        /// </summary>
        private void timerKnockVoice_Tick(object sender, EventArgs e)
        {
            knockVoiceReset = true;
            timerKnockVoice.Enabled = false;
        }

        /// <summary>
        /// Reruns the bore-size handler so values derived from the bore are recomputed under the
        /// new mode.
        /// </summary>
        private void chkHighFreqMode_CheckedChanged(object sender, EventArgs e)
        {
            numBoreSize_ValueChanged(null, null);
        }

        /// <summary>
        /// Saves both menu check states in one Save call, including the save-recordings option,
        /// whichever item was clicked.
        /// </summary>
        private void menuAutoGainReduction_Click(object sender, EventArgs e)
        {
            Knock_Detection.Properties.Settings.Default["autogainreduction"] = menuAutoGainReduction.Checked;
            Knock_Detection.Properties.Settings.Default["saverecordings"] = saveRecordingsToolStripMenuItem.Checked;
            Knock_Detection.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Shows the gain warning only after more than 25 ticks in a row with either peak meter
        /// above 95. A single tick at or below 95 on both meters hides it and resets the count.
        /// </summary>
        private void timerLevelGainWatch_Tick(object sender, EventArgs e)
        {
            try
            {
                if (dbMeterPeakRight.Value > 95 || dbMeterPeakLeft.Value > 95)
                {
                    gainTooHighCounter++;
                    if (gainTooHighCounter > 25)
                    {
                        lblGainTooHigh.Visible = true;
                    }
                }
                else
                {
                    lblGainTooHigh.Visible = false;
                    gainTooHighCounter = 0;
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Toggles the right channel between full height and half height. When the two panels have
        /// equal heights, the right one doubles in height and moves up by one panel height to cover
        /// both slots, and the left one is hidden. Otherwise both return to equal halves, with the
        /// right one just under the left, and viewMode goes back to 0.
        /// </summary>
        private void waveformPainterRight_DoubleClick(object sender, EventArgs e)
        {
            viewMode = 2;
            waveformPainterLeft.SuspendLayout();
            waveformPainterRight.SuspendLayout();

            if (waveformPainterRight.Height == waveformPainterLeft.Height) // One control with full cal
            {
                waveformPainterRight.Height = waveformPainterLeft.Height * 2;
                waveformPainterRight.Location = new Point(waveformPainterRight.Location.X, waveformPainterRight.Location.Y - waveformPainterLeft.Height);
                waveformPainterLeft.Visible = false;
                lblwaveRightLabel.Visible = false;
                lblwaveLeftLabel.Visible = false;
                waveformPainterLeft.SendToBack();

            }
            else // Two panels
            {
                waveformPainterRight.Height = waveformPainterLeft.Height;
                waveformPainterRight.Location = new Point(waveformPainterRight.Location.X, waveformPainterLeft.Location.Y + waveformPainterLeft.Height + 1);
                waveformPainterLeft.Visible = true;
                viewMode = 0;
                lblwaveRightLabel.Visible = true;
                lblwaveLeftLabel.Visible = true;
            }
            waveformPainterRight.waveformPainter.Invalidate();
            waveformPainterLeft.waveformPainter.Invalidate();

            waveformPainterLeft.ResumeLayout();
            waveformPainterRight.ResumeLayout();
            // The repaint and layout calls only refresh the display, and the one-pixel height
            // change through MoveWindow makes the window run its resize handling again.
            ResizeRedraw = true;

            waveformPainterLeft.waveformPainter.BackColor = waveformPainterLeft.waveformPainter.BackColor;
            waveformPainterRight.waveformPainter.BackColor = waveformPainterRight.waveformPainter.BackColor;
            MoveWindow(Handle, Location.X, Location.Y, Width, Height + 1, true);
        }

        /// <summary>
        /// Toggles the left channel between full height (the waveform panel less the trackbar
        /// height) and half height, in the same way as the right-channel handler. viewMode becomes
        /// 1, or 0 when the view is restored.
        /// </summary>
        private void waveformPainterLeft_DoubleClick(object sender, EventArgs e)
        {
            viewMode = 1;
            waveformPainterLeft.SuspendLayout();
            waveformPainterRight.SuspendLayout();

            // The right panel is pushed down by one panel height so it moves out from behind the
            // enlarged left panel; restoring puts it back under the left one.
            waveformPainterRight.Location = new Point(waveformPainterRight.Location.X, waveformPainterRight.Location.Y + waveformPainterLeft.Height);
            waveformPainterLeft.Visible = true;
            if (waveformPainterLeft.Height == waveformPainterRight.Height) // One control with full cal
            {
                waveformPainterLeft.Height = pnlWaveForms.Height - trkPlaybackPosition.Height;
                lblwaveRightLabel.Visible = false;
                lblwaveLeftLabel.Visible = false;
                waveformPainterRight.SendToBack();

            }
            else // Two panels
            {
                // Restoring sets the left height back first, because the right panel's new Y
                // position is worked out from it.
                waveformPainterLeft.Height = waveformPainterRight.Height;
                waveformPainterRight.Location = new Point(waveformPainterRight.Location.X, waveformPainterLeft.Location.Y + waveformPainterLeft.Height + 1);
                viewMode = 0;
                lblwaveLeftLabel.Visible = true;
                lblwaveRightLabel.Visible = true;
            }
            waveformPainterRight.waveformPainter.Invalidate();
            waveformPainterLeft.waveformPainter.Invalidate();

            waveformPainterLeft.ResumeLayout();
            waveformPainterRight.ResumeLayout();
            ResizeRedraw = true;

            waveformPainterLeft.waveformPainter.BackColor = waveformPainterLeft.waveformPainter.BackColor;
            waveformPainterRight.waveformPainter.BackColor = waveformPainterRight.waveformPainter.BackColor;
            MoveWindow(Handle, Location.X, Location.Y, Width, Height + 1, true);
        }

        private void timerLicenseCheck_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the left channel only, with the same toggle as double-clicking it.
        /// </summary>
        public void ContextmenuItemLEftSideonly_Click(object sender, EventArgs e)
        {
            waveformPainterLeft_DoubleClick(null, null);
        }

        /// <summary>
        /// Shows the right channel only, with the same toggle as double-clicking it.
        /// </summary>
        public void ContextmenuItemRightSideonly_Click(object sender, EventArgs e)
        {

            waveformPainterRight_DoubleClick(null, null);
        }

        /// <summary>
        /// Rebuilds the two-panel layout from the container size and then reapplies any
        /// single-channel view. Reapplying works because the panels are made equal in height first,
        /// so the double-click handler takes its enlarge branch again.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {

            // Each panel gets half of the container height after a fixed 29 pixels is taken off.
            // For a height of 429 that is (429 − 29) / 2 = 200, and the right panel is placed at Y
            // 201.
            waveformPainterLeft.Size = new Size(pnlWaveForms.Width, (pnlWaveForms.Height - 29) / 2);
            waveformPainterRight.Location = new Point(waveformPainterLeft.Location.X, waveformPainterLeft.Height + 1);
            waveformPainterRight.Size = waveformPainterLeft.Size;
            lblwaveRightLabel.Location = waveformPainterRight.Location;
            waveformPainterLeft.Refresh();
            waveformPainterRight.Refresh();

            if (viewMode == 1)
                waveformPainterLeft_DoubleClick(null, null);
            else if (viewMode == 2)
                waveformPainterRight_DoubleClick(null, null);

            // The threshold handler is rerun so the threshold display follows the new size.
            trkThresh_ValueChanged(null, null);
            Update();
            Refresh();
            ResumeLayout();
            Positioning.CenterHorizontally(pnlKnobContainer);
            // The size is saved on every resize, so the last size is kept without any explicit
            // save.
            SaveFormSize();
        }

        void SaveFormSize()
        {
            Knock_Detection.Properties.Settings.Default["Width"] = Width;
            Knock_Detection.Properties.Settings.Default["Height"] = Height;
            Knock_Detection.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A stored -1 means no size has been saved yet, and the designer size is kept for that
        /// dimension.
        /// </summary>
        void LoadFormSize()
        {
            if (Knock_Detection.Properties.Settings.Default.Width != -1)
            Width = Knock_Detection.Properties.Settings.Default.Width;

            if (Knock_Detection.Properties.Settings.Default.Height != -1)
            Height = Knock_Detection.Properties.Settings.Default.Height;

            Update();
        }

        private void pnlProControls_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the full resize layout and then resets the splitter to its default position.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
            Form1_Resize(this, null);
            this.setSplitterDistanceDefault();
        }

        private void timerChartLogger_Tick(object sender, EventArgs e)
        {
            bool isbtnstopped = isStopped;
        }

        private void micLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("control", "mmsys.cpl,,1");
        }

        private void Form1_Move(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Main monitor tick. It returns at once until a serial reader exists, so knock processing
        /// and auto-recording also wait for it.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            if (damReader is null)
            {
                return;
            }
            // GetRPM also fills curRpm through the ref argument. The label shows the returned
            // value times RPMMultiplier, rounded.
            rpmStatusLabel.Text = Math.Round(damReader.GetRPM(ref curRpm) * (double)RPMMultiplier) + " RPM";
            decelStatusLabel.Visible = damReader.isDecel;
            toolStrip1.BackColor = Color.FromKnownColor(KnownColor.Control);
            FFTsize = 1;
            // Both branches set a 1 ms interval, so battery power only changes the
            // runningOnBattery flag.
            if (IsOnBatteryPower())
            {
                runningOnBattery = true;
                timer1.Interval = 1;
                FFTsize = 1;
            }
            else
            {
                timer1.Interval = 1;
                runningOnBattery = false;
            }
            // Without high-performance mode, the tick slows to 4 ms and FFTsize becomes 3. This
            // overrides the values set just above.
            if (!Properties.Settings.Default.HighPerformanceMode) { timer1.Interval = 4; FFTsize = 3; }

            // Layout is suspended while ProcessKnockMonitor updates the controls, and it runs only
            // while monitoring.
            SuspendLayout();
            if (!isStopped)
                ProcessKnockMonitor();
            ResumeLayout();

            // Auto-recording starts once curRpm rises above AutoRecordStart while idle. That needs
            // a configured input device, no replay and no recording already running.
            if (recordButtonAutoRecordMenuItem.Checked)
            {
                if (Properties.Settings.Default.inputdevice != ""
                    && isStopped
                    && !isReplaying
                    && !_isRecordBtnPressed
                    && curRpm > Properties.Settings.Default.AutoRecordStart)
                {
                    wasAutoRec = true;
                    autoStopCalled = false;
                    btnStart_Click(null, null);
                    // The menu check and the saved setting are set to true again after each start
                    // or stop, so auto-recording stays armed.
                    recordButtonAutoRecordMenuItem.Checked = Properties.Settings.Default.AutoRecordEnabled = true;

                }
                // Both stop rules need wasAutoRec, so a recording started by hand is never stopped
                // here. For example, with start 3000 and stop 1500, recording begins above 3000
                // RPM and ends when the value falls below 1500.
                if (_isRecordBtnPressed && curRpm < Properties.Settings.Default.AutoRecordStop && wasAutoRec)
                {
                    autoStopCalled = true;
                    AutoStop();
                    recordButtonAutoRecordMenuItem.Checked = Properties.Settings.Default.AutoRecordEnabled = true;
                }
                // The second stop rule also stops when RPM is above the stop value, but only when
                // the stop value is set higher than the start value.
                if (_isRecordBtnPressed && curRpm > Properties.Settings.Default.AutoRecordStop && Properties.Settings.Default.AutoRecordStop > Properties.Settings.Default.AutoRecordStart && wasAutoRec)
                {
                    autoStopCalled = true;
                    AutoStop();
                    recordButtonAutoRecordMenuItem.Checked = Properties.Settings.Default.AutoRecordEnabled = true;
                }
            }
        }

        /// <summary>
        /// Reconnect timer. It replaces a reader that cannot read with a new one on the same port
        /// name, or creates the first reader from the saved COM setting. Failures are swallowed, so
        /// the next tick tries again.
        /// </summary>
        private void timerCOMPORT_Tick(object sender, EventArgs e)
        {
            try
            {
                if (damReader is null || !damReader.CanRead())
                {
                    if (damReader != null)
                    {
                        try
                        {
                            // The old port is closed before a new reader opens the same port name.
                            damReader.port.Close();
                            damReader = new DAMReader(damReader.port.PortName, Properties.Settings.Default.rpmSmoothing);
                        }
                        catch
                        {

                        }

                    }
                    else
                    {
                        damReader = new DAMReader(Properties.Settings.Default.COM, Properties.Settings.Default.rpmSmoothing);
                    }
                };
            }
            catch
            {


            }

        }

        /// <summary>
        /// Runs the resize layout. When maximized, it moves the outer splitter so the bottom area
        /// is only as tall as the inner container's Panel2MinSize.
        /// </summary>
        private void Form1_MaximizedBoundsChanged(object sender, EventArgs e)
        {
            Form1_Resize(this, null);
            if (WindowState == FormWindowState.Maximized)
                splitContainer1.SplitterDistance = splitContainer1.Height - splitContainer2.Panel2MinSize;
        }

        /// <summary>
        /// The multiplier chosen in the modal dialog is copied to both the form and the chart, so
        /// the label and the chart scale RPM the same way.
        /// </summary>
        private void loggerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var loggerSettings = new frmLoggerSettings();
            loggerSettings.ShowDialog(this);
            RPMMultiplier = chartAdapter1.RPMMultiplier = loggerSettings.RPMmultiplier;
            if (damReader != null)
            {
                // Sends the inverse of the multiplier to the device. A multiplier of 2 gives
                // "TKMMLT|0.5|", and Flush pushes it out.
                damReader.outBuffer = "TKMMLT|" + (decimal.One / RPMMultiplier).ToString() + "|";
                damReader.Flush();
            }
            // The retry count starts over after the settings change.
            damRetries = 0;
        }

        /// <summary>
        /// Ends a drag resize. It undoes the hiding done in ResizeBegin, and flipping timerMonitor
        /// again returns it to its state before the drag.
        /// </summary>
        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            Form1_Resize(this, null);

            timerMonitor.Enabled = !timerMonitor.Enabled;
            chartAdapter1.chartThreshold.Visible = true;
            waveformPainterLeft.Visible = waveformPainterRight.Visible = true;
            groupBoxFilterKnobbs.Refresh();
            Application.DoEvents();
            try
            {
                // Setting SplitterDistance can throw when the value falls outside the allowed
                // range, so a failure leaves the splitter where it was.
                splitContainer1.SplitterDistance = splitContainer1.Height - splitContainer2.Panel2MinSize;
            }
            catch
            {
            }

            if (WindowState == FormWindowState.Normal)
            {
                // Random(1) has a fixed seed and Next(-1, 1) returns -1 or 0, so the width changes
                // by at most one pixel to force a relayout.
                Width += new Random(1).Next(-1, 1);
                Update();
            }
            SuspendLayout();
        }

        /// <summary>
        /// Starts a drag resize. It suspends layout, flips timerMonitor and hides the chart and
        /// waveform panels so they are not redrawn on each drag step.
        /// </summary>
        private void Form1_ResizeBegin_1(object sender, EventArgs e)
        {
            SuspendLayout();
            timerMonitor.Enabled = !timerMonitor.Enabled;
            chartAdapter1.chartThreshold.Visible = false;
            waveformPainterLeft.Visible = waveformPainterRight.Visible = false;
        }

        /// <summary>
        /// Toggles replay with logged data and keeps both menu checks in step with the flag.
        /// Filters are reset in both directions.
        /// </summary>
        private void rePlayWithLoggedInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = (replayWithLoggedData ? false : true);
            ResetFilters(true);
            if (replayWithLoggedData)
            {
                var settingsLoader = new OpenloadSave(this);
                // Settings logged with the recording are read from the .TKM file that sits beside
                // the .wav (or ".WAV").
                settingsLoader.LoadSettingsEx(Path.ChangeExtension(RecordedFile.Name, ".TKM"), true);
            }
            else
            {
                // Turning the option off enables the filter knob groups again.
                groupBoxFilterKnobbs.Enabled = true;
                pnlKnobContainer.Enabled = true;
            }
        }

        private void waveformPainterRight_Click(object sender, EventArgs e)
        {
            (sender as Control).Refresh();
        }

        /// <summary>
        /// Forces the two-panel view. It uses the same halving as Form1_Resize and then places the
        /// right panel at X 0, directly under the left one.
        /// </summary>
        private void viewBothSidesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewMode = 0;
            waveformPainterRight.Visible = waveformPainterLeft.Visible = true;

            waveformPainterRight.Location = new Point(waveformPainterLeft.Location.X, waveformPainterLeft.Height);
            waveformPainterLeft.Size = new Size(waveformPainterLeft.Width, (pnlWaveForms.Height - 29) / 2);
            waveformPainterRight.Size = waveformPainterLeft.Size;

            waveformPainterRight.Location = new Point(0, waveformPainterLeft.Location.Y + waveformPainterLeft.Height);
            lblwaveRightLabel.Location = waveformPainterRight.Location;

            waveformPainterLeft.Visible = true;
            lblwaveLeftLabel.Visible = true;
            lblwaveRightLabel.Visible = true;
            this.Invalidate();
            ResizeRedraw = true;
        }

        private void bufferSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            var frm = new BufferSize();
            frm.ShowDialog(this);
        }

        private void Form1_Deactivate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the Shift flag on any key pressed while Shift is held. Form1_KeyUp clears it.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift)
                chartAdapter1.shiftKeyPressing = true;
        }

        /// <summary>
        /// The highlight colour is applied only while stopped, so an active button keeps its
        /// running look.
        /// </summary>
        private void btnListen_MouseEnter(object sender, EventArgs e)
        {
            if (isStopped)
            {
                btnListen.BackColor = Knock_Detection.Properties.Settings.Default.RecordButtonColor;
                btnListen.ForeColor = Color.White;
            }
        }

        private void trkWaveFormRate_ValueChanged(object sender, EventArgs e)
        {
        }

        private void pnlBasicControls_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Deletes the current recording only when nothing is running. Exceptions, such as having
        /// no recording loaded, are swallowed.
        /// </summary>
        private void deleteThisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (isStopped)
                {
                    DeleteRecording(RecordedFile.Name);
                }
                else
                {
                    MessageBox.Show("Playing must first be stopped");
                }
            }
            catch
            {
            }
        }

        private void waveformPainterLeft_Click(object sender, EventArgs e)
        {
            (sender as Control).Refresh();
        }

        /// <summary>
        /// Same toggle as the replay menu item, and it keeps both checks in step. This path only
        /// swaps the icon, with no filter reset or settings load.
        /// </summary>
        private void toolStripOriginalLevels_Click(object sender, EventArgs e)
        {
            rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = (replayWithLoggedData ? false : true);

            if (toolStripOriginalLevels.Checked)
            {
                toolStripOriginalLevels.Image = Knock_Detection.Properties.Resources.equalizer_Checked;
            }
            else
            {
                toolStripOriginalLevels.Image = Knock_Detection.Properties.Resources.equalizer;
            }
        }

        /// <summary>
        /// Reads the check state the button already holds when the click arrives. Checked opens the
        /// filter dialog; unchecked turns off the shared Filter.FilterEnabled switch and restores
        /// the plain icon.
        /// </summary>
        private void toolStripFilter_Click(object sender, EventArgs e)
        {
            if (toolStripFilter.Checked)
            {
                toolStripFilter.Image = Knock_Detection.Properties.Resources.funnel_checked;
                var frm = new frmFilter(this);
                frm.ShowDialog(this);
            }
            else
            {
                Knock_Detection.Classes.Filter.FilterEnabled = false;
                toolStripFilter.Image = Knock_Detection.Properties.Resources.funnel;
            }
        }

        private void toolStripOpen_Click(object sender, EventArgs e)
        {
            openRecordingToolStripMenuItem_Click(null, null);
        }

        private void toolStripSave_Click(object sender, EventArgs e)
        {
            saveRecordingToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Saves the threshold chart as a PNG under the app data folder and then selects it in
        /// Explorer. The name holds only the long date, so two saves on the same day use the same
        /// path.
        /// </summary>
        private void saveGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fileName = appDirPath + "\\Knock Monitor Pro\\Graph " + DateTime.Now.ToLongDateString() + ".png";
            // The folder is created first so that SaveImage has somewhere to write.
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(appDirPath + "\\Knock Monitor Pro\\");

            this.chartAdapter1.chartThreshold.SaveImage(fileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);

            Process.Start("explorer.exe", "/select, \"" + fileName + "\"");
        }

        /// <summary>
        /// Copies the screen area under the window's bounds into a bitmap. Any window lying over
        /// that area is captured too. The file is named by date, like the graph export.
        /// </summary>
        private void screenshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = Width;
            int height = Height;
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics memoryGraphics = Graphics.FromImage(bmp);
            memoryGraphics.CopyFromScreen(this.Bounds.Left, this.Bounds.Top, 0, 0, new Size(width, height), CopyPixelOperation.SourceCopy);
            var fileName = appDirPath + "\\Knock Monitor Pro\\screenshot " + DateTime.Now.ToLongDateString() + ".png";
            Directory.CreateDirectory(appDirPath + "\\Knock Monitor Pro\\");
            using (var file = File.Create(fileName)) bmp.Save(file, ImageFormat.Png);
            memoryGraphics.Dispose();
            bmp.Dispose();
            Process.Start("explorer.exe", "/select, \"" + fileName + "\"");
        }

        private void toolStripViewLog_Click(object sender, EventArgs e)
        {
            logOutputToolStripMenuItem_Click(null, null);

        }

        private void toolStripLoggerSettings_Click(object sender, EventArgs e)
        {
            loggerSettingsToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Knob scrolling is allowed only while the pointer is over the knob; MouseLeave turns it
        /// off again.
        /// </summary>
        private void knobQz_MouseEnter(object sender, EventArgs e)
        {
            knobQzScrollable = true;
        }

        private void knobQz_MouseLeave(object sender, EventArgs e)
        {
            knobQzScrollable = false;
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            activated = true;
        }

        /// <summary>
        /// Connection indicator. It turns green when the reader is connected and readable. When the
        /// reader exists but cannot read, the colour switches between red and gray on each tick, so
        /// it blinks. With no reader yet, the indicator keeps its last state.
        /// </summary>
        private void timerDamConnectedCheck_Tick(object sender, EventArgs e)
        {
            var now = DateTime.Now;
            if (!(damReader is null) && damReader.Connected && damReader.CanRead())
            {
                btnMenuConnected.ToolTipText = "Connected";
                btnMenuConnected.ForeColor = Color.LimeGreen;
            }
            else if (!(damReader is null) && !damReader.CanRead())
            {
                btnMenuConnected.ForeColor = (btnMenuConnected.ForeColor == Color.Red) ? Color.Gray : Color.Red;
                btnMenuConnected.ToolTipText = "Disconnected";
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Toggles a single recordings window. It looks the form up by name in OpenForms, so only
        /// one instance exists; a hidden one is shown and brought to the front, and a visible one
        /// is hidden.
        /// </summary>
        private void recentRecordingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["frmRecordings"] == null)
            {
                var frm = new Knock_Detection.Data.frmRecordings();
                frm.Show();
            }
            else
            {
                if ((Application.OpenForms["frmRecordings"] as Knock_Detection.Data.frmRecordings).Visible)
                {
                    (Application.OpenForms["frmRecordings"] as Knock_Detection.Data.frmRecordings)?.Hide();
                }
                else
                {
                    (Application.OpenForms["frmRecordings"] as Knock_Detection.Data.frmRecordings)?.Show();
                    (Application.OpenForms["frmRecordings"] as Knock_Detection.Data.frmRecordings)?.BringToFront();
                }
            }
        }

        private void trkVUPeriod_ValueChanged(object sender, EventArgs e)
        {
            VUperiod = trkVUPeriod.Value;
        }

        /// <summary>
        /// Checks the current Windows identity for the built-in Administrators role.
        /// </summary>
        private static bool IsUserAdministrator()
        {
            //bool value to hold our return value
            bool isAdmin;
            using (WindowsIdentity user = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(user);
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return isAdmin;
        }

        /// <summary>
        /// Server and idle-display tick. When the server option is on, it creates the server on
        /// first use, starts it on the configured port, and pushes the latest reader values on each
        /// tick.
        /// </summary>
        private void timerMonitor_Tick(object sender, EventArgs e)
        {
            if (Knock_Detection.Properties.Settings.Default.ServerEnabled)
            {
                try
                {
                    if (server == null)
                        server = new KnockServer();
                    if (!server.Started)
                        server.Start(Knock_Detection.Properties.Settings.Default.ServerPort);
                }
                catch
                {
                    // A start failure without admin rights shows a warning once per run, guarded
                    // by serverWArningShowed.
                    if (!IsUserAdministrator() && !serverWArningShowed)
                    {
                        serverWArningShowed = true;
                        MessageBox.Show("Please note, you have TN web server enabled but you are not\r\nrunning the app as admin. Restart as admin if you need the web server.", "No tcp/ip socket permission?");
                    }
                }
                server.data.RPM = GetRpm();
                if (damReader != null)
                {
                    server.UpdateServer(
                        GetRpm(),
                        (double)damReader.GetMAP(),
                        damReader.GetSNDL(),
                        damReader.GetSNDR(),
                        damReader.GetThresh(),
                        (double)damReader.KnockLeft,
                        (double)damReader.KnockRight,
                        damReader.CylinderValues
                    );
                }
            }
            // While stopped, the chart still gets the RPM with zero levels, so the RPM trace keeps
            // moving when idle. The chart's parent is set the first time this runs.
            if (isStopped)
            {
                var rpm = GetRpm();
                if (this.chartAdapter1.formParent == null)
                {
                    chartAdapter1.formParent = this;
                }
                chartAdapter1.Addlevels(rpm, 0, 0, 0, 0, 0, 0, 0, false, TimeSpan.MinValue, false);
                lblRpm.Text = rpm + " RPM";
                lblBoost.Text = GetBoost().ToString();
            }
            // While recording, only the RPM and boost labels are refreshed here.
            if (_isRecordBtnPressed)
            {
                var rpm = GetRpm();
                lblRpm.Text = rpm + " RPM";
                lblBoost.Text = GetBoost().ToString();
            }
        }

        private void waveformPainterLeft_MouseMove(object sender, MouseEventArgs e)
        {
            var mp = e.Location;
        }

        private void statusStrip1_DoubleClick(object sender, EventArgs e)
        {

        }
    }
}
