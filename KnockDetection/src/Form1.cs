/*
 * Runs the main window's audio session: it stops playback or recording, files a finished recording
 * in a per-day folder with its log, CSV, chart and knob-settings files, and reopens such a
 * recording so replay can follow its logged knock events. Filter, pre-amp and bore-size controls
 * rebuild the filters, refresh the labels and status bar, and turn off replay with logged levels.
 * A playback timer moves the position trackbar and feeds the log reader while audio plays. Seeking
 * while stopped briefly starts playback to redraw RPM. The handlers share replaystream, _player,
 * log, recordingfileName and replayWithLoggedData, and opening or replaying calls btnStop_Click
 * first to halt any running session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;
using ReadRPMSerial;
using NAudio.Gui;
using NAudio.Wave;
using Knock_Detection.Classes;
using System.Collections;
using Knock_Detection.Data;
using SKGL;
using Knock_Detection.Controls;

namespace Knock_Detection
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stops audio. If a recording was running, it copies the recording into a folder named for
        /// the day, lists it, and writes its companion files. A null sender marks an internal call
        /// from the open, save and replay paths. Any exception is shown in a message box. btnReplay
        /// ends up enabled on every path except the early return taken when no recorded file is
        /// held.
        /// </summary>
        public void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Puts the garbage collector into interactive latency mode for the stopped state.
                GCSettings.LatencyMode = GCLatencyMode.Interactive;

                if (_player != null) 
                {
                    if (_player.PlaybackState == PlaybackState.Stopped)
                    {
                        // Only a real button click rewinds the trackbar here. Internal calls pass
                        // a null sender and keep the current position.
                        if (replaystream != null && sender != null) //If "stop" btn was pressed, without first pressing "reset".
                        {
                            trkPlaybackPosition.Value = 0;
                        }
                    }
                }


                // The Listen button's text serves as the live-listening flag. Stopping a listen
                // session rewinds and turns replay with logged data back on.
                if (btnListen.Text == "Listening...")
                { 
                    trkPlaybackPosition.Value = 0;
                    // This chained assignment sets the flag and both menu checkmarks to the same
                    // value, so they cannot drift apart.
                    rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = true;
                }

                StopAudio(); //stop playback.

                if (_isRecordBtnPressed)
                {
                    _isRecordBtnPressed = false;

                    System.Threading.Thread.Sleep(200); // wait for null data in the file to be flushed
                    if (RecordedFile != null && RecordedFile.Name != null)
                    {
                        FileInfo temprecordedFile = new FileInfo(RecordedFile.Name);

                        if (saveRecordingsToolStripMenuItem.Checked)
                        {
                            // An empty LastFolder falls back to a subfolder of the user's Personal
                            // folder. Otherwise a backslash is appended so folder and file names
                            // can be added directly.
                            string saveFolder = Properties.Settings.Default.LastFolder == "" ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MelroNix Knock Monitor Pro\\" : Properties.Settings.Default.LastFolder + "\\";

                            // The loop repeats while the folder path contains "program files" or
                            // the folder holds the executable, asking for a new folder each pass.
                            // Cancelling leaves the loop with the last folder, even if it still
                            // matches.
                            while (saveFolder.ToLower().Contains("program files") || File.Exists(saveFolder + "\\Knock Monitor Pro.exe"))
                            {
                                //prompt the user to save somewhere better
                                MessageBox.Show("Please save in a folder where there is write access\r\nsuch as a folder in \"My Documents\"");

                                using (FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog())
                                {
                                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath) == false)
                                    {
                                        saveFolder = folderBrowserDialog1.SelectedPath + "\\";
                                        // The loop goes round again so the newly chosen folder is
                                        // checked against the same condition.
                                        continue;
                                    }
                                    else
                                    {
                                        // A cancelled dialog or a blank selection keeps the
                                        // current saveFolder and ends the prompting.
                                        break;
                                    }
                                }
                            }


                            // Recordings are grouped by day. The long date string, with commas
                            // turned into underscores, names the subfolder, and its exact text
                            // follows the current culture.
                            var dest = saveFolder + DateTime.Now.ToLongDateString().Replace(",", "_");
                            if (!Directory.Exists(dest))
                                Directory.CreateDirectory(dest);

                            // Only the first recording saved in a session sets
                            // lastOpenedPathThisSession to its day folder.
                            if (lastOpenedPathThisSession == "")
                                lastOpenedPathThisSession = dest;

                            // The file name is the long time string with colons replaced. Two
                            // stops within the same second therefore produce the same name, which
                            // the copy below rejects.
                            dest += "\\" + DateTime.Now.ToLongTimeString().Replace(":", "_") + ".wav";
                            try
                            {
                                // CopyTo without overwrite throws if a file with the same
                                // second-resolution name already exists; that case lands in the
                                // catch, which shows a message and leaves dest unset.
                                temprecordedFile.CopyTo(dest);
                            }
                            catch (Exception exx)
                            {
                               MessageBox.Show("Could not move recorded file. Check if antivirus is running and preventing file permissions");
                               dest = null;
                            }

                            // A recording that was not copied is neither listed nor given
                            // companion files.
                            if (dest != null)
                            {
                                // A failure to list the recording is swallowed, so the companion
                                // files are still written.
                                try
                                {
                                    AddToRecordingListView(dest);
                                }
                                catch (Exception ex)
                                {
                                    //Might fail if process is stil open
                                }

                                // This writes the .log, .csv, .xml and .TKM files beside the
                                // copied .wav, all sharing its base name.
                                SaveAdditionalFiles(dest);
                                // Replay reads recordingfileName; setting it only when the copy
                                // succeeded keeps replay pointed at the saved copy rather than the
                                // temp file.
                                recordingfileName = dest;
                            }
                        }


                        // This second 200 ms pause, like the others, blocks the UI thread.
                        System.Threading.Thread.Sleep(200); // wait for null data in the file to be flushed
                        // Names containing "temp" count as unsaved, matching the check at the top
                        // of btnReplay_Click.
                        if (recordingfileName != null && !recordingfileName.ToLower().Contains("temp"))
                            btnReplay.Enabled = true;

                    }
                    else
                        return;
                }

                // Every path that reaches this line pauses the UI thread for 700 ms. After a saved
                // recording the total pause is 1.1 s.
                System.Threading.Thread.Sleep(700);

                // Clears both peak meters, since no audio feeds them after a stop.
                dbMeterPeakLeft.Value = dbMeterPeakRight.Value = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            btnReplay.Enabled = true;
        }

        /// <summary>
        /// Reuses the open frmRecordings window, found by its form name, if there is one. Otherwise
        /// it creates a new instance without showing it. Either way the path is added and the list
        /// is rebound.
        /// </summary>
        private void AddToRecordingListView(string dest)
        {
            var frmr = Application.OpenForms["frmRecordings"] as Data.frmRecordings ?? new frmRecordings();
            frmr.AddRecordingToList(dest);
            frmr.Rebind();
        }

        /// <summary>
        /// The log and the CSV are written on two background threads that are started but not
        /// joined, so this method returns before they finish. The chart state and knob settings are
        /// written synchronously. For example, "take.wav" yields "take.log", "take.csv", "take.xml"
        /// and "take.TKM".
        /// </summary>
        internal void SaveAdditionalFiles(string dest)
        {
            // The companion files take the recording's path with their own extension.
            string chartSettingsFile = Path.ChangeExtension(dest, ".xml");
            string logFile = Path.ChangeExtension(dest, ".log");
            string csvFile = Path.ChangeExtension(dest, ".csv");


            // Calling Show and then Hide creates the form's window handle and controls without
            // leaving it on screen, before SaveCsvFile runs on another thread.
            Data.frmViewLog frmlogger = new Data.frmViewLog(this);
            frmlogger.Show();
            frmlogger.Hide();


            new Thread(() => Log.SaveLog(log, logFile)).Start();
            new Thread(() => frmlogger.SaveCsvFile(csvFile, true)).Start();


            // Saving the chart state runs on the calling UI thread, after both threads have been
            // started.
            chartAdapter1.SaveChartState(chartSettingsFile);



            string configFile = Path.ChangeExtension(dest, ".TKM"); // also save the knob settings
            // OpenloadSave is given this form and writes its knob settings to the .TKM path.
            OpenloadSave saveLoadsettings = new OpenloadSave(this);
            saveLoadsettings.SaveSettingsEx(configFile);

        }

        /// <summary>
        /// Deletes the .log, .csv and .TKM companions and then the .wav. The .xml chart file is
        /// left in place. File.Delete does nothing for a missing file, but a file in use makes it
        /// throw and skips the remaining steps.
        /// </summary>
        internal void DeleteRecording(string dest)
        {
            string logFile = Path.ChangeExtension(dest, ".log");
            string csvFile = Path.ChangeExtension(dest, ".csv");
            string configFile = Path.ChangeExtension(dest, ".TKM");

            File.Delete(logFile);
            File.Delete(csvFile);
            File.Delete(configFile);

            //Attempt to delete the source file also...
            File.Delete(dest);
            // Drops the form's reference to the opened recording stream. LoadAdditionalFiles reads
            // RecordedFile.Name, so a recording must be reopened before that runs again.
            RecordedFile = null;

            MessageBox.Show("Recording deleted", "Deleted");
        }


        /// <summary>
        /// Keeps the lower band edge at or below the upper edge by clamping knobFreq1 to knobFreq2.
        /// </summary>
        internal void knobFreq1_ValueChanged(object sender,EventArgs e)
        {
            if (knobFreq1.Value > knobFreq2.Value)
                knobFreq1.Value = knobFreq2.Value;

            // Math.Round is applied to the sum before halving. For example, 3.2 + 6.7 = 9.9 rounds
            // to 10 and gives 5 KHz. UpdateFreqLabels then overwrites this label with the
            // unrounded midpoint rounded to two places, which is 4.95.
            double estfreq = Math.Round(knobFreq1.Value + knobFreq2.Value) / 2;
            lblEstFreq.Text = estfreq.ToString() + " KHz";
            UpdateFreqLabels();
            ResetFilters(true);

            UpdateStatusBar();

            //override log file.
            rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = false;

            // Auto gain reduction is forced on only when the value equals 0.1 exactly, using a
            // plain double comparison.
            if (knobFreq1.Value == 0.1)
            {
                //Auto reset
                menuAutoGainReduction.Checked = true;
                // The click handler is called directly with null arguments, after its checkmark
                // has been set, so it acts on the checked state.
                menuAutoGainReduction_Click(null, null);
            }

        }

        /// <summary>
        /// Mirrors knobFreq1_ValueChanged for the upper edge but never triggers auto gain
        /// reduction.
        /// </summary>
        internal void knobFreq2_ValueChanged(object sender,EventArgs e)
        {
            {
                // Keeps the upper edge at or above the lower edge by clamping knobFreq2 to
                // knobFreq1.
                if (knobFreq2.Value < knobFreq1.Value)
                    knobFreq2.Value = knobFreq1.Value;

                // Uses the same round-then-halve midpoint as knobFreq1_ValueChanged.
                // UpdateFreqLabels below replaces this label text.
                double estfreq = Math.Round(knobFreq1.Value + knobFreq2.Value) / 2;
                lblEstFreq.Text = estfreq.ToString() + " KHz";


                rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = false;
            
                UpdateFreqLabels();
            
                ResetFilters(true);
                UpdateStatusBar();
            }
        }

        /// <summary>
        /// On updating,. set the displayed values to match the value of the knobs
        /// </summary>
        private void UpdateFreqLabels()
        {
            // The two edge labels always show two decimals via "F2". The midpoint label uses a
            // default format, so 5.0 shows as "5 KHz".
            lblFreq1.Text = Math.Round(knobFreq1.Value, 2).ToString("F2") + " KHz";
            lblFreq2.Text = Math.Round(knobFreq2.Value, 2).ToString("F2") + " KHz";
            double midpointFreq = ((knobFreq1.Value + knobFreq2.Value) / 2);
            lblEstFreq.Text = Math.Round(midpointFreq, 2).ToString() + " KHz";
            lblPreGain.Text = Math.Round(potPreAmp.Value, 0).ToString()??"";
            lblQz.Text = Math.Round(knobQz.Value, 0).ToString();
        }

        /// <summary>
        /// A Qz change only refreshes its own label before rebuilding the filters and turning off
        /// logged-level replay.
        /// </summary>
        private void knobQz_ValueChanged(object sender,EventArgs e)
        {

            lblQz.Text = Math.Round(knobQz.Value, 0).ToString();
             rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = false;

            ResetFilters(true);
            UpdateStatusBar();
        }


        /// <summary>
        ///  set the application values to match the knobs
        /// </summary>
        private void updatePotsValues()
        {
            // UpdateFreqLabels sets these same two labels again, together with the frequency
            // labels.
            lblQz.Text = Math.Round(knobQz.Value, 0).ToString();
            lblPreGain.Text = Math.Round(potPreAmp.Value, 0).ToString();
            UpdateFreqLabels();
        }
        private void scaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the scale dialog modally, owned by this form, so the main window waits until
            // it closes.
            frmScale fscale = new frmScale(this);
            fscale.ShowDialog(this);
        }

        /// <summary>
        /// Each knob label is shown while its knob is pressed. On release it is hidden again only
        /// if "hide knob values" is checked.
        /// </summary>
        private void knobFreq2_MouseDown(object sender, MouseEventArgs e)
        {
            lblFreq2.Visible = true;
        }

        private void knobFreq2_MouseUp(object sender, MouseEventArgs e)
        {
            if (hideKnobValuesToolStripMenuItem.Checked)
                lblFreq2.Visible = false;
        }

        private void knobFreq1_MouseDown(object sender, MouseEventArgs e)
        {
            lblFreq1.Visible = true;
        }

        private void knobFreq1_MouseUp(object sender, MouseEventArgs e)
        {
            if (hideKnobValuesToolStripMenuItem.Checked)
                lblFreq1.Visible = false;
        }

        /// <summary>
        /// The knobGain handlers toggle lblQz, the label that shows knobQz's value.
        /// </summary>
        private void knobGain_MouseDown(object sender, MouseEventArgs e)
        {
            lblQz.Visible = true;
        }

        private void knobGain_MouseUp(object sender, MouseEventArgs e)
        {
            if (hideKnobValuesToolStripMenuItem.Checked)
                lblQz.Visible = false;
        }

        private void potPreAmp_MouseDown(object sender, MouseEventArgs e)
        {
            lblPreGain.Visible = true;
        }

        private void potPreAmp_MouseUp(object sender, MouseEventArgs e)
        {
            if (hideKnobValuesToolStripMenuItem.Checked)
                lblPreGain.Visible = false;
        }

        /// <summary>
        /// Shows the frequency-calculation panel and restarts its timer on each change. Errors from
        /// ResetFilters or the earlier steps are swallowed without a message.
        /// </summary>
        private void numBoreSize_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                pnlFreqCalc.Visible = true;
                timerPnlBoreCalc.Enabled = false; // this both stops the timer and resets it.
                timerPnlBoreCalc.Enabled = true;
                UpdateStatusBar();
                try {
                    ResetFilters(true); } catch { }
            }
            catch
            { }
        }

        private void btnSnapshot_Click(object sender, EventArgs e)
        {
            Screenshot.ScreenShotNow(this);
        }


        /// <summary>
        /// Converts the threshold percentage into a y position measured from the bottom of the
        /// parent control. For example, a height of 400 with a threshold of 25 gives 400 - 100 =
        /// 300 for the threshold lines and 420 for the lower lines. The position comes from the
        /// threshold field, not from the trackbar's value.
        /// </summary>
        private void trkThresh_ValueChanged(object sender, EventArgs e)
        {
            Point thresholdLocation = new Point(0, (int)((CtrlThresholdL.Parent.Height) - CtrlThresholdL.Parent.Height * ((double)threshold /100)));
            Point lowerThresholdLocation = new Point(0, (int)((CtrlThresholdL.Parent.Height) - CtrlThresholdL.Parent.Height * ((double)threshold / 100)) + 120); //This +120 keeps the threshold/levels line the same distance as the lower threshold line

            CtrlThresholdL.Location = thresholdLocation;
            CtrlThresholdR.Location = thresholdLocation;

            pnlthreshLowerL.Location = lowerThresholdLocation;
            pnlthreshLowerR.Location = lowerThresholdLocation;
        }

        /// <summary>
        /// Zeroes both the displayed knock counts and the counters behind them, so the labels and
        /// fields stay in step.
        /// </summary>
        private void ResetKnockCounters()
        {
            lblRightKnockCount.Text = lblLeftKnockCount.Text = "0";
            rightKnockCount = leftKnockCount = 0;
        }


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form and ends the message loop.
            System.Windows.Forms.Application.Exit();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any running session is stopped before the settings are saved.
            btnStop_Click(null, null);
            OpenloadSave backend = new OpenloadSave(this);
            backend.SaveSettings();

        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnStop_Click(null, null);
            OpenloadSave backend = new OpenloadSave(this);
            backend.LoadSettings("");
            // The status bar is refreshed because loading settings changes the knob values it
            // reports.
            UpdateStatusBar();

        }

        /// <summary>
        /// Clicking the right-hand count resets both sides, in the same way as ResetKnockCounters.
        /// </summary>
        private void lblRightKnockCount_Click(object sender, EventArgs e)
        {
            lblRightKnockCount.Text = lblLeftKnockCount.Text = "0";
            rightKnockCount = 0;
            leftKnockCount = 0;
        }

        internal void UpdateStatusBar()
        {
            // For example, knobs at 5 and 7, pre-amp at 3 and Qz at 10 give "5.00KHz to 7.00KHz |
            // Volume: 3.00db | Filter Boost: 10.00 | Connected". damReader must be non-null here.
            toolStripStatusLabel1.Text = Math.Round(knobFreq1.Value, 2).ToString("F2") + "KHz" + " to " + Math.Round(knobFreq2.Value, 2).ToString("F2") + "KHz | Volume: " + potPreAmp.Value.ToString("F2") + "db | Filter Boost: " + knobQz.Value.ToString("F2") + " | " + (damReader.Connected ? "Connected" : "Disconnected");
        }

        private void potPreAmp_ValueChanged(object sender, EventArgs e)
        {
            if (replayWithLoggedData)
            {
                // Answering No returns with the knob already at its new value, but the filters,
                // labels and logged-replay flag are left unchanged.
                if (MessageBox.Show("Replay with logged info (levels) is currently enabled. \r\nThis will disable and override that. \r\nContinue?", "Override Audio Levels", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            ResetFilters(true);
            rePlayWithLoggedInfoToolStripMenuItem.Checked = replayWithLoggedData = toolStripOriginalLevels.Checked = false;
            lblPreGain.Text = Math.Round(potPreAmp.Value, 0).ToString();
            UpdateStatusBar();
        }
        /// <summary>
        /// Replays the saved recording from the trackbar position. It refuses unsaved names, warns
        /// once about a missing device, stops any running session, and clears the charts only when
        /// starting from zero.
        /// </summary>
        internal void btnReplay_Click(object sender, EventArgs e)   // play
        {

            // Names containing "temp.wav" count as unsaved, the same rule btnStop_Click uses
            // before enabling replay.
            if (recordingfileName == null || recordingfileName.ToLower().Contains("temp.wav"))
            {
                MessageBox.Show("Recording was not saved. Enable \"Save Recordings\" under settings menu");
                return;
            }

            // The device check matters only when threshold detection is off. The warning is shown
            // once, and the flag is cleared again once the device can be read or the threshold is
            // on.
            if (damReader != null && !damReader.CanRead() && !chartAdapter1.thresholdEnabled)
            {
                if (!thresholdLessDetectionMissingDeviceWarned)
                    MessageBox.Show("Knock Monitor device not detected.\r\nThreshold-less detection will not work.\r\nPlease plug in device.");
                isKnockMonPresent = false;
                thresholdLessDetectionMissingDeviceWarned = true;
            }
            else
            {
                thresholdLessDetectionMissingDeviceWarned = false;
            }

            if (isStopped == false)
                btnStop_Click(null, null);
            autoStopCalled = false;

            // Starting at position zero clears the level and knock points. Resuming mid-file keeps
            // the points already drawn.
            if (trkPlaybackPosition.Value == 0)
            {
                chartAdapter1.ClearLevelsDataPoints();
                chartAdapter1.ClearknockDataPoints();
            }

            // The previous player is disposed before StartPlayBack sets up playback from the
            // chosen position.
            _player?.Dispose();

            isTooLoud = false;

            StartPlayBack(trkPlaybackPosition.Value, false);
            // Redraws the threshold points after playback has started.
            chartAdapter1.UpdateThresholdDataPoints();
        }

        /// <summary>
        /// Runs when output stops. It closes the replay stream and restores the controls disabled
        /// during playback, including the knob panel greyed by timerPlayback_Tick.
        /// </summary>
        private void Output_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            pnlLiveInfo.Visible = true;

            if (replaystream != null)
             replaystream?.Close();

            isStopped = true;
            timerPlayback.Enabled = false;
            btnListen.Enabled = true;

            pnlKnobContainer.Enabled = true;
            pnlKnobContainer.BackColor = Color.Transparent;

            groupBoxFilterKnobbs.Enabled = true;
            pnlKnobContainer.Enabled = true;
            btnReplay.Enabled = true;
            btnReplay.Text = "Play ";
            
            isReplaying = false;
        }

        /// <summary>
        /// While the user holds the trackbar (mousedownPlaybackTrack), ticks are skipped so the
        /// timer does not fight the drag. Exceptions are swallowed.
        /// </summary>
        private void timerPlayback_Tick(object sender, EventArgs e)
        {
            try
            {
                if (mousedownPlaybackTrack == true)
                {
                    return;
                }
                this.SuspendLayout();
                if (replaystream != null)
                {
                    // The trackbar is set straight from the stream's byte position, so Maximum is
                    // in bytes. Once the stream passes it, audio is stopped.
                    if (replaystream.Position <= trkPlaybackPosition.Maximum)
                    {
                        trkPlaybackPosition.Value = (int)replaystream.Position;
                        // Milliseconds are appended without padding, so 5 ms shows as ".5" and 50
                        // ms as ".50".
                        lblPlaybackTime.Text = replaystream.CurrentTime.ToString("hh\\:mm\\:ss") + "." + replaystream.CurrentTime.Milliseconds.ToString();

                        // Logged readings are replayed only while replaying with logged data and a
                        // non-empty log.
                        if (isReplaying && (replayWithLoggedData) && log != null && log.KnockEvents.Count > 0)
                        {
                            ReadFromLog(replaystream.CurrentTime, 0, 0,0,0,false);
                        }
                    }
                    else
                    {
                        try { StopAudio(); }
                        catch { }
                    }
                }
                this.ResumeLayout();

                // Below 2, each tick only increments playbackBugFixtriggered. From the tick that
                // finds it at 2 onward, the knob panel state is reapplied on every tick.
                if (playbackBugFixtriggered == 2)
                {
                    if (Knock_Detection.Classes.Helper.isV3 && isReplaying && replayWithLoggedData)
                    {
                        // V3 logs replayed with logged data lock the knobs and tint them with a
                        // translucent grey (alpha 50).
                        pnlKnobContainer.Enabled = false;
                        pnlKnobContainer.BackColor = System.Drawing.Color.FromArgb(50, 200, 200, 200);
                    }
                    else
                    {
                        pnlKnobContainer.Enabled = true;
                        pnlKnobContainer.BackColor = Color.Transparent;
                    }
                }
                else
                    playbackBugFixtriggered++;
            }
            catch { }
        }


        private void trkPlaybackPosition_Scroll(object sender, EventArgs e)
        {
            SetPlayBackPosition();
        }

        /// <summary>
        /// on scroll, or on playback. set relevant stuff
        /// </summary>
        /// <param name="position"></param>
        /// <param name="clearChart"></param>
        public void SetPlayBackPosition(int position = -1, bool clearChart = true)
        {
            if (position == -1)
                position = trkPlaybackPosition.Value;


            try
            {
                // justNav records when the last seek happened.
                justNav = DateTime.Now;
                ResetKnockCounters();
                // _player must exist. A null player throws into the outer catch, which reports the
                // error unless _suppressErrors is set.
                if (_player.PlaybackState == PlaybackState.Stopped || _player.PlaybackState == PlaybackState.Paused)
                {
                    StartPlayBack(position, false);
                    if (clearChart)
                        chartAdapter1.ClearLevelsDataPoints();

                    try
                    {
                        replaystream.Position = position;
                        Thread.Sleep(5);
                        // Matches on whole seconds. An entry at 12.4 s and a stream at 11.6 s both
                        // round to 12 and match. First throws when nothing matches, and a null log
                        // makes currentEntry null; both land in the empty catch and skip the RPM
                        // drawing.
                        var currentEntry = log?.KnockEvents?.First(n => (Math.Round(n.Timestamp.TotalSeconds, 0)) == (Math.Round(Log.GetTimeFromBytes(replaystream.Position).TotalSeconds, 0)));
                        curRpm = currentEntry.RPM;
                        chartAdapter1.DrawRpmOnChart((int)currentEntry.RPM, 0, 100);
                        // Stops timerMonitor after the RPM has been drawn.
                        timerMonitor.Enabled = false;

                    }
                    catch { }
                    StopAudio();
                }
                else
                {
                    try { replaystream.Position = position; 
                        if (clearChart)
                        {
                            chartAdapter1.ClearLevelsDataPoints(); chartAdapter1.ClearknockDataPoints(); }
                        // Clearing mousedownPlaybackTrack lets timerPlayback_Tick resume updating
                        // the trackbar.
                        mousedownPlaybackTrack = false;
                    }
                    catch (Exception ex)
                    {
                        if (!Knock_Detection.Properties.Settings.Default._suppressErrors)
                            MessageBox.Show(ex.ToString() + "trkPlaybackPosition_Scroll");
                    }
                }
            }
            catch (Exception ex) { if (!Knock_Detection.Properties.Settings.Default._suppressErrors) MessageBox.Show(ex.ToString() + "trkPlaybackPosition_Scroll 2"); }
        }

        public void saveRecordingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            { Recording.Save(this); }
            catch (Exception ex)
            {
                // Every save failure is reported as a file-in-use problem.
                MessageBox.Show("Cannot save! Ensure file is not in use by another application.", "Save error");
            }
        }

        private void openRecordingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// Opens a recording either from a given path or through the dialog. A given path is opened
        /// with File.Open in FileMode.Open, which takes read-write access and no sharing.
        /// </summary>
        public void OpenFile(string filename = "")
        {
            if (isReplaying || _isRecordBtnPressed)
                btnStop_Click(null, null);

            FileStream filestr = null;

            if (!string.IsNullOrEmpty(filename))
            {
                //open file stream from string
                filestr = File.Open(filename, FileMode.Open);
            }
            else
            {
                //show dialog
                filestr = Recording.Open(this);
            }

            if (filestr != null)
            {
                hasOpened = true;
                // Fresh queues discard the adaptive-threshold history left by the previous file.
                waveformPainterLeft.waveformPainter.thresholdcollectionLarge = new Queue<int>(); //reset this for adaptive threshol
                waveformPainterRight.waveformPainter.thresholdcollectionLarge = new Queue<int>();
                OpenFile(filestr);


                if (!replayWithLoggedData)
                    rePlayWithLoggedInfoToolStripMenuItem_Click(null, null); //enable logged info playback


                if (saveRecordingsToolStripMenuItem.Checked)
                    btnReplay.Enabled = true;

                // Stops again after the file has loaded, leaving the new recording stopped.
                btnStop_Click(null, null);

                replayWithLoggedData = rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = (log != null && log.KnockEvents != null && log.KnockEvents.Count > 0) ? true : false;


                try
                {
                    // The chart state is reloaded only for files picked in the dialog. Replace
                    // changes every ".wav" in the path, not just the extension.
                    if (string.IsNullOrEmpty(filename))
                        chartAdapter1.LoadChartState(filestr.Name.Replace(".wav", ".xml"));
                }
                catch { }
            }
        }


        /// <summary>
        /// RecordedFile must be set. This loads the log, the chart .xml if present, and the .TKM
        /// settings. When no log was found, log.KnockEvents throws at the end, and
        /// OpenFile(FileStream) turns that into its missing-files message.
        /// </summary>
        private void LoadAdditionalFiles()
        {
            string chartsettingsfile = Path.ChangeExtension(RecordedFile.Name, ".xml");
            if (!OpenLogForRecording(Path.ChangeExtension(RecordedFile.Name, ".log")))
            {
                MessageBox.Show("Cannot open log files.\nAre you opening from a zip/rar package?\nIf so, you must extract all to a folder first.", "Cannot Open log files");
            }
            if (File.Exists(chartsettingsfile))
            {
                chartAdapter1.chartThreshold.Series.Clear(); // this allows the knocks labels to be repositioned, otherwise they appear to vanish
                chartAdapter1.LoadChartState(chartsettingsfile);

                // A "SeriesDuty" series in the loaded chart marks the recording as carrying a
                // duty-cycle log.
                if (chartAdapter1.chartThreshold.Series.Where(x => x.Name == "SeriesDuty").Count() > 0)
                    chartAdapter1.hasDutyCylceLog = true;
            }

            string configFileEx = Path.ChangeExtension(RecordedFile.Name, ".TKM");
            OpenloadSave backend = new OpenloadSave(this);
            backend.LoadSettingsEx(configFileEx, true);


            // Any V3 event sets Helper.isV3 to true. This method never sets it back to false.
            if (log.KnockEvents.Find(x => x.isV3) != null)
            {
                Knock_Detection.Classes.Helper.isV3 = true;
            }
        }

        public void RecentItem_Click(object sender, EventArgs e)
        {
            btnStop_Click(null, null);


            // The menu item's text is the file path. A missing file is removed from the recent
            // list.
            string recentfile = (sender as ToolStripDropDownItem).Text;
            if (!File.Exists(recentfile))
            {
                MessageBox.Show("File doesn't exit");
                Knock_Detection.Classes.Helper.RemoveItemFromRecentList(recentfile, recentFilesToolStripMenuItem);
                return;
            }
            // File.OpenRead opens the file read-only while allowing other readers.
            var filestr = File.OpenRead(recentfile);

            hasOpened = true;

            OpenFile(filestr);
        }
        /// <summary>
        /// Makes the stream the current recording, resets the title, trackbar and chart, and loads
        /// the companion files. Logged replay is enabled only if the log has events, and the path
        /// is saved to the recent list.
        /// </summary>
        public void OpenFile(FileStream filestr)
        {
            if (filestr != null)
            {
                RecordedFile = filestr;
                btnReplay.Text = "Play";
                btnReplay.Focus();
                FileInfo fileInfo = new FileInfo(filestr.Name);
                recordingfileName = fileInfo.FullName;
                this.Text = fileInfo.Name.Replace(".wav", "") + " - Knock Monitor Pro " + Application.ProductVersion;
                trkPlaybackPosition.Value = 0;

                chartAdapter1.ClearLevelsDataPoints();
                try
                {
                    btnReplay.Enabled = true;
                    btnReplay.Text = "Play";
                }
                catch { btnReplay.Enabled = false; btnReplay.Text = "Err: Unable to play"; }

                try
                {
                    LoadAdditionalFiles();
                    // If loading the companions throws, the catch drops the log and turns logged
                    // replay off.
                    replayWithLoggedData = rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = (log != null && log.KnockEvents != null && log.KnockEvents.Count > 0) ? true : false; //enable logged info playback
                }
                catch { log = null; replayWithLoggedData = rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = false; MessageBox.Show("Could not load or locate accompanying files"); }

                Knock_Detection.Classes.Helper.SaveRecentList(recentFilesToolStripMenuItem, RecordedFile.Name);
            }

        }
        /// <summary>
        /// Returns true whenever the log file exists, even if parsing returned null. The .wav's
        /// length, when readable, is passed to RepairLegacyTransferredLog, and a repaired log is
        /// written back. Failures to read the .wav or save the log are ignored.
        /// </summary>
        public bool OpenLogForRecording(string logFileName)
        {
            if (File.Exists(logFileName))
            {
                log = Log.OpenLog(logFileName);

                if (log != null)
                {
                    var soundPath = Path.ChangeExtension(logFileName, ".wav");
                    TimeSpan? totalTime = null;
                    try
                    {
                        if (File.Exists(soundPath))
                        {
                            using (var soundReader = new NAudio.Wave.WaveFileReader(soundPath))
                            {
                                totalTime = soundReader.TotalTime;
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (log.RepairLegacyTransferredLog(totalTime))
                    {
                        try
                        {
                            Log.SaveLog(log, logFileName);
                        }
                        catch
                        {
                        }
                    }

                    // Levels count as usable only if some event has a volume above 1 on either
                    // side.
                    playbackLogHasUsableSoundLevels = log.KnockEvents.Any(x => x.VolumeLeft > 1 || x.VolumeRight > 1);
                }
                else
                {
                    playbackLogHasUsableSoundLevels = false;
                }

                //Check if the log file is the newer version, version 3.0
                try
                {
                    // Only the last event decides V3. Last throws on an empty list, and a null log
                    // throws too; the catch then sets isV3 false but leaves Helper.isV3 as it was.
                    if (log.KnockEvents.Last().isV3)
                    {
                        isV3 = Knock_Detection.Classes.Helper.isV3 = true;
                    }
                    else
                        isV3 = Knock_Detection.Classes.Helper.isV3 = false;
                }
                catch (Exception ex)
                {
                    isV3 = false;
                }


                return true;
            }
            else
            {
                log = null;
                playbackLogHasUsableSoundLevels = false;
                return false;
            }
        }

        private void hideKnobValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            (sender as ToolStripMenuItem).Checked = !(sender as ToolStripMenuItem).Checked;
            if ((sender as ToolStripMenuItem).Checked == true)
            {
                lblPreGain.Visible = lblQz.Visible = lblFreq2.Visible = lblFreq1.Visible = false;

            }
            else
            {
                lblPreGain.Visible = lblQz.Visible = lblFreq2.Visible = lblFreq1.Visible = true;
            }
        }

        private void pnlthreshLowerL_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts dragging the lower left threshold and records the grab point's y within the
            // panel.
            draggingLeftThresh = true;
            cursorPos = e.Location.Y;
        }

        private void pnlthreshLowerL_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the panel ends the drag, just as releasing the mouse does.
            draggingLeftThresh = false;

        }

        private void pnlthreshLowerL_MouseUp(object sender, MouseEventArgs e)
        {
            draggingLeftThresh = false;
            Cursor.Current = Cursors.Arrow;
        }

        private void pnlthreshLowerL_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void pnlthreshLowerL_MouseHover(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.SizeNS;
        }

        private void CtrlThresholdL_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the grab offset inside the control and the control's starting y in oldPos.
            draggingLeftThreshHold = true;
            cursorPos = e.Location.Y;
            oldPos = CtrlThresholdL.Location.Y;
        }
        private void CtrlThresholdL_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor.Current = Cursors.SizeNS;

            if (draggingLeftThreshHold)
                CtrlThresholdL.Location = new Point(CtrlThresholdL.Location.X, CtrlThresholdL.Location.Y + e.Y - cursorPos);

        }

        private void CtrlThresholdL_MouseUp(object sender, MouseEventArgs e)
        {
        }


        private void timerPnlBoreCalc_Tick(object sender, EventArgs e)
        {
        }
    }
}
