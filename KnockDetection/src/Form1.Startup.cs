/*
 * Starts and closes the main window. It loads saved settings into the menus, window size and
 * splitters, and saves them again on close. The constructor opens a DAMReader on the saved COM
 * port. UpdateSettings sends the knob values to the box through that reader as one TKMSET line.
 * The user32 helpers and the power check catch the failures that occur under Mono and fall back to
 * a neutral result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Knock_Detection.Classes;
using Knock_Detection.Data;
using Knock_Detection.Properties;
using KnockServ;
using NAudio.Wave;
using ReadRPMSerial;

namespace Knock_Detection
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Win32 system-command message number and its minimize, maximize and restore command
        /// codes.
        /// </summary>
        internal const int WM_SYSCOMMAND = 0x0112;
        internal const int SC_MINIMIZE = 0xF020;
        internal const int SC_MAXIMIZE = 0xF030;
        internal const int SC_RESTORE = 0xF120;

        /// <summary>
        /// Private binding; callers use MoveWindow below, which adds the Mono fallback.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        private static extern bool MoveWindowNative(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        /// <summary>
        /// Mono has no user32 (EntryPointNotFoundException): there the window stays as it is.
        /// </summary>
        internal static bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint)
        {
            try
            {
                // The binding is resolved on first call, so a missing user32 or entry point throws
                // here and is caught below.
                return MoveWindowNative(hWnd, X, Y, nWidth, nHeight, bRepaint);
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                return false;
            }
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Together with GetForegroundWindow, this gives the id of the process that owns the active
        /// window.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        // The box, the sound and the replay.
        internal DAMReader damReader;
        internal int damRetries;
        internal KnockServer server;
        internal bool serverWArningShowed;
        internal Log log;
        internal IWavePlayer _player;
        internal WaveIn _audioSource;
        internal WaveStream replaystream;
        internal FileStream RecordedFile;
        internal string recordingfileName;
        /// <summary>
        /// Starts empty, meaning no file has been opened yet this session.
        /// </summary>
        internal string lastOpenedPathThisSession = "";
        /// <summary>
        /// Defaults to the user's Documents folder.
        /// </summary>
        internal string appDirPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        internal KnockLight knockLight;
        internal List<string> deviceList;

        // What the window is doing.
        internal bool isStopped = true;
        /// <summary>
        /// isStopped starts true, so closing before any audio started skips StopAudio.
        /// </summary>
        internal bool isReplaying;
        internal bool _isRecordBtnPressed;
        internal bool replayWithLoggedData;
        internal bool playbackLogHasUsableSoundLevels;
        internal bool hasOpened;
        internal bool isV3;
        internal bool isKnockMonPresent;
        internal bool isTooLoud;
        internal bool wasAutoRec;
        internal bool autoStopCalled;
        internal bool ignoreOnDecel;
        internal bool lowLatency;
        internal bool alreadyshowlowlatencyWarning;
        internal bool runningOnBattery;
        internal bool activated;
        internal bool knockVoiceReset;
        internal bool setAmpAfterDeviceSelect;
        internal bool splitterFromMemoryEnabled;
        internal bool thresholdLessDetectionMissingDeviceWarned;
        internal bool mousedownPlaybackTrack;
        internal bool knobQzScrollable;
        internal bool draggingLeftThresh;
        internal bool draggingLeftThreshHold;
        internal int playbackBugFixtriggered;
        internal DateTime justNav;

        // Levels, counts and the layout.
        internal int threshold = 30;
        internal double curRpm;
        /// <summary>
        /// Kept equal to chartAdapter1.RPMMultiplier by LoadLastSettings.
        /// </summary>
        internal decimal RPMMultiplier = 1;
        internal double lastPreAmpVal;
        internal int leftKnockCount;
        internal int rightKnockCount;
        internal int gainTooHighCounter;
        internal int VUperiod;
        internal int FFTsize;
        internal int viewMode;
        internal int cursorPos;
        internal int oldPos;

        public Form1()
        {
            // Must come first: chartAdapter1 and every control used below are created here.
            InitializeComponent();
            // The lookup of the chart's startup curve (30 every 800 rpm).
            chartAdapter1.UpdateThresholdDataPoints();
            // The reader gets the saved port and RPM smoothing. UpdateSettings and Update check
            // Connected before sending anything.
            damReader = new DAMReader(Settings.Default.COM, Settings.Default.rpmSmoothing);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Settings are applied before the recent-files list and the pots are filled.
            LoadLastSettings();
            Helper.LoadRecentList(recentFilesToolStripMenuItem, RecentItem_Click);
            updatePotsValues();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Audio is stopped only if it is running. A null reader is skipped when closing.
            if (!isStopped)
                StopAudio();
            damReader?.Close();
            // The status bar choice is copied into Settings before the single Save, so it is
            // persisted with the rest.
            Settings.Default.StatusBar = statusBarToolStripMenuItem.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Puts the saved settings into the menus' checks, the window's size and state and the
        /// splitters.
        /// </summary>
        internal void LoadLastSettings()
        {
            saveRecordingsToolStripMenuItem.Checked = Settings.Default.saverecordings;
            menuAutoGainReduction.Checked = Settings.Default.autogainreduction;
            // The chained assignments set the menu check and the working field from one saved
            // value.
            ignoreOnDecelToolStripMenuItem.Checked = ignoreOnDecel = Settings.Default.ignoreOnDecel;
            sayKnockToolStripMenuItem.Checked = Settings.Default.beepOnKnock;
            highPerformanceModeToolStripMenuItem.Checked = Settings.Default.HighPerformanceMode;
            recordButtonAutoRecordMenuItem.Checked = Settings.Default.AutoRecordEnabled;
            sendKnockOutputSignalToolStripMenuItem.Checked = Settings.Default.SendKnockSignal;
            flashWindowToolStripMenuItem.Checked = Settings.Default.FlashWindowOnKnock;
            statusBarToolStripMenuItem.Checked = statusStrip1.Visible = Settings.Default.StatusBar;
            RPMMultiplier = chartAdapter1.RPMMultiplier = Settings.Default.RPMMultiplier;

            // Both at once: each resize saves the size, so setting one first would overwrite the
            // other's saved value.
            if (Settings.Default.Width != -1 && Settings.Default.Height != -1)
                Size = new Size(Settings.Default.Width, Settings.Default.Height);
            // WindowState is stored as an int and cast back.
            WindowState = (FormWindowState)Settings.Default.WindowState;
            // Splitters are placed after the size is set, because a saved distance must fit the
            // container's current size.
            setSplitterDistanceDefault();
        }

        /// <summary>
        /// Puts the splitters where they were saved; -1 (never saved) keeps the designer's place.
        /// </summary>
        internal void setSplitterDistanceDefault()
        {
            try
            {
                // -1 marks a value that was never saved.
                if (Settings.Default.SplitterDistance1 != -1)
                    splitContainer1.SplitterDistance = Settings.Default.SplitterDistance1;
                if (Settings.Default.SplitterDistance2 != -1)
                    splitterMain.SplitterDistance = Settings.Default.SplitterDistance2;
            }
            catch
            {
                // A saved place that no longer fits the window is left alone.
            }
        }

        /// <summary>
        /// Sends the knobs to the box: TKMSET|lowHz|highHz|amp|q|0|0|.
        /// </summary>
        internal void UpdateSettings()
        {
            // Nothing is sent unless the reader exists and is connected.
            if (damReader != null && damReader.Connected)
            {
                // Frequencies are multiplied by 1000, and all values are converted with
                // Convert.ToInt32, which rounds halves to even. For example, knobFreq1 6.5,
                // knobFreq2 7.2, pre-amp 40 and Q 3 give "TKMSET|6500|7200|40|3|0|0|".
                damReader.outBuffer = "TKMSET|" + Convert.ToInt32(knobFreq1.Value * 1000) + "|" + Convert.ToInt32(knobFreq2.Value * 1000) + "|"
                    + Convert.ToInt32(potPreAmp.Value) + "|" + Convert.ToInt32(knobQz.Value) + "|0|0|";
                // The message must be in outBuffer before Flush is called.
                damReader.Flush();
            }
        }

        /// <summary>
        /// Mono has no power status on Linux (NotImplementedException): that counts as mains.
        /// </summary>
        internal static bool IsOnBatteryPower()
        {
            try
            {
                // Only Offline counts as battery. Online and Unknown are treated as mains.
                return SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Offline;
            }
            catch (NotImplementedException)
            {
                return false;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Application.ProductName + " " + Application.ProductVersion, "About");
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The window stays on top while the check box is ticked.
            TopMost = checkBox1.Checked;
        }

        private void comboBoxMicSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder is no device.
            if (comboBoxMicSources.SelectedItem == null || comboBoxMicSources.SelectedItem.ToString() == "Select input device")
                return;
            // The choice is saved at once, so it survives a crash or a later cancel.
            Settings.Default.inputdevice = comboBoxMicSources.SelectedItem.ToString();
            Settings.Default.Save();
            // Listen is enabled only after a real device is chosen.
            btnListen.Enabled = true;
            if (setAmpAfterDeviceSelect)
            {
                // The one-shot flag is cleared before the timer starts, so later selections do not
                // trigger it again.
                setAmpAfterDeviceSelect = false;
                timerAskVolumeReset.Enabled = true;
            }
        }
    }
}
