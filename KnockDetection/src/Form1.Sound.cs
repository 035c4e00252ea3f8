using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Knock_Detection.Classes;
using Knock_Detection.Data;
using Knock_Detection.Properties;
using NAudio.Dsp;
using NAudio.Wave;

namespace Knock_Detection
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Frames (one sample per side) that make one monitor sample, about 46 ms. Each one gets a
        /// level per side, a knock check and, while recording, a log entry. Not 50 ms: a log with
        /// 50 ms steps and rising rpm reads as a shifted legacy log (Log.RepairLegacyTransferredLog).
        /// </summary>
        private const int MonitorFrames = 2048;

        private WaveFileWriter _waveWriter;
        private readonly object _writerLock = new object();
        private BufferedWaveProvider _liveBuffer;
        /// <summary>The band-pass, four per side: two high-pass then two low-pass, left then right.</summary>
        private volatile BiQuadFilter[] _filters;
        private volatile float _gain = 1f;
        /// <summary>Filtered blocks (byte position in the recording, interleaved L/R samples)
        /// from the sound thread, taken by ProcessKnockMonitor on the window's thread.</summary>
        private readonly ConcurrentQueue<Tuple<long, float[]>> _monitorBlocks = new ConcurrentQueue<Tuple<long, float[]>>();
        private long _capturedBytes;
        private float[] _pending = new float[MonitorFrames * 2];
        private int _pendingFrames;
        private long _pendingPosition;
        private float _painterPeakL, _painterPeakR;
        private int _painterFrames;
        private double _levelL, _levelR, _peakLevelL, _peakLevelR;
        private bool _aboveL, _aboveR;
        private TimeSpan _logReadUpTo;
        // The output chosen in Playback Device Settings (frmSetOutput saves it).
        private Guid _playerDevice = Settings.Default.PlayBackDevice;
        private bool _playerIsAsio = Settings.Default.PlaybackDeviceIsAsio;
        private int _playerAsioIndex = Settings.Default.PlaybackAsioIndex;

        internal void btnStart_Click(object sender, EventArgs e)
        {
            if (!isStopped)
                StopAudio();

            var format = new WaveFormat(44100, 16, 2);
            int device = 0;
            for (int i = 0; i < WaveIn.DeviceCount; i++)
            {
                string name = WaveIn.GetCapabilities(i).ProductName;
                // ProductName is cut short by the driver, so the saved name only has to start with it.
                if (!string.IsNullOrEmpty(name) && Settings.Default.inputdevice.StartsWith(name))
                {
                    device = i;
                    break;
                }
            }

            log = new Log();
            ResetKnockCounters();
            chartAdapter1.ClearLevelsDataPoints();
            chartAdapter1.ClearknockDataPoints();
            chartAdapter1.isLogging = true;
            // Listening works on what is heard now; Stop turns logged replay back on for the new recording.
            rePlayWithLoggedInfoToolStripMenuItem.Checked = toolStripOriginalLevels.Checked = replayWithLoggedData = false;
            _filters = null;
            ResetFilters(false);
            ClearMonitor(0);
            _capturedBytes = 0;
            isTooLoud = false;

            if (saveRecordingsToolStripMenuItem.Checked)
            {
                // One per running program; Stop copies it out, a name with "temp" counts as unsaved.
                RecordedFile = new FileStream(Path.Combine(Path.GetTempPath(), "KnockMonitor" + Process.GetCurrentProcess().Id + "temp.wav"), FileMode.Create, FileAccess.Write, FileShare.Read);
                recordingfileName = RecordedFile.Name;
                _waveWriter = new WaveFileWriter(RecordedFile, format);
            }

            InitializePlayer(_playerDevice, _playerIsAsio, _playerAsioIndex);
            _liveBuffer = new BufferedWaveProvider(format) { DiscardOnBufferOverflow = true };
            _player.Init(_liveBuffer);
            _player.Play();

            _audioSource = new WaveIn(WaveCallbackInfo.FunctionCallback());
            _audioSource.DeviceNumber = device;
            _audioSource.WaveFormat = format;
            _audioSource.BufferMilliseconds = lowLatency ? Math.Max(10, Settings.Default.BufferSize / 4) : Settings.Default.BufferSize;
            _audioSource.DataAvailable += AudioSource_DataAvailable;
            _audioSource.StartRecording();

            GCSettings.LatencyMode = GCLatencyMode.SustainedLowLatency;
            isStopped = false;
            isReplaying = false;
            _isRecordBtnPressed = true;
            btnListen.Text = "Listening...";
            btnReplay.Enabled = false;
            trkPlaybackPosition.Visible = false;
            chartAdapter1.UpdateThresholdDataPoints();
        }

        private void AudioSource_DataAvailable(object sender, WaveInEventArgs e)
        {
            lock (_writerLock)
            {
                _waveWriter?.Write(e.Buffer, 0, e.BytesRecorded);
            }
            var buffer = new byte[e.BytesRecorded];
            Buffer.BlockCopy(e.Buffer, 0, buffer, 0, e.BytesRecorded);
            ProcessSound(buffer, 0, buffer.Length, _capturedBytes);
            _capturedBytes += e.BytesRecorded;
            _liveBuffer?.AddSamples(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Filters and amplifies 16-bit stereo sound in place (what is heard) and queues the
        /// samples for ProcessKnockMonitor. Runs on the sound thread.
        /// </summary>
        internal void ProcessSound(byte[] buffer, int offset, int count, long position)
        {
            var filters = Helper.freqFilterEnabled ? _filters : null;
            float gain = _gain;
            // Bypass Filter: what is heard is raw; on a box above version 3 detection still filters.
            bool raw = bypassFilterToolStripMenuItem.Checked;
            int frames = count / 4;
            var samples = new float[frames * 2];
            for (int i = 0; i < frames; i++)
            {
                int p = offset + i * 4;
                float l = BitConverter.ToInt16(buffer, p) / 32768f;
                float r = BitConverter.ToInt16(buffer, p + 2) / 32768f;
                float rawL = l, rawR = r;
                if (filters != null)
                {
                    l = filters[3].Transform(filters[2].Transform(filters[1].Transform(filters[0].Transform(l))));
                    r = filters[7].Transform(filters[6].Transform(filters[5].Transform(filters[4].Transform(r))));
                }
                samples[i * 2] = l *= gain;
                samples[i * 2 + 1] = r *= gain;
                if (raw)
                {
                    l = rawL * gain;
                    r = rawR * gain;
                }
                short sl = (short)Math.Max(-32768f, Math.Min(32767f, l * 32768f));
                short sr = (short)Math.Max(-32768f, Math.Min(32767f, r * 32768f));
                buffer[p] = (byte)sl;
                buffer[p + 1] = (byte)(sl >> 8);
                buffer[p + 2] = (byte)sr;
                buffer[p + 3] = (byte)(sr >> 8);
            }
            // Nobody takes blocks while the window is busy elsewhere: keep about the last 5 s.
            if (_monitorBlocks.Count > 50)
                _monitorBlocks.TryDequeue(out _);
            _monitorBlocks.Enqueue(Tuple.Create(position, samples));
        }

        private void ClearMonitor(long position)
        {
            while (_monitorBlocks.TryDequeue(out _)) { }
            _pendingFrames = 0;
            _pendingPosition = position;
            _aboveL = _aboveR = false;
        }

        /// <summary>
        /// Plays a recording through the player: filtered and amplified as it is read, and handed
        /// to ProcessKnockMonitor on the way.
        /// </summary>
        private class PlaybackTap : IWaveProvider
        {
            private readonly Form1 form;
            private readonly WaveStream source;

            public PlaybackTap(Form1 form, WaveStream source)
            {
                this.form = form;
                this.source = source;
            }

            public WaveFormat WaveFormat => source.WaveFormat;

            public int Read(byte[] buffer, int offset, int count)
            {
                long position = source.Position;
                int read = source.Read(buffer, offset, count);
                form.ProcessSound(buffer, offset, read, position);
                return read;
            }
        }

        internal void StopAudio()
        {
            if (_audioSource != null)
            {
                _audioSource.DataAvailable -= AudioSource_DataAvailable;
                try
                {
                    _audioSource.StopRecording();
                    _audioSource.Dispose();
                }
                catch
                {
                }
                _audioSource = null;
            }
            lock (_writerLock)
            {
                // Writes the WAV header and closes RecordedFile.
                _waveWriter?.Dispose();
                _waveWriter = null;
            }
            if (_player != null)
            {
                // Unhooked first: the player's own stop event would arrive later, after a new
                // playback may already have started, and close its stream.
                _player.PlaybackStopped -= Output_PlaybackStopped;
                _player.Dispose();
            }
            _liveBuffer = null;
            chartAdapter1.isLogging = false;
            btnListen.Text = "&Listen";
            Output_PlaybackStopped(null, null);
        }

        internal void AutoStop()
        {
            btnStop_Click(null, null);
            wasAutoRec = false;
        }

        internal void ProcessKnockMonitor()
        {
            bool logged = isReplaying && replayWithLoggedData && log != null && log.KnockEvents.Count > 0;
            bool any = false;
            while (_monitorBlocks.TryDequeue(out var block))
            {
                any = true;
                float[] samples = block.Item2;
                if (_pendingFrames == 0)
                    _pendingPosition = block.Item1;
                for (int i = 0; i < samples.Length; i += 2)
                {
                    float l = Math.Abs(samples[i]), r = Math.Abs(samples[i + 1]);
                    _painterPeakL = Math.Max(_painterPeakL, l);
                    _painterPeakR = Math.Max(_painterPeakR, r);
                    // The painters get one column per 512 frames, fewer when not in high
                    // performance mode, on the levels' scale.
                    if (++_painterFrames >= 512 * Math.Max(1, FFTsize))
                    {
                        waveformPainterLeft.waveformPainter.AddMax((float)Level(_painterPeakL) / 100);
                        waveformPainterRight.waveformPainter.AddMax((float)Level(_painterPeakR) / 100);
                        _painterPeakL = _painterPeakR = 0;
                        _painterFrames = 0;
                    }
                    _pending[_pendingFrames * 2] = samples[i];
                    _pending[_pendingFrames * 2 + 1] = samples[i + 1];
                    if (++_pendingFrames == MonitorFrames)
                    {
                        MonitorSample(_pending, _pendingPosition, logged);
                        _pendingFrames = 0;
                        _pendingPosition = block.Item1 + (i / 2 + 1) * 4;
                    }
                }
            }
            if (!any)
                return;

            // With the logged levels, ReadFromLog moves the meters unless the log has none. The
            // meters show the loudest sample since the last pass and fall VUperiod a pass.
            if (!logged || !playbackLogHasUsableSoundLevels)
            {
                int period = Math.Max(1, VUperiod);
                dbMeterPeakLeft.Value = (int)Math.Max(_peakLevelL, dbMeterPeakLeft.Value - period);
                dbMeterPeakRight.Value = (int)Math.Max(_peakLevelR, dbMeterPeakRight.Value - period);
            }
            _peakLevelL = _peakLevelR = 0;
            if (!logged)
                lblRpm.Text = GetRpm() + " RPM";

            if (isTooLoud && menuAutoGainReduction.Checked && potPreAmp.Value - 5 > potPreAmp.Minimum)
            {
                potPreAmp.Value -= 5;
                ResetFilters(true);
                lblPreGain.Text = Math.Round(potPreAmp.Value, 0).ToString();
                UpdateStatusBar();
            }
            isTooLoud = false;
        }

        /// <summary>
        /// One monitor sample: the level per side on the chart's 0 to 100 scale, knock detection,
        /// the alerts, the chart and, while recording, the log.
        /// </summary>
        private void MonitorSample(float[] samples, long position, bool logged)
        {
            float peakL = 0, peakR = 0;
            for (int i = 0; i < samples.Length; i += 2)
            {
                peakL = Math.Max(peakL, Math.Abs(samples[i]));
                peakR = Math.Max(peakR, Math.Abs(samples[i + 1]));
            }
            _levelL = Level(peakL);
            _levelR = Level(peakR);
            _peakLevelL = Math.Max(_peakLevelL, _levelL);
            _peakLevelR = Math.Max(_peakLevelR, _levelR);
            if (_levelL >= 100 || _levelR >= 100)
                isTooLoud = true;
            if (logged)
                return;

            TimeSpan time = Log.GetTimeFromBytes(position);
            int rpm = GetRpm();
            Log.KnockEvent entry = isReplaying ? LogEntryAt(time) : null;
            bool decel = isReplaying ? entry != null && entry.isDecel : damReader != null && damReader.isDecel;
            double boxKnockL = isReplaying ? entry?.KnockLeftIntensity ?? 0 : damReader?.KnockLeft ?? 0;
            double boxKnockR = isReplaying ? entry?.KnockRightIntensity ?? 0 : damReader?.KnockRight ?? 0;

            double knockL, knockR;
            DetectKnock(rpm, decel, _levelL, _levelR, boxKnockL, boxKnockR, out knockL, out knockR);
            // A knock is counted once when a side goes over, not for every sample it stays over.
            if (knockL > 0 && !_aboveL)
            {
                lblLeftKnockCount.Text = (++leftKnockCount).ToString();
                KnockAlert();
            }
            if (knockR > 0 && !_aboveR)
            {
                lblRightKnockCount.Text = (++rightKnockCount).ToString();
                KnockAlert();
            }
            _aboveL = knockL > 0;
            _aboveR = knockR > 0;

            decimal boost = GetBoost(), afr = GetAFR(), duty = GetDuty();
            if (_isRecordBtnPressed && log != null)
            {
                log.KnockEvents.Add(new Log.KnockEvent
                {
                    Timestamp = time,
                    RPM = rpm,
                    Boost = boost,
                    AFR = afr,
                    Duty = duty,
                    KnockLeftIntensity = knockL,
                    KnockRightIntensity = knockR,
                    VolumeLeft = _levelL,
                    VolumeRight = _levelR,
                    isDecel = decel,
                    isV3 = isV3,
                    MaximumRPMonChart = (int)chartAdapter1.chartThreshold.ChartAreas[0].AxisX.Maximum,
                    CYLCNT = damReader?.CylinderValues?.ToArray() ?? new int[8]
                });
            }
            chartAdapter1.RPM = rpm;
            chartAdapter1.Addlevels(rpm, afr, boost, duty, _levelL, _levelR, knockL, knockR, decel, time);
        }

        /// <summary>
        /// A peak (1 is full scale) on the chart's 0 to 100 scale: 60 dB, from -60 dBFS (0) to
        /// full scale (100), so 0.1 is 67 and 0.01 is 33.
        /// </summary>
        private static double Level(float peak)
        {
            return peak <= 0.001f ? 0 : Math.Min(100, 100 + 100.0 / 3 * Math.Log10(peak));
        }

        /// <summary>
        /// Knock per side as the amount over the chart threshold at this rpm while the threshold
        /// is on, else the box's own knock flags; none on decel when ignored there, nor outside
        /// the knock filter's rpm range.
        /// </summary>
        internal void DetectKnock(int rpm, bool decel, double levelL, double levelR, double boxKnockL, double boxKnockR, out double knockL, out double knockR)
        {
            knockL = knockR = 0;
            if ((ignoreOnDecel && decel) || !Filter.Allows(rpm))
                return;
            if (chartAdapter1.thresholdEnabled)
            {
                double limit = chartAdapter1.GetThresholdValueAtRpm(rpm);
                knockL = levelL > limit ? levelL - limit : 0;
                knockR = levelR > limit ? levelR - limit : 0;
            }
            else
            {
                knockL = Math.Max(0, boxKnockL);
                knockR = Math.Max(0, boxKnockR);
            }
        }

        private void KnockAlert()
        {
            // Closing the light leaves knockLight set.
            if (knockLight != null && !knockLight.IsDisposed)
                knockLight.Flash();
            if (Settings.Default.beepOnKnock && knockVoiceReset)
            {
                // timerKnockVoice allows the next beep a second later.
                knockVoiceReset = false;
                timerKnockVoice.Enabled = true;
                System.Media.SystemSounds.Beep.Play();
            }
            if (Settings.Default.FlashWindowOnKnock)
            {
                try
                {
                    var info = new FLASHWINFO { hwnd = Handle, dwFlags = 3 | 12, uCount = 3 };
                    info.cbSize = (uint)Marshal.SizeOf(info);
                    FlashWindowEx(ref info);
                }
                catch
                {
                    // No user32 outside Windows.
                }
            }
            if (Settings.Default.SendKnockSignal && damReader != null && damReader.Connected)
            {
                damReader.outBuffer = "TKMKNK|1|";
                damReader.Flush();
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Sets the band-pass of each side (24 dB an octave: two high-pass at knobFreq1 and two
        /// low-pass at knobFreq2, kHz), Q from knobQz (50 is 0.71) and the gain from potPreAmp (100
        /// is unity). With sendToDevice the box gets the same settings.
        /// </summary>
        internal void ResetFilters(bool sendToDevice)
        {
            float low = (float)(knobFreq1.Value * 1000), high = (float)(knobFreq2.Value * 1000);
            float q = (float)(knobQz.Value / 70);
            var filters = _filters;
            if (filters == null)
            {
                filters = new BiQuadFilter[8];
                for (int i = 0; i < 8; i += 4)
                {
                    filters[i] = BiQuadFilter.HighPassFilter(44100, low, q);
                    filters[i + 1] = BiQuadFilter.HighPassFilter(44100, low, q);
                    filters[i + 2] = BiQuadFilter.LowPassFilter(44100, high, q);
                    filters[i + 3] = BiQuadFilter.LowPassFilter(44100, high, q);
                }
                _filters = filters;
            }
            else
            {
                // New settings on the running filters: starting them afresh would click, and
                // timer2 sets the knobs from the box every second.
                for (int i = 0; i < 8; i += 4)
                {
                    filters[i].SetHighPassFilter(44100, low, q);
                    filters[i + 1].SetHighPassFilter(44100, low, q);
                    filters[i + 2].SetLowPassFilter(44100, high, q);
                    filters[i + 3].SetLowPassFilter(44100, high, q);
                }
            }
            _gain = (float)(potPreAmp.Value / 100);

            if (sendToDevice)
                UpdateSettings();
        }

        /// <summary>
        /// ASIO by index when asked, the DirectSound device by Guid when one is chosen, else the
        /// default output. Listening and replay use the last one set here.
        /// </summary>
        internal void InitializePlayer(Guid device, bool isAsio, int asioIndex)
        {
            if (_player != null)
            {
                _player.PlaybackStopped -= Output_PlaybackStopped;
                _player.Dispose();
            }
            _playerDevice = device;
            _playerIsAsio = isAsio;
            _playerAsioIndex = asioIndex;
            if (isAsio)
                _player = new AsioOut(asioIndex);
            else if (device != Guid.Empty)
                _player = new DirectSoundOut(device);
            else
                _player = new WaveOutEvent();
            _player.PlaybackStopped += Output_PlaybackStopped;
        }

        internal void StartPlayBack(int position, bool clearChart)
        {
            WaveFileReader reader;
            // A recording opened from the dialog, Recent Files or a drop is held open by
            // RecordedFile, which may not share it: read through that stream then.
            if (RecordedFile != null && RecordedFile.CanRead && RecordedFile.Name == recordingfileName)
            {
                RecordedFile.Position = 0;
                reader = new WaveFileReader(RecordedFile);
            }
            else
            {
                reader = new WaveFileReader(recordingfileName);
            }
            replaystream = reader;
            position -= position % reader.WaveFormat.BlockAlign;
            replaystream.Position = Math.Min(position, replaystream.Length);
            trkPlaybackPosition.Maximum = (int)replaystream.Length;
            trkPlaybackPosition.Value = (int)replaystream.Position;
            trkPlaybackPosition.Visible = true;
            if (clearChart)
            {
                chartAdapter1.ClearLevelsDataPoints();
                chartAdapter1.ClearknockDataPoints();
            }

            _filters = null;
            ResetFilters(false);
            ClearMonitor(replaystream.Position);
            _logReadUpTo = replaystream.CurrentTime;
            InitializePlayer(_playerDevice, _playerIsAsio, _playerAsioIndex);
            _player.Init(new PlaybackTap(this, replaystream));
            _player.Play();

            chartAdapter1.isLogging = true;
            isStopped = false;
            isReplaying = true;
            playbackBugFixtriggered = 0;
            timerPlayback.Enabled = true;
            pnlLiveInfo.Visible = false;
            btnListen.Enabled = false;
            btnReplay.Text = "Playing...";
        }

        /// <summary>
        /// Logged replay: the log's events from the last call up to currentTime (less latency
        /// ms) drive the chart, the RPM label, the meters and the counters. minRpm and maxRpm
        /// (0: no limit) keep events outside out; maxEvents (0: all) caps the events one call
        /// takes; suspendUpdatesContinously is passed to the chart.
        /// </summary>
        internal void ReadFromLog(TimeSpan currentTime, int latency, int minRpm, int maxRpm, int maxEvents, bool suspendUpdatesContinously)
        {
            currentTime -= TimeSpan.FromMilliseconds(latency);
            // After a seek only the events of the last half second are drawn.
            if (currentTime < _logReadUpTo || currentTime - _logReadUpTo > TimeSpan.FromSeconds(2))
                _logReadUpTo = currentTime - TimeSpan.FromMilliseconds(500);

            var events = log.KnockEvents.Where(x => x.Timestamp > _logReadUpTo && x.Timestamp <= currentTime
                && x.RPM >= minRpm && (maxRpm == 0 || x.RPM <= maxRpm)).ToList();
            if (maxEvents > 0)
                events = events.Take(maxEvents).ToList();
            _logReadUpTo = currentTime;

            foreach (var ev in events)
            {
                double volumeLeft = playbackLogHasUsableSoundLevels ? ev.VolumeLeft : _levelL;
                double volumeRight = playbackLogHasUsableSoundLevels ? ev.VolumeRight : _levelR;
                curRpm = ev.RPM;
                chartAdapter1.RPM = ev.RPM;
                chartAdapter1.Addlevels((int)ev.RPM, ev.AFR, ev.Boost, ev.Duty, volumeLeft, volumeRight, ev.KnockLeftIntensity, ev.KnockRightIntensity, ev.isDecel, ev.Timestamp, suspendUpdatesContinously);
                if (ev.KnockLeftIntensity > 0 && !_aboveL)
                    lblLeftKnockCount.Text = (++leftKnockCount).ToString();
                if (ev.KnockRightIntensity > 0 && !_aboveR)
                    lblRightKnockCount.Text = (++rightKnockCount).ToString();
                _aboveL = ev.KnockLeftIntensity > 0;
                _aboveR = ev.KnockRightIntensity > 0;
                lblRpm.Text = (int)ev.RPM + " RPM";
                lblBoost.Text = ev.Boost.ToString();
                if (playbackLogHasUsableSoundLevels)
                {
                    dbMeterPeakLeft.Value = (int)Math.Min(100, volumeLeft);
                    dbMeterPeakRight.Value = (int)Math.Min(100, volumeRight);
                }
            }
        }

        /// <summary>The log entry at a time of the recording: the last one at or before it.</summary>
        private Log.KnockEvent LogEntryAt(TimeSpan time)
        {
            if (log == null || log.KnockEvents == null)
                return null;
            return log.KnockEvents.LastOrDefault(x => x.Timestamp <= time) ?? log.KnockEvents.FirstOrDefault();
        }

        private Log.KnockEvent ReplayEntry()
        {
            return isReplaying && replaystream != null ? LogEntryAt(replaystream.CurrentTime) : null;
        }

        internal int GetRpm()
        {
            if (isReplaying)
                return (int)(ReplayEntry()?.RPM ?? curRpm);
            if (damReader == null)
                return 0;
            return (int)Math.Round(damReader.GetRPM(ref curRpm) * (double)RPMMultiplier);
        }

        internal decimal GetBoost()
        {
            if (isReplaying)
                return ReplayEntry()?.Boost ?? 0;
            return damReader?.GetMAP() ?? 0;
        }

        /// <summary>The box sends no AFR: only logged values have one.</summary>
        internal decimal GetAFR()
        {
            return ReplayEntry()?.AFR ?? 0;
        }

        /// <summary>The box sends no duty cycle: only logged values have one.</summary>
        internal decimal GetDuty()
        {
            return ReplayEntry()?.Duty ?? 0;
        }

        /// <summary>The chart threshold at the current rpm; 0 while the threshold is off.</summary>
        internal int GetThreshold()
        {
            return chartAdapter1.thresholdEnabled ? (int)chartAdapter1.GetThresholdValueAtRpm(GetRpm()) : 0;
        }
    }
}
