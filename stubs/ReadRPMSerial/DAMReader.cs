// Stand-in for the knock monitor box's serial library (ReadRPMSerial.DAMReader). It is written
// from the program's own calls and holds only the members they use: it opens the named serial
// port, reads the box's lines on a background thread, keeps the latest values, and writes
// outBuffer to the port on Flush(). stubs/device is a stand-in box that speaks this format.
//
// Line format. ASCII; every field, the last included, ends with '|'; numbers use '.' as the
// decimal point.
// Box to PC, one line each, ended by "\n":
//   TKMDAT|rpm|levelL|levelR|knockL|knockR|thresh|out|map|tps|decel|c1|c2|c3|c4|c5|c6|c7|c8|
//       a reading, sent at the box's pace: engine rpm as the box counts it, sensor levels (the
//       threshold's scale, 0 to 100; levelR is 0 on a one-sensor box), knock intensity per side
//       (0 = no knock), the box's threshold at this rpm, knock output level, MAP in kPa, TPS in
//       volts, decel (1 or 0), and the knock count per cylinder.
//   TKMCFG|version|sensors|sensorType|lowHz|highHz|amp|q|tpsMin|
//       the box's settings: firmware version, 1 or 2 sensors, pressure sensor name, filter band
//       in Hz, amplification, filter Q, TPS minimum in volts.
//   TKMTHR|t0|t1|...|t27|
//       the 28 threshold slots the box holds (slot i is rpm i*500).
//   TKMXFS|count|  TKMXFL|time|rpm|boost|afr|duty|knockL|knockR|levelL|levelR|decel|c1|...|c8|
//   TKMXFE|
//       the stored log: start with the number of samples, one TKMXFL per sample (time in ms
//       from the start of the log), end.
// PC to box, with or without a line end: TKMTHR|t0|...|t27| (thresholds), TKMMLT|m| (rpm
// multiplier), TKMSET|lowHz|highHz|amp|q|...| (settings), TKMXFR| (send the stored log), and
// TKMFWU|size| followed by size raw bytes of firmware.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace ReadRPMSerial
{
    public class DAMReader
    {
        public SerialPort port;
        public string outBuffer = "";
        public string error = "";
        public event Action onConnected;

        public bool Connected { get; set; }
        public DateTime PacketLastRecievedAt = DateTime.MaxValue;
        public DateTime lastPulse = DateTime.MinValue;

        public double Version;
        public string sensorType = "";
        // The box's filter settings: its reset settings (the control library's Reset line) until
        // it reports its own, and those the program last sent it after that.
        public double Amp = 65;
        public int AMP = 65;
        public double LowFreq = 6.4;
        public double HighFreq = 7.2;
        public double Q = 65;
        public decimal TPSMIN;

        public decimal FASTRPM;
        public decimal SLOWRPM;
        public double rawLevelRight;
        public int KnockLeft;
        public int KnockRight;
        public int[] CylinderValues = new int[8];
        public decimal TPSVAL;
        public bool isDecel;

        public bool XferIncoming;
        // The last stored log received in full: one "time|rpm|...|" entry per sample (the TKMXFL
        // fields); null until a transfer has ended.
        public List<string> XferLog;

        private readonly int rpmSmoothing;
        private readonly Queue<double> rpmReadings = new Queue<double>();
        private double smoothRpm, levelLeft, thresh, outLevel;
        private decimal map;
        private int sensors = 1, knockCountLeft, knockCountRight;
        private int[] thresholds;
        private List<string> xfer;
        private volatile bool running;
        private bool connectedRaised;

        public DAMReader(string portName, int rpmSmoothing)
        {
            this.rpmSmoothing = Math.Max(1, rpmSmoothing);
            port = new SerialPort();
            try
            {
                port.PortName = portName;
                port.BaudRate = 115200;
                port.ReadTimeout = 500;
                try
                {
                    port.Open();
                }
                catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix && File.Exists(portName))
                {
                    OpenPseudoTerminal();
                }
                running = true;
                new Thread(ReadLoop) { IsBackground = true, Name = "DAMReader " + portName }.Start();
            }
            catch (Exception ex)
            {
                error = portName + ": " + ex.Message;
            }
        }

        public bool isV3 => Version >= 3.0 && Version < 4.0;
        public bool isV4 => Version >= 4.0;
        public bool IsDual() => sensors == 2;
        public bool CanRead() => port.IsOpen;

        public int GetRPM(ref double rpm)
        {
            rpm = smoothRpm;
            return (int)Math.Round(smoothRpm);
        }

        public double GetSND() => levelLeft;
        public double GetSNDL() => levelLeft;
        public double GetSNDR() => rawLevelRight;
        public double GetOutLevel() => outLevel;
        // How far the louder sensor is below (negative) or above the threshold.
        public double GetDistance() => Math.Max(levelLeft, rawLevelRight) - thresh;
        public bool GetKnock() => KnockLeft > 0 || KnockRight > 0;
        public int GetKnockCountL() => knockCountLeft;
        public int GetKnockCountR() => knockCountRight;
        public double GetThresh() => thresh;
        public int[] GetThresholds() => thresholds;
        public decimal GetMAP() => map;

        public void Flush()
        {
            try
            {
                port.Write(outBuffer);
                port.BaseStream.Flush();
                string[] sent = outBuffer.Split('|');
                if (sent[0] == "TKMSET" && sent.Length > 5)
                    TakeFilter(sent, 1);
                outBuffer = "";
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        public void Close()
        {
            running = false;
            Connected = false;
            try
            {
                port.Close();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int open_serial(string portName);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern bool set_attributes(int fd, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake);

        // Mono 6.8's SerialPort.Open sets DTR and takes only EINVAL from TIOCMGET as the sign of a
        // pseudo-terminal (such as the stand-in box); Linux 5.13 and later answer ENOTTY, so Open
        // fails there. This opens the port as Mono does, leaves DTR alone, and hands the stream to
        // the SerialPort, which then reads, writes and closes it as usual.
        private void OpenPseudoTerminal()
        {
            int fd = open_serial(port.PortName);
            if (fd == -1 || !set_attributes(fd, port.BaudRate, port.Parity, port.DataBits, port.StopBits, port.Handshake))
                throw new IOException("Cannot open " + port.PortName + " (errno " + Marshal.GetLastWin32Error() + ")");
            const BindingFlags inside = BindingFlags.NonPublic | BindingFlags.Instance;
            Type streamType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
            object stream = FormatterServices.GetUninitializedObject(streamType);
            streamType.GetField("fd", inside).SetValue(stream, fd);
            streamType.GetField("read_timeout", inside).SetValue(stream, port.ReadTimeout);
            streamType.GetField("write_timeout", inside).SetValue(stream, port.WriteTimeout);
            typeof(SerialPort).GetField("stream", inside).SetValue(port, stream);
            typeof(SerialPort).GetField("is_open", inside).SetValue(port, true);
        }

        private void ReadLoop()
        {
            byte[] buffer = new byte[4096];
            StringBuilder line = new StringBuilder();
            while (running)
            {
                int count;
                try
                {
                    count = port.Read(buffer, 0, buffer.Length);
                    // Nothing to read after the wait ended: the box hung up.
                    if (count <= 0)
                        throw new IOException("The box hung up");
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    // The box went away (or Close ran): the port is closed so CanRead() says so.
                    if (running)
                    {
                        error = ex.Message;
                        Close();
                    }
                    return;
                }
                for (int i = 0; i < count; i++)
                {
                    char c = (char)buffer[i];
                    if (c == '\n')
                    {
                        ParseLine(line.ToString().Trim());
                        line.Clear();
                    }
                    else
                        line.Append(c);
                }
            }
        }

        private void ParseLine(string text)
        {
            string[] f = text.Split('|');
            if (f.Length < 2 || !f[0].StartsWith("TKM"))
                return;
            try
            {
                switch (f[0])
                {
                    case "TKMDAT":
                        ParseReading(f);
                        break;
                    case "TKMCFG":
                        Version = Num(f[1]);
                        sensors = (int)Num(f[2]);
                        sensorType = f[3];
                        TakeFilter(f, 4);
                        TPSMIN = (decimal)Num(f[8]);
                        break;
                    case "TKMTHR":
                        thresholds = f.Skip(1).Take(28).Select(x => (int)Num(x)).ToArray();
                        break;
                    case "TKMXFS":
                        xfer = new List<string>();
                        XferIncoming = true;
                        break;
                    case "TKMXFL":
                        xfer?.Add(text.Substring(7));
                        break;
                    case "TKMXFE":
                        XferLog = xfer;
                        XferIncoming = false;
                        break;
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                error = "Bad line from box: " + text + " (" + ex.Message + ")";
                return;
            }
            // The link counts as connected once the box has sent its settings (TKMCFG), so the
            // program never takes the box's filter settings before they are known.
            if (Version == 0)
                return;
            lastPulse = DateTime.Now;
            Connected = true;
            if (!connectedRaised)
            {
                connectedRaised = true;
                onConnected?.Invoke();
            }
        }

        private void ParseReading(string[] f)
        {
            double rpm = Num(f[1]);
            rpmReadings.Enqueue(rpm);
            while (rpmReadings.Count > rpmSmoothing)
                rpmReadings.Dequeue();
            smoothRpm = rpmReadings.Average();
            FASTRPM = (decimal)rpm;
            SLOWRPM = (decimal)smoothRpm;
            levelLeft = Num(f[2]);
            rawLevelRight = Num(f[3]);
            KnockLeft = (int)Num(f[4]);
            KnockRight = (int)Num(f[5]);
            if (KnockLeft > 0) knockCountLeft++;
            if (KnockRight > 0) knockCountRight++;
            thresh = Num(f[6]);
            outLevel = Num(f[7]);
            map = (decimal)Num(f[8]);
            TPSVAL = (decimal)Num(f[9]);
            isDecel = f[10] == "1";
            CylinderValues = f.Skip(11).Take(8).Select(x => (int)Num(x)).ToArray();
            PacketLastRecievedAt = DateTime.Now;
        }

        // The filter band in Hz, amplification and Q, in the order TKMCFG reports and TKMSET sets them.
        private void TakeFilter(string[] f, int at)
        {
            LowFreq = Num(f[at]) / 1000;
            HighFreq = Num(f[at + 1]) / 1000;
            Amp = Num(f[at + 2]);
            AMP = (int)Amp;
            Q = Num(f[at + 3]);
        }

        private static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);
    }

    public class DeviceSettings
    {
    }
}
