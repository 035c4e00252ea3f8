/*
 * Handles the main form's menu items, timers, knob mouse-wheel steps, window messages and file
 * drops. Most handlers copy a control's state into Settings.Default, and many then call Save. The
 * shared damReader drives much of the logic: its Connected flag and Version gate the input-device
 * list and the filter bypass, and the preview timer polls its sound and knock values into
 * chartAdapter1. Knob handlers check each step against limits, then call updatePotsValues and
 * ResetFilters(true) so the values take effect. Splitter positions are stored only after
 * timerStartupSplitterSet sets splitterFromMemoryEnabled, and WndProc saves the window state after
 * Windows applies a minimize, maximize or restore.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Knock_Detection.Classes;
using Knock_Detection.Controls;
using Knock_Detection.Properties;
using Knock_Detection.Tools;
using KnockServ;
using NAudio.CoreAudioApi;
using NAudio.Dsp;
using NAudio.Gui;
using NAudio.Mixer;
using NAudio.Wave;
using ReadRPMSerial;

namespace Knock_Detection
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Stops the playback timer, relabels the replay button to show whether saved recordings
        /// are enabled, and saves the checked state. Both branches set the same Listen text, so
        /// only the Play button label differs.
        /// </summary>
        private void saveRecordingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timerPlayback.Enabled = false;
            if (saveRecordingsToolStripMenuItem.Checked)
            {
                btnListen.Text = "&Listen";
                btnReplay.Text = "&Play";
            }
            else
            {
                btnListen.Text = "&Listen";
                btnReplay.Text = "Saved Recordings\r\nNot Enabled";
            }
            Settings.Default.saverecordings = saveRecordingsToolStripMenuItem.Checked;
            Settings.Default.Save();

        }
        /// <summary>
        /// Fills the input-device combo once per enabling of timerDevices. Every path, including an
        /// exception, ends by disabling the timer, except the early return below.
        /// </summary>
        private void timerDevices_Tick(object sender, EventArgs e)
        {
            try
            {
                if (damReader.Connected)
                {

                    // The list is rebuilt only while no real device is chosen: nothing selected,
                    // the placeholder entry, or empty text.
                    if (comboBoxMicSources.SelectedItem == null ||
                         comboBoxMicSources.SelectedItem.ToString().ToLower() == "select input device" || comboBoxMicSources.Text == "")
                    {
                        // Returning here skips disabling timerDevices, so the tick repeats while
                        // this case holds.
                        if (comboBoxMicSources.SelectedItem != null && comboBoxMicSources.SelectedItem.ToString().ToLower().Contains("digital audio")) return;
                        // Clears the list when its first entry names neither a digital-audio nor a
                        // knock device, for example the placeholder "Select input device". A list
                        // already headed by a matching device is kept, and the devices found below
                        // are appended to it.
                        if (comboBoxMicSources.Items.Count>0 && !comboBoxMicSources.Items[0].ToString().ToLower().Contains("digital audio") && !comboBoxMicSources.Items[0].ToString().ToLower().Contains("knock")) comboBoxMicSources.Items.Clear();
                        // Asks NAudio's Core Audio enumerator for active capture endpoints only,
                        // so disabled or unplugged inputs are not offered.
                        MMDeviceCollection devices = new MMDeviceEnumerator().EnumerateAudioEndPoints(DataFlow.Capture,
                                             DeviceState.Active);
 
                        // For Version 3.0 and above, devices whose friendly name contains "digital
                        // audio" or "knock" (case-insensitive) are added first. All active capture
                        // devices are added only if the list is still empty.
                        if (damReader.Version >= 3.0)
                        {
                            comboBoxMicSources.Items.AddRange(
                            devices.ToArray().Where(x => x.FriendlyName.ToLower().Contains("digital audio") || x.FriendlyName.ToLower().Contains("knock"))
                            .ToArray());
                            if (comboBoxMicSources.Items.Count == 0) comboBoxMicSources.Items.AddRange(devices.ToArray());
                            // A single candidate is selected automatically. With two or more, the
                            // user must pick one.
                            if (comboBoxMicSources.Items.Count == 1)
                                comboBoxMicSources.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // With no connection, the list is reset to the single placeholder, which is
                    // selected. This makes the rebuild condition above true on a later run.
                    comboBoxMicSources.Items.Clear();
                    comboBoxMicSources.Items.Add("Select input device");
                    comboBoxMicSources.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown with the handler name appended unless _suppressErrors is set.
                // Either way, execution continues to disable the timer below.
                if (!Settings.Default._suppressErrors)
                    MessageBox.Show(ex.ToString() + "timerDevices_Tick");
            }
            timerDevices.Enabled = false;
        }
        /// <summary>
        /// Opening the combo refreshes the list from BuildDeviceList and raises
        /// setAmpAfterDeviceSelect. This needs both a connection and Version 3.0 or above;
        /// otherwise a message is shown and the list is left alone.
        /// </summary>
        private void comboBoxMicSources_Click(object sender, EventArgs e)
        {
            if (damReader.Connected && damReader.Version >= 3.0)
            {
                deviceList = BuildDeviceList();
                comboBoxMicSources.Items.Clear();
                comboBoxMicSources.Items.AddRange(deviceList.ToArray());
                setAmpAfterDeviceSelect = true;
            }
            else
            {
                MessageBox.Show(
                    "Device is not connected. Ensure the device is plugged in and\r\n the serial port is selected in settings",
                    "Not connected");
            }
        }
        /// <summary>
        /// Copies the checked state into the ignoreOnDecel field and its setting in one chained
        /// assignment, then saves.
        /// </summary>
        private void ignoreOnDecelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ignoreOnDecel = Settings.Default.ignoreOnDecel = ignoreOnDecelToolStripMenuItem.Checked;
            Settings.Default.Save();
        }
        private void knockLightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowKnockLight follows the item. An already open light window is reused, and it is
            // closed when the item is unchecked.
            Settings.Default.ShowKnockLight = knockLightToolStripMenuItem.Checked;
            // Application.OpenForms is indexed by form Name, so this finds the window only when
            // the light form's Name is "KnockLight".
            if (Application.OpenForms["KnockLight"] != null)
            {
                knockLight = Application.OpenForms["KnockLight"] as KnockLight;
                if (!knockLightToolStripMenuItem.Checked)
                {
                    knockLight.Close();
                }
                return;
            }
            if (knockLightToolStripMenuItem.Checked)
            {
                knockLight = new KnockLight();
                knockLight.BackColor = Color.DarkGray;
                knockLight.Show();
            }
        }

        /// <summary>
        /// Shows any error text held by damReader first. It then opens ErrorLog.txt from the user's
        /// application-data folder with its associated program through Process.Start.
        /// </summary>
        private void programErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (damReader.error != "")
            {
                MessageBox.Show(damReader.error);
            }
            try
            {
                // Without a log file, the user gets a notice and nothing is opened.
                if (File.Exists(Application.UserAppDataPath + "\\ErrorLog.txt") == false)
                {
                    MessageBox.Show("No error logged as yet", "No error");
                    return;
                }
                Process.Start(Application.UserAppDataPath + "\\ErrorLog.txt");
            }
            catch (Exception ex)
            {
                if (!Settings.Default._suppressErrors)
                    MessageBox.Show(ex.ToString() + "timerDevices_Tick");
            }
        }

        /// <summary>
        /// Unlike most toggles here, this only updates the in-memory setting. It is persisted only
        /// when Settings.Default.Save is called somewhere.
        /// </summary>
        private void highPerformanceModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.HighPerformanceMode = highPerformanceModeToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Checking the item opens frmAutoRecord modally and waits for it to close before the flag
        /// is stored and saved. The dialog's result is not examined. Unchecking stores false
        /// without showing the dialog.
        /// </summary>
        private void recordButtonAutoRecordMenuItem_Click(object sender, EventArgs e)
        {
            if (recordButtonAutoRecordMenuItem.Checked)
            {
                frmAutoRecord autorec = new frmAutoRecord();
                autorec.ShowDialog();
            }
            Settings.Default.AutoRecordEnabled = recordButtonAutoRecordMenuItem.Checked;

            Settings.Default.Save();
        }

        private void knobFreq1_Load(object sender, EventArgs e)
        {

        }




        private void waveformPainterRight_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the status strip to match the item. The choice is not saved.
        /// </summary>
        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusStrip1.Visible = statusBarToolStripMenuItem.Checked;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The splitter position is stored only after the startup timer has enabled it, so
            // restoring the layout does not overwrite the saved value.
            if (splitterFromMemoryEnabled)
            {
                Settings.Default.SplitterDistance1 = splitContainer1.SplitterDistance;
                Settings.Default.Save();
            }
            // Re-runs the resize layout whether or not the position was stored, so controls follow
            // the new panel sizes.
            Form1_Resize(null, null);
        }

        /// <summary>
        /// Uses the same persistence rule as splitContainer1, applied to the main splitter.
        /// </summary>
        private void splitterMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splitterFromMemoryEnabled)
            {
                Settings.Default.SplitterDistance2 = splitterMain.SplitterDistance;
                Settings.Default.Save();
            }
            // Re-centres the knob panel and re-docks the waveform panel to fill the resized area.
            Positioning.CenterHorizontally(pnlKnobContainer);
            pnlWaveForms.Dock = DockStyle.Fill;
            // Restarting timerStartupSplitterSet means its next tick sets
            // splitterFromMemoryEnabled again and stops the timer.
            timerStartupSplitterSet.Start();
            // Grows the window height by one pixel with repaint requested, so Windows issues a
            // size change and redraw that lays the form out again.
            MoveWindow(Handle, Location.X, Location.Y, Width, Height + 1, true);
        }


        /// <summary>
        /// Builds the dyno view from the CSV named after the current recording: "run.wav" becomes
        /// "run.csv". Replace changes every ".wav" in the path, not just the extension. A new Dyno
        /// form is created when none is open. Otherwise the open one reprocesses the file, has
        /// button1_Click invoked, and is brought forward.
        /// </summary>
        private void toolstripDynoButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (Application.OpenForms["Dyno"] == null)
                {
                    Dyno dyno = new Dyno();
                    dyno.Process(recordingfileName.Replace(".wav", ".csv"));
                    dyno.Show();
                    return;
                }
                Dyno openDyno = Application.OpenForms["Dyno"] as Dyno;
                openDyno.Process(recordingfileName.Replace(".wav", ".csv"));
                openDyno.button1_Click(null, null);
                openDyno.BringToFront();
            }
            catch (Exception)
            {
                // Any failure, such as a null recordingfileName making Replace throw, ends in this
                // one generic message.
                MessageBox.Show("Could not produce dyno.\nEnsure that you did a log first.");
            }
        }

        /// <summary>
        /// Runs once: it enables splitter persistence and stops itself, so layout changes made
        /// before its first tick are not saved.
        /// </summary>
        private void timerStartupSplitterSet_Tick(object sender, EventArgs e)
        {
            splitterFromMemoryEnabled = true;
            timerStartupSplitterSet.Enabled = false;

        }

        /// <summary>
        /// Opens the downloads page with the system's default handler for web addresses.
        /// </summary>
        private void downloadsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor-site.example/downloads");
        }


        /// <summary>
        /// Does nothing while disconnected. For Version above 3.0, after the user confirms, only
        /// the raw-sound label changes and the device keeps its filtering. Exactly 3.0 takes the
        /// other branch.
        /// </summary>
        private void bypassFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (damReader.Connected)
            {
                if (damReader.Version > 3.0)
                {
                    if (bypassFilterToolStripMenuItem.Checked)
                    {
                        // Cancel unchecks the item and returns before UpdateSettings, so nothing
                        // else changes.
                        if (MessageBox.Show("Filters will by bypassed on PC but not on device,\r\nyou will hear unfiltered engine sound", "Bypass filter - Raw Sound", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            bypassFilterToolStripMenuItem.Checked = false;
                            return;
                        }
                        lblRawSound.Visible = true;
                    }
                    else lblRawSound.Visible = false;

                }
                else
                {
                    // On the other branch, bypass turns off Helper.freqFilterEnabled, disables the
                    // filter knobs and shows lblBypassed. Unchecking reverses all three.
                    Helper.freqFilterEnabled = !bypassFilterToolStripMenuItem.Checked;
                    groupBoxFilterKnobbs.Enabled = !bypassFilterToolStripMenuItem.Checked;
                    lblBypassed.Visible = bypassFilterToolStripMenuItem.Checked;
                    if (bypassFilterToolStripMenuItem.Checked)
                    {
                        // The current pre-amp value is remembered so that unchecking can restore
                        // it. Bypass then sets 200, or 100 when either V3 flag is set.
                        lastPreAmpVal = potPreAmp.Value;
                        pnlKnobContainer.BackColor = Color.Silver;
                        potPreAmp.Value = 200;
                        if (damReader.isV3 || isV3)
                        {
                            potPreAmp.Value = 100;
                        }
                    }
                    else
                    {
                        pnlKnobContainer.BackColor = Color.Transparent;
                        // A remembered value of 0 is treated as nothing stored, so the knob keeps
                        // its current value.
                        potPreAmp.Value = (lastPreAmpVal == 0) ? potPreAmp.Value : lastPreAmpVal;
                    }
                }
                // Runs for both version branches unless the user cancelled the bypass prompt.
                UpdateSettings();
            }
        }
        /// <summary>
        /// Touching the pre-amp knob turns off auto gain reduction. The item is unchecked first,
        /// then its click handler runs, so it sees the new unchecked state.
        /// </summary>
        private void potPreAmp_Click(object sender, EventArgs e)
        {
            if (menuAutoGainReduction.Checked)
            {
                menuAutoGainReduction.Checked = false;
                menuAutoGainReduction_Click(null, null);
            }
        }

        /// <summary>
        /// When damReader is null or disconnected, it returns before disabling the timer, so it
        /// retries on each tick. Once connected, the timer is disabled before any work, so the
        /// volume reset is attempted once.
        /// </summary>
        private void timerAskVolumeReset_Tick(object sender, EventArgs e)
        {
            if (damReader != null)
            {
                if (!damReader.Connected) return;
            }
            else return;
            try
            {
                timerAskVolumeReset.Enabled = false;
                if (comboBoxMicSources.SelectedItem != null)
                {
                    if (damReader.isV3 || isV3)
                    {

                        // Only for V3 devices whose selected input name contains "monitor" or
                        // "digital", the mixer line's volume control is set to 65535, the top of
                        // the 16-bit unsigned range.
                        if (comboBoxMicSources.SelectedItem.ToString().ToLower().Trim().Contains("monitor") || comboBoxMicSources.SelectedItem.ToString().ToLower().Trim().Contains("digital"))
                        {
                            // Any failure is ignored, for example First throwing because the line
                            // has no volume control, so the tick never surfaces an error.
                            try
                            {
                                ((UnsignedMixerControl)_audioSource.GetMixerLine().Controls.First(x => x.ControlType == MixerControlType.Volume)).Value = 65535u;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the license window without blocking this form.
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            License lic = new License(false);
            lic.Show();
        }

        /// <summary>
        /// Toggles the serial link. When damReader can read, its port is closed; otherwise a new
        /// DAMReader replaces it, built from the saved COM setting and 25.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (damReader.CanRead())
            {
                damReader.port.Close();
            }
            else
            {
                damReader = new DAMReader(Settings.Default.COM, 25);
            }
        }

        /// <summary>
        /// Shows the output dialog modally, then rebuilds the player. It uses the saved ASIO device
        /// and index when ASIO is configured, otherwise the GUID of the device chosen in the
        /// dialog.
        /// </summary>
        private void playbackDeviceSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSetOutput frm = new frmSetOutput();
            frm.ShowDialog(this);
            if (Settings.Default.PlaybackDeviceIsAsio)
            {
                InitializePlayer(Settings.Default.PlayBackDevice, true, Settings.Default.PlaybackAsioIndex);
            }
            else // playback device is not ASIO
            {
                // initialize with the output device's GUID
                InitializePlayer(frm.OutputDevice.Guid, false, 0);
            }
        }

        private void label5_Click(object sender, EventArgs e)
        {
        }

        private void pnlKnobContainer_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lblFreq1_Click(object sender, EventArgs e)
        {
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        private void lblFreq2_Click(object sender, EventArgs e)
        {
        }

        private void knobFreq2_Load(object sender, EventArgs e)
        {
        }

        private void label4_Click(object sender, EventArgs e)
        {
        }

        private void lblBypassed_Click(object sender, EventArgs e)
        {
        }

        private void lblPreGain_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void lblQz_Click(object sender, EventArgs e)
        {
        }

        private void knobQz_Load(object sender, EventArgs e)
        {
        }

        private void groupBoxFilterKnobbs_Enter(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Stores the beep-on-knock choice and saves it immediately.
        /// </summary>
        private void sayKnockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.beepOnKnock = sayKnockToolStripMenuItem.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Polls damReader for live sound levels and draws them on chartAdapter1. The interval is
        /// forced to 5 ms on every tick.
        /// </summary>
        private void timerPreviewKNock_Tick(object sender, EventArgs e)
        {
            timerPreviewKNock.Interval = 5;
            if (damReader != null)
            {
                // A V3 or V4 device sets isV3 and reveals the live-preview and compact-view
                // controls. Nothing here hides them again.
                if (damReader.isV3 || damReader.isV4)
                {
                    isV3 = true;
                    livePreviewToolStripMenuItem.Visible = compactViewToolStripMenuItem.Visible = btnCompactMode.Visible= true;
                }
            }
            // Skips the preview while disconnected, replaying, recording, or with live preview
            // unchecked.
            if (damReader == null || (!damReader.Connected ||
               isReplaying || _isRecordBtnPressed || !livePreviewToolStripMenuItem.Checked)) return;

            double snd1;
            double snd2;

            // A single-channel device feeds one reading to both traces. A dual device gives
            // separate left and right readings and also updates the two knock counters.
            if (!damReader.IsDual())
            {
                snd1 = snd2 = damReader.GetSND();
            }
            else
            {
                snd1 = damReader.GetSNDL();
                snd2 = damReader.GetSNDR();
                lblLeftKnockCount.Text = damReader.GetKnockCountL().ToString();
                lblRightKnockCount.Text = damReader.GetKnockCountR().ToString();
            }
            int threshold = GetThreshold();
            if (livePreviewToolStripMenuItem.Checked)
            {
                int rpm = GetRpm();
                decimal boost = GetBoost();
                decimal afr = GetAFR();
                decimal duty = GetDuty();
                // Each tick hands the chart the per-cylinder values as MaxKnockCounts and
                // refreshes the sensor type label.
                chartAdapter1.MaxKnockCounts = damReader.CylinderValues;
                lblPressureType.Text = damReader.sensorType;
                // While damReader reports an incoming transfer, the chart is left untouched,
                // though the values above have already been read.
                if (!damReader.XferIncoming)
                {
                    chartAdapter1.RPM = rpm;
                    // The time stamp is the current wall-clock tick count wrapped as a TimeSpan.
                    chartAdapter1.ShowLiveSnd(afr, boost, duty, snd1, snd2, threshold, TimeSpan.FromTicks(DateTime.Now.Ticks), false);
                }

            }
        }

        private void livePreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores and saves the knock output choice.
        /// </summary>
        private void sendKnockOutputSignalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.SendKnockSignal = sendKnockOutputSignalToolStripMenuItem.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Updates only the in-memory setting; it is not saved here.
        /// </summary>
        private void flashWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.FlashWindowOnKnock = flashWindowToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Hands the device over to a modal compact window. Settings are saved, the COM and
        /// connection timers stop, this form hides and damReader is closed. The handler then waits
        /// until the compact form closes.
        /// </summary>
        private void btnCompactMode_Click(object sender, EventArgs e)
        {
            // Requires a connection; otherwise nothing changes.
            if (!damReader.Connected)
            {
                MessageBox.Show("Must be connected to use compact view", "Not connected!");
                return;
            }
            Settings.Default.Save();
            timerCOMPORT.Enabled = timerDamConnectedCheck.Enabled = false;
            Hide();

            damReader.Close();
            using (var compact = new Form { Text = "Compact View", ClientSize = new Size(800, 500) })
            {
                var chart = new chartAdapterMini { Dock = DockStyle.Fill, formParent = this, RPMMultiplier = RPMMultiplier };
                compact.Controls.Add(chart);
                // Threshold points are copied from the main chart, so both views use the same
                // curve.
                chart.UpdateThresholdDataPointsFromSettings(chartAdapter1.ThresholdDataPoints);
                compact.ShowDialog();
                // After the modal form closes, the mini chart's damReader is closed if it has one.
                chart.damReader?.Close();
            }
            // The form reappears and its filters and labels are refreshed. The UI thread then
            // sleeps 500 ms before the timers restart.
            Show();
            ResetFilters(true);
            UpdateFreqLabels();
            System.Threading.Thread.Sleep(500);
            timerCOMPORT.Enabled = timerDamConnectedCheck.Enabled = true;

        }

        private void compactViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnCompactMode_Click(null, null);
        }

        private void toolStripMenuItemXfer_Click(object sender, EventArgs e)
        {
            frmXfer frm = new frmXfer();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Copies the amp, frequency and Q values read from damReader into the knobs, then rebuilds
        /// the filters from them.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            potPreAmp.Value = damReader.Amp;
            knobFreq1.Value = damReader.LowFreq;
            knobFreq2.Value = damReader.HighFreq;
            knobQz.Value = damReader.Q;
            ResetFilters(true);
        }

        private void virtualDynoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolstripDynoButton_Click(null, null);
        }

        /// <summary>
        /// Opens the update window modally, passing this form to it.
        /// </summary>
        private void updateDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Update up = new Update(this);
            up.ShowDialog();
        }

        private void lblRawSound_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Currently playing raw unfiltered engine sounds.\r\nThis will not affect knock detection, but will allow you\r\nto listen to a clearer audio.\r\nTo disable go to Settings menu>Audio>Uncheck Bypass filter.", "Unfiltered listening");
        }

        private void pnlWaveForms_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = PointToClient(e.Location);
        }

        private void lowLatencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The LowLatency setting follows each toggle; it is not saved here. A running stream is
            // restarted so the change takes effect.
            if (!lowLatency && !alreadyshowlowlatencyWarning)
            {
                alreadyshowlowlatencyWarning = true;
                Settings.Default.LowLatency = true;

            }
            // Flips the field and the setting together, for example false to true, then checks the
            // item to match.
            Settings.Default.LowLatency = lowLatency = !lowLatency;
            lowLatencyToolStripMenuItem.Checked = lowLatency;
            if (!isStopped)
            {
                btnStop_Click(null, null);
                btnStart_Click(null, null);
            }
        }

        /// <summary>
        /// Resets all settings to their defaults, saves them, then applies them to the form through
        /// LoadLastSettings.
        /// </summary>
        private void loadDefaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.Reset();
            Settings.Default.Save();
            LoadLastSettings();
        }
        protected override void WndProc(ref Message m)
        {
            // Before default handling, a maximize, minimize or restore request re-runs
            // Form1_Resize while the form is still in its previous state.
            if (m.Msg == WM_SYSCOMMAND)
            {
                int command = m.WParam.ToInt32() & 0xFFF0;
                if (command == SC_MAXIMIZE || command == SC_MINIMIZE || command == SC_RESTORE)
                {
                    Form1_Resize(this, null);
                }
                
            }
            // Must run for every message, or the form stops responding to Windows.
            base.WndProc(ref m);
            // Once the default handler has applied a system command, the window state it set is
            // saved, only when recording is stopped or the record button is not pressed.
            if (m.Msg == WM_SYSCOMMAND && (isStopped || !_isRecordBtnPressed))
            {
                try
                {
                    // Masking with 0xFFF0 drops the low four bits of the system-command word, so
                    // SC_MINIMIZE, SC_RESTORE and SC_MAXIMIZE match whatever variant Windows
                    // sends.
                    int command = m.WParam.ToInt32() & 0xFFF0;
                    if (command == SC_MINIMIZE || command == SC_RESTORE || command == SC_MAXIMIZE)
                    {
                        Settings.Default.WindowState = (int)WindowState;
                        Settings.Default.Save();
                        // Applies the same one-pixel height grow as the splitter handler, to force
                        // a fresh layout.
                        MoveWindow(Handle, Location.X, Location.Y, Width, Height + 1, true);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Each wheel notch moves the high-frequency knob by 0.1. Down (Delta below 1, including 0)
        /// lowers it only while it stays more than 0.3 above knobFreq1. For example, with knobFreq1
        /// at 2.0, a value of 2.45 can drop to 2.35, but 2.35 cannot go lower.
        /// </summary>
        private void KnobFreq2_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 1)
            {
                if (knobFreq2.Value - 0.1 > knobFreq1.Value + 0.3)
                {
                    knobFreq2.Value -= 0.1;
                }
            }
            else if (e.Delta > 0)
            {
                // Up raises the value only while the result stays below knobFreq2.Maximum and
                // knobFreq1 plus 0.1 exceeds knobFreq1.Minimum.
                if (knobFreq1.Value + 0.1 > knobFreq1.Minimum && knobFreq2.Value + 0.1 < knobFreq2.Maximum)
                {
                    knobFreq2.Value += 0.1;
                }
            }
            // updatePotsValues and ResetFilters(true) run even when the wheel did not change the
            // value.
            updatePotsValues();
            ResetFilters(true);

        }

        /// <summary>
        /// Each notch moves the low-frequency knob by 0.1. Up needs Delta above 1 and keeps the
        /// value more than 0.3 below knobFreq2. For example, with knobFreq2 at 3.0, a value of 2.55
        /// rises to 2.65 but no further.
        /// </summary>
        private void KnobFreq1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 1)
            {
                if (knobFreq1.Value + 0.1 < knobFreq2.Value - 0.3)
                {
                    knobFreq1.Value += 0.1;
                }
            }
            else if (e.Delta < 0)
            {
                // Down keeps the result above Minimum. A Delta of exactly 1 matches neither branch
                // and changes nothing.
                if (knobFreq1.Value - 0.1 > knobFreq1.Minimum)
                {
                    knobFreq1.Value -= 0.1;
                }
            }
            updatePotsValues();
            ResetFilters(true);

        }

        /// <summary>
        /// Q steps by 1 and stays strictly below 100 and above its Minimum. For example, 98 can
        /// rise to 99, but 99 never reaches 100.
        /// </summary>
        private void KnobQz_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 1)
            {
                if (knobQz.Value + 1 < 100)
                {
                    knobQz.Value += 1;
                }
            }
            else if (e.Delta < 0)
            {
                if (knobQz.Value - 1 > knobQz.Minimum)
                {
                    knobQz.Value -= 1;
                }
            }
            updatePotsValues();
            ResetFilters(true);

        }

        /// <summary>
        /// Pre-amp steps by 1 and stays strictly inside Minimum and Maximum.
        /// </summary>
        private void potPreAmp_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 1)
            {
                if (potPreAmp.Value + 1 < potPreAmp.Maximum)
                {
                    potPreAmp.Value += 1;
                }
            }
            else if (e.Delta < 0)
            {
                if (potPreAmp.Value - 1 > potPreAmp.Minimum)
                {
                    potPreAmp.Value -= 1;
                }
            }
            // A manual pre-amp change turns off replaying with logged data and the original-levels
            // option, so the knob value is the one used.
            rePlayWithLoggedInfoToolStripMenuItem.Checked = replayWithLoggedData = toolStripOriginalLevels.Checked = false;
            updatePotsValues();
            ResetFilters(true);

        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, as a copy. Other data leave the effect unchanged.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
        }

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is opened, because the loop breaks after one pass. Its
            // stream is handed to OpenFile and is not disposed here.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                FileStream fs = File.OpenRead(file);
                OpenFile(fs);
                break;
            }
        }
    }
}
