/*
 * Holds a recorded run as a list of per-sample engine and knock readings, and moves it to and from
 * binary files. AdjustLogForLatency and RepairLegacyTransferredLog each build a new list and swap
 * it in for KnockEvents rather than editing entries in place. SaveLog writes the whole object with
 * BinaryFormatter. OpenLog reads the file into memory and deserializes it through LogBinder, which
 * throws on any type outside a short allowed set; OpenLog turns that failure into a null result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using NAudio.Wave;
using ReadRPMSerial;

namespace Knock_Detection.Data
{
    [Serializable]
    public class Log
    {
        public List<KnockEvent> KnockEvents = new List<KnockEvent>();

        [Serializable]
        public class KnockEvent
        {
            /// <summary>
            /// Backing field for Timestamp; writing Time directly leaves this value unchanged.
            /// </summary>
            TimeSpan time;

            public double Time { get; set; }
            public TimeSpan Timestamp
            {
                get { return time; }
                // Keeps Time as the millisecond total of the timestamp, e.g. 1.5 s gives 1500.
                set { time = value; Time = value.TotalMilliseconds; }
            }
            [DisplayName("RPM")]
            public double RPM { get; set; }
            public decimal Boost { get; set; }
            public decimal AFR { get; set; }
            public decimal Duty { get; set; }
            [DisplayName("L Knock Intensity")]
            public double KnockLeftIntensity { get; set; }
            [DisplayName("R Knock Intensity")]
            public double KnockRightIntensity { get; set; }
            [DisplayName("Volume Left")]
            public double VolumeLeft { get; set; }
            [DisplayName("Volume Right")]
            public double VolumeRight { get; set; }
            [DisplayName("Decel")]
            public bool isDecel { get; set; }
            public bool isV3 { get; set; }
            public int MaximumRPMonChart { get; set; }
            /// <summary>
            /// Starts as eight zeros when not set.
            /// </summary>
            public int[] CYLCNT { get; set; } = new int[8];
        }

        public static TimeSpan GetTimeFromBytes(long byteslength)
        {
            // Converts a byte count to a time, e.g. 176400 bytes gives 1000 + 1 = 1001 ms.
            return TimeSpan.FromMilliseconds(byteslength / 176.4 + 1);
        }

        /// <summary>
        /// Keeps only events later than latency ms. Engine values stay as they are, and the four
        /// knock and volume readings come from the first event more than latency ms later. With
        /// latency 100, an event at 250 ms takes them from the first event after 350 ms. If no such
        /// event exists, First throws and the catch drops that event. isDecel, isV3 and CYLCNT are
        /// not copied, so they revert to defaults.
        /// </summary>
        public void AdjustLogForLatency(int latency)
        {
            List<KnockEvent> _knockEvents = new List<KnockEvent>();

            foreach (KnockEvent ke in KnockEvents)
            {
                try
                {
                    if (ke.Timestamp.TotalMilliseconds > latency)
                    {
                        _knockEvents.Add(new KnockEvent()
                        {
                            Timestamp = ke.Timestamp,
                            RPM = ke.RPM,
                            AFR = ke.AFR,
                            Boost = ke.Boost,
                            Duty = ke.Duty,
                            Time = ke.Time,
                            KnockRightIntensity = KnockEvents.First(x => x.Timestamp.TotalMilliseconds > ke.Timestamp.TotalMilliseconds + latency).KnockRightIntensity,
                            KnockLeftIntensity = KnockEvents.First(x => x.Timestamp.TotalMilliseconds > ke.Timestamp.TotalMilliseconds + latency).KnockLeftIntensity,
                            VolumeRight = KnockEvents.First(x => x.Timestamp.TotalMilliseconds > ke.Timestamp.TotalMilliseconds + latency).VolumeRight,
                            VolumeLeft = KnockEvents.First(x => x.Timestamp.TotalMilliseconds > ke.Timestamp.TotalMilliseconds + latency).VolumeLeft
                        });
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                }

            }

            KnockEvents = _knockEvents;
        }

        // Detects logs whose columns are shifted by one field (50 ms timestamp steps and
        // steadily rising RPM values) and moves each value back into its own column.
        public bool RepairLegacyTransferredLog(TimeSpan? audioDuration)
        {
            if (KnockEvents == null || KnockEvents.Count < 3)
                return false;

            // Only the first 40 events are examined.
            int sample = Math.Min(KnockEvents.Count, 40);
            int flatTimestampPairs = 0;
            int risingRpmPairs = 0;

            for (int i = 1; i < sample; i++)
            {
                // Counts neighbours exactly 50 ms apart, within 0.01 ms.
                if (Math.Abs(KnockEvents[i].Timestamp.TotalMilliseconds - KnockEvents[i - 1].Timestamp.TotalMilliseconds - 50) < 0.01)
                    flatTimestampPairs++;

                double rpmDelta = KnockEvents[i].RPM - KnockEvents[i - 1].RPM;
                if (rpmDelta >= 10 && rpmDelta <= 1000)
                    risingRpmPairs++;
            }

            // With 40 sampled events there are 39 pairs, of which 37 must be 50 ms steps and 20
            // must show rising RPM. With 3 events, both counts must reach 2.
            if (flatTimestampPairs < Math.Max(2, sample - 3) || risingRpmPairs < Math.Max(2, sample / 2))
                return false;

            // In the shifted layout the RPM field holds the real timestamp in ms, so it may not
            // exceed the audio length plus one second. With no audio there is no upper bound.
            double maxExpectedRpm = audioDuration.HasValue ? audioDuration.Value.TotalMilliseconds + 1000 : double.MaxValue;
            var repaired = new List<KnockEvent>();
            double previousRpm = -1;

            foreach (KnockEvent broken in KnockEvents)
            {
                double rpm = broken.RPM;
                // The first value out of range or not strictly increasing ends the repair, and
                // every later event is discarded.
                if (rpm < 0 || rpm > maxExpectedRpm)
                    break;
                if (repaired.Count > 0 && rpm <= previousRpm)
                    break;

                int[] oldCyls = broken.CYLCNT ?? new int[8];
                int[] shiftedCyls = new int[8];
                // Moves cylinder counts down one slot, leaving the last slot zero. The first old
                // count goes to VolumeRight instead.
                for (int j = 0; j < 7; j++)
                {
                    if (j + 1 < oldCyls.Length)
                        shiftedCyls[j] = oldCyls[j + 1];
                }

                // Each field takes the value stored one column to its right.
                repaired.Add(new KnockEvent()
                {
                    Timestamp = TimeSpan.FromMilliseconds(rpm),
                    RPM = (double)broken.Boost,
                    Boost = (decimal)broken.KnockLeftIntensity,
                    AFR = broken.AFR,
                    Duty = broken.Duty,
                    KnockLeftIntensity = broken.KnockRightIntensity,
                    KnockRightIntensity = broken.VolumeLeft,
                    VolumeLeft = broken.VolumeRight,
                    VolumeRight = oldCyls.Length > 0 ? oldCyls[0] : 0,
                    CYLCNT = shiftedCyls,
                    isDecel = broken.isDecel,
                    isV3 = true
                });

                previousRpm = rpm;
            }

            // If fewer than two events survive, the log is left untouched.
            if (repaired.Count < 2)
                return false;

            KnockEvents = repaired;
            return true;
        }

        public static int SaveLog(Log data, string path)
        {
            // Returns 0 without touching the file for an empty path or null data, and 1 after
            // writing. FileMode.Create replaces any existing file.
            if (string.IsNullOrEmpty(path)) return 0;
            if (data == null) return 0;
            using (FileStream LogFile = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(LogFile, data);
                LogFile.Close();
                return 1;
            }
        }

        public static Log OpenLog(string path)
        {
            try
            {
                // Any exception, such as a missing file, corrupt data or a rejected type, yields
                // null, as does a root object that is not a Log.
                using (FileStream LogFil = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Byte[] bytes = new byte[LogFil.Length];
                    LogFil.Read(bytes, 0, bytes.Length);
                    MemoryStream userStream = new MemoryStream(bytes);
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    bFormatter.Binder = new LogBinder();
                    Log newLog = bFormatter.Deserialize(userStream) as Log;
                    LogFil.Close();
                    return newLog;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Only lets the log's own types and the framework types it is made of be read back.
        sealed class LogBinder : SerializationBinder
        {
            /// <summary>
            /// Returning null leaves type resolution to the formatter's default. Anything not
            /// matched below throws.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string assembly = new AssemblyName(assemblyName).Name;
                string ownAssembly = typeof(Log).Assembly.GetName().Name;

                // Accepts any type from this assembly under the Knock_Detection.Data namespace,
                // whatever its version.
                if (assembly == ownAssembly && typeName.StartsWith("Knock_Detection.Data.", StringComparison.Ordinal))
                    return null;
                // From mscorlib, only TimeSpan and a List of KnockEvent from this assembly are
                // allowed.
                if (assembly == "mscorlib" && (typeName == "System.TimeSpan"
                    || typeName.StartsWith("System.Collections.Generic.List`1[[Knock_Detection.Data.Log+KnockEvent, " + ownAssembly + ",", StringComparison.Ordinal)))
                    return null;

                throw new SerializationException("Unexpected type in log file: " + typeName);
            }
        }
        
        /// <summary>
        /// Public field, so it is saved and restored with the log.
        /// </summary>
        public int MapDisplayMode = 0;
        /// <summary>
        /// Numbering starts at 1, leaving 0 unused.
        /// </summary>
        public enum Side
        {
            Left = 1,
            Right = 2
        }
    }
}
