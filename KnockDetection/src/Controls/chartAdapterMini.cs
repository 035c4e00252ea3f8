/*
 * Plots the knock threshold curve against rpm, with the live or recorded knock-sensor levels and
 * knock markers in the same chart, and keeps that curve in step with a serial unit reached through
 * DAMReader. Three timers drive the live side: timerAutoConnect probes serial ports until a reader
 * connects, timerDraw reads levels and rpm on each tick and passes them through GetThreshold to
 * ShowLiveSnd, and timerGetThreshold copies the unit's stored curve into the chart. The curve
 * lives in three places that must agree: the SeriesThreshold points, the ThresholdDataPoints list
 * and the hsThresholds per-rpm lookup. UpdateThresholdDataPoints rebuilds the list and then the
 * lookup from the series, so it has to run after any change to the series and before
 * GetThresholdValueAtRpm or UpdateThresholdOnDevice read the new values. Dragging a point,
 * flattening the curve or changing a device spinner ends by sending the curve to the unit as a
 * TKMTHR line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Knock_Detection.Data;
using Knock_Detection.Properties;
using ReadRPMSerial;




namespace Knock_Detection.Controls
{
    /// <summary>
    /// Holds both the threshold editor and the live connection. The derived main-window chart
    /// switches the timers and the settings panel off and takes damReader from its parent form
    /// instead.
    /// </summary>
    public class chartAdapterMini : UserControl
    {
        /// <summary>
        /// Read by the derived main-window chart, which copies this form's reader into damReader
        /// whenever the chart is pressed.
        /// </summary>
        public Form1 formParent;
        public DeviceSettings deviceSettings;
        /// <summary>
        /// The last bore, amplify and filter values sent in a TKMSET line. Only UpdateDeviceSetting
        /// writes them, and only while connected.
        /// </summary>
        decimal boreSize = 0;
        decimal amplify = 0;
        decimal filter = 0;

        /// <summary>
        /// The centre of the band derived from the bore in UpdateDeviceSetting. The starting 7.0 is
        /// replaced on the first send.
        /// </summary>
        decimal frequency = 7.000m;
        /// <summary>
        /// Gates Addlevels completely and hides the pointer-rpm tooltip while set. ShowLiveSnd does
        /// not check it, so live drawing carries on either way.
        /// </summary>
        public bool isLogging = false;
        /// <summary>
        /// When false on a live connection, GetThreshold returns 0, so every positive level is
        /// counted as knock.
        /// </summary>
        public bool thresholdEnabled = true;

        public static int rpmSmoothing = 15;


        /// <summary>
        /// Null until the first auto-connect probe. Each later probe replaces it with a new
        /// DAMReader, so a stored reference can go stale.
        /// </summary>
        public DAMReader damReader;
        /// <summary>
        /// Set on every chart mouse move and cleared when the pointer leaves the chart.
        /// </summary>
        public bool isMouseOver;
        public bool hasDutyCylceLog = false;
        public string virtualDynoPath = "";
        public int timerMonitorInterval;
        /// <summary>
        /// The threshold curve as rpm/value pairs. It feeds the lookup table and the 28 slots sent
        /// to the unit. Several methods replace it or change it in place, and the lookup only
        /// catches up when PopulateHashTable runs.
        /// </summary>
        public List<RpmValuePair> ThresholdDataPoints = new List<RpmValuePair>();
        /// <summary>
        /// Every level sample that was not a knock, with no limit on count, unlike the chart series
        /// that CleanupPrevious trims.
        /// </summary>
        public List<RpmValuePair> ActualDataPointsL = new List<RpmValuePair>();
        public List<RpmValuePair> ActualDataPointsR = new List<RpmValuePair>();
        /// <summary>
        /// One pair per knock sample on both sides, so a sample that knocked on one side only
        /// records 0 for the other.
        /// </summary>
        public List<RpmValuePair> KnockedL = new List<RpmValuePair>();
        public List<RpmValuePair> KnockedR = new List<RpmValuePair>();


        /// <summary>
        /// Engine rpm after the multiplier. It is passed by ref to GetRPM and read by ShowLiveSnd
        /// for the sample's rpm and by CleanupPrevious for its trim test.
        /// </summary>
        public double RPM = 0;
        /// <summary>
        /// Text of the rpm under the pointer, set only when that rpm is above 100.
        /// </summary>
        public string curRPMString = "";
        /// <summary>
        /// The highest rpm the lookup answers for. It is refreshed from the X-axis maximum whenever
        /// the list is rebuilt or auto-set.
        /// </summary>
        private double maxRpm = 0;


        /// <summary>
        /// Maps a whole rpm to its threshold value. Null until the first PopulateHashTable, which
        /// GetThresholdValueAtRpm handles by flattening.
        /// </summary>
        private Hashtable hsThresholds;
        /// <summary>
        /// The raw device speed times this gives engine rpm. Its reciprocal is also sent to the
        /// unit.
        /// </summary>
        public decimal RPMMultiplier = 4;

        /// <summary>
        /// The margin added above the loudest level when auto-setting the threshold.
        /// </summary>
        private int thresholdMargin = 5;

        /// <summary>
        /// Holds at most one key: the rpm the RPM line was last drawn at.
        /// </summary>
        Hashtable hsAlreadyPresent = new Hashtable();
        /// <summary>
        /// Holds one entry per rpm already marked as knock on that side. Cleared together with the
        /// knock points.
        /// </summary>
        readonly Hashtable _hsAlreadyknockedL = new Hashtable();
        /// <summary>
        /// Right-side counterpart of _hsAlreadyknockedL. The two are always cleared together.
        /// </summary>
        readonly Hashtable _hsAlreadyknockedR = new Hashtable();
        private Hashtable hsAutoThresholds;
        /// <summary>
        /// Set by a key press with Shift on the chart. Any key release and any mouse release clear
        /// it.
        /// </summary>
        public bool shiftKeyPressing;
        /// <summary>
        /// The threshold point being dragged. It is non-null only between a press on that point and
        /// the release.
        /// </summary>
        private DataPoint selectedDataPoint;
        /// <summary>
        /// The last point released after a drag, and the target of the Delete menu item.
        /// </summary>
        private DataPoint selectedDataPointForContextMenu;
        /// <summary>
        /// The Y value of the previous drag move, from which the Shift drag takes its step.
        /// </summary>
        private double prevyValue = 0;



        /// <summary>
        /// Marks that the first move of a Shift drag has happened. Cleared on mouse release.
        /// </summary>
        private bool shiftKeyPressingFixer;
        private int skip = 0;
        private int drawCounter;
        private int rpmLast;
        /// <summary>
        /// The order matters: the designer layout first, then the timers, then the startup curve
        /// laid over the 10000-rpm axis, and only then maxRpm.
        /// </summary>
        public chartAdapterMini()
        {


            try
            {
                InitializeComponent();

                // In the designer the constructor stops here, so no timer starts and no serial
                // port is opened.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return;
                }

                // Probes ports every 1 s, draws on a 1 ms interval and polls the unit's stored
                // curve every 3 s. The designer leaves all three disabled.
                timerAutoConnect.Enabled = timerDraw.Enabled = timerGetThreshold.Enabled = true;


                // Sets the X maximum to 10000 before the startup curve reads it, so the seed runs
                // 0, 800 … 9600, which is 13 points.
                ResetChartSettings();

                // The list is created empty by its field initializer, so a new control always
                // takes the seed here.
                if (ThresholdDataPoints.Count == 0)
                {
                    // The lookup is not built here. If no curve update builds it first, the first
                    // GetThresholdValueAtRpm finds it null and flattens the curve.
                    InitializeThresholdStartup();

                }

                // Runtime axes are 0..10000 rpm in 1000 steps and Y -8..100, overriding the
                // designer's Y maximum of 92. maxRpm is read after this so the lookup range
                // matches the axis.
                chartThreshold.ChartAreas[0].AxisX.Maximum = 10000;
                chartThreshold.ChartAreas[0].AxisX.Interval = 1000;
                chartThreshold.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                chartThreshold.ChartAreas[0].AxisX.Minimum = 0d;

                chartThreshold.ChartAreas[0].AxisY.Maximum = 100;
                chartThreshold.ChartAreas[0].AxisY.Minimum = -8d;
                chartThreshold.ChartAreas[0].AxisY.Interval = 10;



                // Replaces the designer's teal for the left level series.
                chartThreshold.Series["SeriesActualLeft"].Color = Color.MediumSeaGreen;



                this.maxRpm = this.chartThreshold.ChartAreas[0].AxisX.Maximum;
                this.hsAutoThresholds = new Hashtable();



                OptimizeOfLocalFormsOnly(chartThreshold);
            }
            catch (Exception exception)
            {
                // A failure clears the recorded levels and knock data and tells the user. The
                // control stays in place with whatever setup had already run.
                ClearLevelsDataPoints();

                MessageBox.Show("Chart error. IF problem persists, restart software.");
            }
        }

        /// <summary>
        /// Double buffering is applied only outside remote desktop sessions. Returns whether it was
        /// applied.
        /// </summary>
        public bool OptimizeOfLocalFormsOnly(Control chartControlForm)
        {
            if (!SystemInformation.TerminalServerSession)
            {
                SetUpDoubleBuffer(chartControlForm);

                return true;
            }

            return false;
        }

        private static void SetUpDoubleBuffer(Control chartControlForm)
        {
            // DoubleBuffered is protected on Control, so it is set by reflection.
            typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(chartControlForm, true, null);
        }

        /// <summary>
        /// Called from the constructor and again after every clear of the recorded levels, so
        /// clearing also restores the axes.
        /// </summary>
        public void ResetChartSettings()
        {
            // The runtime axes, so the startup curve is laid over the whole rpm range.
            ChartArea area = chartThreshold.ChartAreas[0];
            area.AxisX.Minimum = 0;
            area.AxisX.Maximum = 10000;
            area.AxisX.Interval = 1000;
            area.AxisY.Minimum = -8;
            area.AxisY.Maximum = 100;
            area.AxisY.Interval = 10;
        }


        /// <summary>
        /// Builds the per-rpm lookup used by GetThresholdValueAtRpm. Every whole rpm from 100 up
        /// to, but not including, the highest threshold point maps to the value of the nearest
        /// point. On a tie the first such point in list order wins: with points at 0 (30) and 800
        /// (40), rpm 400 reads 30 and rpm 401 reads 40. An empty list makes Max throw, and the
        /// catch falls back to a flat curve.
        /// </summary>
        private void PopulateHashTable()
        {
            // A new table on each call, so an rpm that no longer has a nearby point keeps no old
            // value.
            hsThresholds = new Hashtable();
            try
            {
                // Rpms below 100 are never stored. GetThresholdValueAtRpm answers 50 for them once
                // the table has any entry.
                int rpm = 100;
                // Max, Min and First each scan the whole list for every rpm. A flattened curve of
                // 23 points up to 11000 takes about 10900 rpms times three scans.
                while (rpm < ThresholdDataPoints.Max(n => n.rpm))
                {
                    // With points at 800 and 1500, rpm 1000 finds distances 200 and 500, so it
                    // takes the value of the 800 point.
                    int distance = ThresholdDataPoints.Min(n => Math.Abs(rpm - n.rpm));
                    RpmValuePair minRpmValuePair = ThresholdDataPoints.First(n => Math.Abs(rpm - n.rpm) == distance);
                    hsThresholds[rpm] = minRpmValuePair.value;
                    rpm++;
                }
            }
            catch
            {
                // Flattening rebuilds the list with 23 points and comes back here through
                // UpdateThresholdDataPoints, so this fallback calls itself only once.
                this.flattenToolStripMenuItem_Click(null, null);
            }
        }

        public double GetThresholdValueAtRpm(int rpm)
        {
            if (this.hsThresholds == null)
            {
                // Flattening sets the curve to 98, rebuilds the lookup and sends the curve to the
                // unit when connected. On a new control with no curve update yet, the first lookup
                // takes this path.
                this.flattenToolStripMenuItem_Click(null, null);
            }
            // && binds tighter than ||, so this reads rpm > maxRpm || (rpm < 100 && the table is
            // not empty). Both cases get a fixed 50.
            if (rpm > this.maxRpm || rpm < 100 && this.hsThresholds.Count > 0)
            {
                return 50;
            }
            return Convert.ToDouble(this.hsThresholds[rpm]);
        }

        /// <summary>
        /// Makes the series the source of truth. The list and the lookup are rebuilt from whatever
        /// the chart shows, including a curve read back from the unit.
        /// </summary>
        public void UpdateThresholdDataPoints()
        {
            try
            {
                // Rebuilds the list from the chart points with X truncated to int, then rebuilds
                // the lookup below.
                this.ThresholdDataPoints = new List<RpmValuePair>();
                foreach (DataPoint dataPoint in chartThreshold.Series["SeriesThreshold"].Points)
                {
                    this.ThresholdDataPoints.Add(new RpmValuePair { rpm = (int)dataPoint.XValue, value = dataPoint.YValues[0] });
                }

                // Keeps the lookup's upper bound on the current X-axis maximum.
                this.maxRpm = this.chartThreshold.ChartAreas[0].AxisX.Maximum;
            }
            catch
            {

            }


            // Runs even when copying the points failed partway, using whatever list was built by
            // then.
            this.PopulateHashTable();
            // Restores the 1000-rpm grid after any change made to the axis.
            this.chartThreshold.ChartAreas[0].AxisX.Interval = 1000;

        }

        /// <summary>
        /// Sends nothing unless a reader exists and reports itself connected. Two lines go out:
        /// TKMTHR with 28 values read from ThresholdDataPoints, then TKMMLT with the multiplier.
        /// </summary>
        public void UpdateThresholdOnDevice()
        {
            if (this.damReader != null)
            {
                if (!this.damReader.Connected)
                {
                    return;
                }
                StringBuilder output = new StringBuilder();
                output.Append("TKMTHR|");
                int count = this.ThresholdDataPoints.Count;
                // The device takes exactly 28 slots. Slot i is the i-th point in list order, not a
                // fixed rpm. Positions past the end of the list throw and go out as 0, so a
                // flattened curve of 23 points sends its last 5 slots as 0.
                for (int i = 0; i < 28; i++)
                {
                    try
                    {
                        // Math.Round rounds halves to even: 30.5 sends 30 and 31.5 sends 32.
                        output.Append(Math.Round(ThresholdDataPoints[i].value));
                        output.Append("|");
                    }
                    catch
                    {
                        output.Append(0);
                        output.Append("|");
                    }
                }

                try
                {
                    // The threshold line is written straight to the port and the stream is
                    // flushed. The multiplier line that follows goes through the reader's own
                    // Flush.
                    damReader.outBuffer = output.ToString();
                    damReader.port.Write(damReader.outBuffer);
                    damReader.port.BaseStream.Flush();

                    // The unit gets the reciprocal of the multiplier. With the default 4 this
                    // sends 0.25.
                    this.damReader.outBuffer = "TKMMLT|" + (decimal.One / this.RPMMultiplier).ToString() + "|";
                    this.damReader.Flush();
                }
                catch (System.IO.IOException ex)
                {
                    // Only an IOException is caught here. Any other failure reaches the caller,
                    // and FlattenThreshold's catch discards it.
                    MessageBox.Show("Could not send the threshold to the device: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Redraws the chart from the given list and rebuilds the lookup. Nothing is sent to the
        /// unit.
        /// </summary>
        public void UpdateThresholdDataPointsFromSettings(List<RpmValuePair> thresholdDataPoints)
        {
            this.UpdateChartThresholdDataPoints(thresholdDataPoints);

        }

        public void SetThresholdDataPointsFromString(string xmlDataPoints)
        {
        }


        /// <summary>
        /// The list is sorted, drawn, and then rebuilt from the chart. The final
        /// ThresholdDataPoints holds new pair objects with rpm truncated, not the caller's objects.
        /// </summary>
        public void UpdateChartThresholdDataPoints(List<RpmValuePair> thresholdDataPoints)
        {
            List<RpmValuePair> rpmValuePairList = thresholdDataPoints;
            // Sorts by rpm so the chart, the list and the lookup's tie-break all follow rising
            // rpm.
            rpmValuePairList = rpmValuePairList.OrderBy(x => x.rpm).ToList();

            this.ThresholdDataPoints = rpmValuePairList;
            this.chartThreshold.Series["SeriesThreshold"].Points.Clear();
            // Width and colour are set again each time because the auto-set and flatten paths
            // share this series.
            this.chartThreshold.Series["SeriesThreshold"].BorderWidth = 3;
            this.chartThreshold.Series["SeriesThreshold"].Color = Color.AntiqueWhite;
            foreach (RpmValuePair rpmValuePair in rpmValuePairList)
            {
                this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(rpmValuePair.rpm, rpmValuePair.value));
            }
            // Rebuilds the list and the lookup from the drawn points. The unit is not updated from
            // here.
            this.UpdateThresholdDataPoints();
        }

        /// <summary>
        /// Forces the chart to repaint at once whenever the control is invalidated, rather than on
        /// a later paint message.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            chartThreshold.Invalidate();
            this.chartThreshold.Update();
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Appends to the current list and series without clearing them. The constructor calls it
        /// only when the list is empty.
        /// </summary>
        internal void InitializeThresholdStartup()
        {
            // Seeds a flat curve at 30, one point every 800 rpm up to the X-axis maximum at the
            // time of the call.
            for (int i = 0; i <= chartThreshold.ChartAreas[0].AxisX.Maximum; i += 800)
            {
                chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(i, 30));
                this.ThresholdDataPoints.Add(new RpmValuePair { rpm = i, value = 30 });
            }
        }

        /// <summary>
        /// A press on a threshold point starts a drag. A press anywhere else clears the selection,
        /// so MouseMove then only updates the cursor.
        /// </summary>
        private void chartThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            HitTestResult hitTestResult = this.chartThreshold.HitTest(e.X, e.Y);
            this.selectedDataPoint = null;
            // The Series check runs only after the element type has matched a data point, because
            // the && stops there for empty space.
            if (hitTestResult.ChartElementType == ChartElementType.DataPoint && hitTestResult.Series.Name == "SeriesThreshold")
            {
                this.selectedDataPoint = (DataPoint)hitTestResult.Object;
                this.selectedDataPoint.IsValueShownAsLabel = true;
                // The vertical-resize cursor shows that only the Y value moves. X stays at the
                // point's rpm.
                this.chartThreshold.Cursor = Cursors.SizeNS;
            }

            // A press on a left knock marker starts no drag and only changes the cursor.
            if (hitTestResult.ChartElementType == ChartElementType.DataPoint && hitTestResult.Series.Name == "SeriesKnockedLeft")
            {
                this.selectedDataPoint = (DataPoint)hitTestResult.Object;
                this.selectedDataPoint = null;
                this.chartThreshold.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// During a drag this moves the grabbed point, or with Shift the whole curve. Otherwise it
        /// sets the hover cursor. In both cases it shows the pointer's rpm while not logging.
        /// </summary>
        private void chartThreshold_MouseMove(object sender, MouseEventArgs e)
        {
            this.isMouseOver = true;
            try
            {
                if (this.selectedDataPoint != null)
                {

                    int pixelY = e.Y;
                    // A pointer outside the chart's height is replaced by pixel 50, not clamped to
                    // the edge.
                    if (pixelY < 0)
                    {
                        pixelY = 50;
                    }

                    if (pixelY > chartThreshold.Size.Height - 1)
                    {
                        pixelY = 50;
                    }



                    // Converts the pointer's pixel row into an axis value. Only the top is capped;
                    // the bottom can go down to the axis minimum of -8.
                    double yValue = this.chartThreshold.ChartAreas[0].AxisY.PixelPositionToValue(pixelY);
                    yValue = Math.Min(yValue, this.chartThreshold.ChartAreas[0].AxisY.Maximum);


                    // When the first series is a column chart, values at or below zero are held at
                    // 0.011.
                    if (yValue <= 0 && this.chartThreshold.Series[0].ChartType == SeriesChartType.Column)
                    {
                        yValue = 0.011;
                    }


                    // With Shift held, the first move sets only the grabbed point. Each later move
                    // shifts every threshold point by the change since the previous move, so the
                    // curve keeps its shape.
                    if (shiftKeyPressing)
                    {
                        if (!shiftKeyPressingFixer)
                        {
                            shiftKeyPressingFixer = true;
                            this.selectedDataPoint.YValues[0] = yValue;
                        }
                        else
                        {
                            foreach (DataPoint dataPoint in this.chartThreshold.Series["SeriesThreshold"].Points)
                            {
                                // With Shift held, moves at 40 and then 43 raise every point by 3.
                                // The curve's shape stays the same while its height moves.
                                dataPoint.YValues[0] += (yValue - prevyValue);
                            }
                        }
                    }
                    else
                    {

                        this.selectedDataPoint.YValues[0] = yValue;
                    }

                    // Updated in both modes, so a Shift press in the middle of a drag steps from
                    // the last plain move.
                    prevyValue = yValue;

                    // When the second point is dragged, the first takes the same Y values, so the
                    // start of the curve follows it.
                    if (this.chartThreshold.Series["SeriesThreshold"].Points[1] == this.selectedDataPoint)
                    {
                        this.chartThreshold.Series["SeriesThreshold"].Points[0].YValues = this.selectedDataPoint.YValues;
                    }

                    // Invalidate followed by Update repaints during the drag instead of waiting
                    // for the next idle paint.
                    this.chartThreshold.Invalidate();
                    this.chartThreshold.Update();
                }
                else
                {
                    // Hover feedback: the resize cursor over threshold points, a hand over left
                    // knock markers, and the default cursor anywhere else.
                    HitTestResult hitTestResult = this.chartThreshold.HitTest(e.X, e.Y);
                    if (hitTestResult.ChartElementType == ChartElementType.DataPoint && hitTestResult.Series == this.chartThreshold.Series["SeriesThreshold"])
                    {
                        this.chartThreshold.Cursor = Cursors.SizeNS;

                    }
                    else if (hitTestResult.ChartElementType == ChartElementType.DataPoint && hitTestResult.Series.Name == "SeriesKnockedLeft")
                    {
                        this.chartThreshold.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        this.chartThreshold.Cursor = Cursors.Default;
                    }
                }

                try
                {
                    // The rpm under the pointer is rounded to a whole number and shown 10 px to
                    // the right of the pointer.
                    if (!this.isLogging)
                    {
                        double pointerRpm = Math.Round(chartThreshold.ChartAreas[0].AxisX.PixelPositionToValue(e.X), 0);

                        this.toolTip2.SetToolTip(chartThreshold, pointerRpm.ToString() ?? "");
                        this.toolTip2.Show(pointerRpm.ToString() ?? "", this, new Point(e.Location.X + 10, e.Location.Y));
                        if (pointerRpm > 100)
                        {
                            this.curRPMString = pointerRpm + " RPM";
                        }
                    }
                }
                catch
                {

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any release ends Shift mode. Only a release that ends a drag updates the curve.
        /// </summary>
        private void chartThreshold_MouseUp(object sender, MouseEventArgs e)
        {


            this.shiftKeyPressing = false;
            this.shiftKeyPressingFixer = false;
            // Reached only after a drag. The point is remembered for the Delete menu, and the
            // curve is sent to the unit on every release.
            if (this.selectedDataPoint != null)
            {
                this.selectedDataPoint.IsValueShownAsLabel = false;
                this.selectedDataPointForContextMenu = this.selectedDataPoint;
                this.selectedDataPoint = null;
                this.chartThreshold.Invalidate();
                this.chartThreshold.Cursor = Cursors.Default;
                // A right-button drag, on release, offers to delete the point just moved.
                if (e.Button == MouseButtons.Right)
                {

                    this.ShowDeletePointOption();
                }
                // The list and the lookup are rebuilt before sending, because
                // UpdateThresholdOnDevice reads ThresholdDataPoints and not the chart.
                this.UpdateThresholdDataPoints();
                UpdateThresholdOnDevice();
            }
        }

        /// <summary>
        /// Opens the point menu at the screen position of the cursor.
        /// </summary>
        private void ShowDeletePointOption()
        {
            this.contextMenuStripPoint.Show(MousePosition);
        }


        /// <summary>
        /// The recorded or replay path. Unlike ShowLiveSnd, it receives the knock amounts already
        /// worked out instead of deriving them from a threshold.
        /// </summary>
        public void Addlevels(int rpm, decimal AFR, decimal MAP, decimal Duty, double volumeLeft, double volumeRight, double knockedLeft, double knockedright, bool isDecel, TimeSpan timestamp, bool suspendUpdatesContinously = false)
        {


            // Samples are dropped unless logging is on.
            if (!isLogging)
            {
                return;
            }
            // Series updates and layout are suspended so that the several point changes below
            // repaint once.
            this.chartThreshold.Series.SuspendUpdates();
            this.chartThreshold.SuspendLayout();
            // A knock sample goes only to the knock lists. It is not added to the level lists or
            // series.
            if (knockedLeft != 0 || knockedright != 0)
            {
                // The chart marker appears once per rpm and side, but both knock lists record
                // every knock sample.
                this.AddKnockValues(rpm, knockedLeft, knockedright, timestamp);
                this.KnockedL.Add(new RpmValuePair { rpm = rpm, value = knockedLeft });
                this.KnockedR.Add(new RpmValuePair { rpm = rpm, value = knockedright });
            }
            else
            {
                this.ActualDataPointsL.Add(new RpmValuePair(rpm, volumeLeft));
                this.ActualDataPointsR.Add(new RpmValuePair(rpm, volumeRight));

                if (isLogging)
                {
                    // While logging, a sample is plotted only above 2000 rpm and above level 1,
                    // and only on the louder side. Equal levels go to the left series.
                    if (volumeLeft > 1 && volumeLeft >= volumeRight && rpm > 2000)
                    {
                        // Each series is trimmed before its add, so at most about 800 points stay
                        // plotted once the engine is above 2000 rpm.
                        CleanupPrevious(this.chartThreshold.Series["SeriesActualLeft"].Points);
                        this.chartThreshold.Series["SeriesActualLeft"].Points.Add(new DataPoint(rpm, volumeLeft));
                    }

                    else if (volumeRight > 1 && volumeRight >= volumeLeft && rpm > 2000)
                    {
                        CleanupPrevious(this.chartThreshold.Series["SeriesActualRight"].Points);
                        this.chartThreshold.Series["SeriesActualRight"].Points.Add(new DataPoint(rpm, volumeRight));
                    }

                }

            }
            CleanupPrevious(this.chartThreshold.Series["SeriesAFR"].Points);
            CleanupPrevious(this.chartThreshold.Series["SeriesMAP"].Points);

            //only update RPM line if it hasn’t already been drawn on that RPM
            if (!suspendUpdatesContinously && hsAlreadyPresent[rpm] == null)
            {
                
                    // The RPM line is redrawn only when the rpm differs from the one last drawn.
                    DrawRpmOnChart(rpm, volumeLeft, volumeRight);
                
            }

            // With suspendUpdatesContinously set, updates and layout stay suspended after this
            // call, and the caller owns the matching ResumeUpdates.
            if (!suspendUpdatesContinously)
            {
                // Refresh paints while updates are still suspended. Resuming afterwards lets the
                // chart take in the queued changes.
                this.chartThreshold.Refresh();
                this.chartThreshold.Series.ResumeUpdates();
                this.chartThreshold.ResumeLayout();
            }
        }

        /// <summary>
        /// Moves the orange RPM marker to the given rpm. A call from another thread is run again on
        /// the chart's UI thread.
        /// </summary>
        internal void DrawRpmOnChart(int rpm, double volumeLeft, double volumeRight)
        {
            if (this.chartThreshold.Series == null)
            {
                return;
            }

            //invoke needs to be done in the same context in which its created.
            if (chartThreshold.InvokeRequired)
            {
                this.Invoke(new Action(() =>{  DrawRpmOnChart(rpm, volumeLeft, volumeLeft); }));
                return;
            }


            // Two points at the same X make a vertical segment. Clearing first keeps a single
            // line.
            this.chartThreshold.Series["SeriesRPMLine"].Points.Clear();
            // The line runs from -9 to 99, just past both ends of the -8..100 Y axis, so it reads
            // as a full-height marker.
            this.chartThreshold.Series["SeriesRPMLine"].Points.Add(new DataPoint(rpm, -9));
            this.chartThreshold.Series["SeriesRPMLine"].Points.Add(new DataPoint(rpm, 99));
            this.chartThreshold.Series["SeriesRPMLine"].Color = Color.DarkOrange;

            // hsAlreadyPresent holds only the rpm last drawn, so the line is redrawn whenever the
            // rpm changes.
            this.hsAlreadyPresent.Clear();
            this.hsAlreadyPresent[rpm] = 1;
        }

        /// <summary>
        /// Keeps each series near 800 points. Once it holds more than 800, the point at index
        /// Count-801 is dropped before the next one is added; with 801 points that is the oldest,
        /// index 0. The test reads the RPM field, not the sample's rpm, so nothing is trimmed while
        /// the engine is at or below 2000.
        /// </summary>
        private void CleanupPrevious(DataPointCollection points)
        {
            // The point count each series is held near while the engine is above 2000 rpm.
            int pageSize = 800;
            if (points.ToArray().Length > pageSize && RPM > 2000)
            {
                // With 850 points this removes index 49, not the oldest. A series that grew while
                // the rpm was low therefore shrinks by only one point per add.
                points.RemoveAt(points.Count - (pageSize + 1));
            }
        }

        public void RedrawActualLevels()
        {

        }

        public bool ShowOtherSensor { get; private set; }

        /// <summary>
        /// Suspends and resumes on its own, so it can also be called outside Addlevels and
        /// ShowLiveSnd, which wrap it in their own suspend.
        /// </summary>
        public void AddKnockValues(int rpm, double knockValLeft, double knockValRight, TimeSpan timestamp)
        {
            chartThreshold.Series.SuspendUpdates();

            // Each rpm is marked once per side until the knock tables are cleared.
            if (knockValLeft > 0 && this._hsAlreadyknockedL[rpm] == null)
            {
                // The plotted height is the excess over threshold laid on top of the threshold at
                // that rpm, capped at 90. An excess of 12 at threshold 50 plots at 62; an excess
                // of 45 plots at 90.
                double plottedHeightLeft = knockValLeft + GetThresholdValueAtRpm(rpm);
                if (plottedHeightLeft > 90)
                {
                    plottedHeightLeft = 90;
                }
                // The second Y value carries the sample time in seconds.
                this.chartThreshold.Series["SeriesKnockedLeft"].Points.Add(new DataPoint(rpm, new double[]
                {
                    plottedHeightLeft,
                    timestamp.TotalSeconds
                }));
                // The stored excess only marks the rpm as taken. Nothing reads the value back.
                this._hsAlreadyknockedL[rpm] = knockValLeft;
            }
            if (knockValRight > 0 && this._hsAlreadyknockedR[rpm] == null)
            {
                double plottedHeightRight = knockValRight + GetThresholdValueAtRpm(rpm);
                if (plottedHeightRight > 90)
                {
                    plottedHeightRight = 90;
                }
                this.chartThreshold.Series["SeriesKnockedRight"].Points.Add(new DataPoint(rpm, new double[]
                    {
                        plottedHeightRight,  timestamp.TotalSeconds
                    }));
                this._hsAlreadyknockedR[rpm] = knockValRight;
            }
            chartThreshold.Series.ResumeUpdates();
        }

        /// <summary>
        /// Appends to the series without clearing it and adopts the caller's list itself, so later
        /// in-place changes show in both. The lookup is not rebuilt.
        /// </summary>
        public void AddBaselineThreshold(List<RpmValuePair> rpmValuePairs)
        {
            this.ThresholdDataPoints = rpmValuePairs;
            foreach (RpmValuePair rpmValuePair in rpmValuePairs)
            {
                this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(rpmValuePair.rpm, rpmValuePair.value));
            }
        }

        /// <summary>
        /// Clears the recorded levels, the knock markers, every sample list and both knock tables.
        /// The threshold curve stays.
        /// </summary>
        public void ClearLevelsDataPoints()
        {
            try
            {
                this.chartThreshold.Series["SeriesActualLeft"].Points.Clear();
                this.chartThreshold.Series["SeriesActualRight"].Points.Clear();
                this.chartThreshold.Series["SeriesAFR"].Points.Clear();
                this.chartThreshold.Series["SeriesMAP"].Points.Clear();
                // SeriesDuty is cleared only when a series of that name exists.
                if ((from x in this.chartThreshold.Series
                     where x.Name == "SeriesDuty"
                     select x).Count() > 0)
                {
                    this.chartThreshold.Series["SeriesDuty"].Points.Clear();
                }
                this.chartThreshold.Series["SeriesKnockedLeft"].Points.Clear();
                this.chartThreshold.Series["SeriesKnockedRight"].Points.Clear();
                this.KnockedL.Clear();
                this.KnockedR.Clear();
                this.ActualDataPointsL.Clear();
                this.ActualDataPointsR.Clear();

                this._hsAlreadyknockedL.Clear();
                this._hsAlreadyknockedR.Clear();

                // Invalidate(true) repaints the chart's child controls as well.
                this.chartThreshold.Invalidate(true);
                this.ResetChartSettings();


            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the markers and the once-per-rpm tables, so the same rpms can be marked again.
        /// KnockedL and KnockedR keep their entries.
        /// </summary>
        public void ClearknockDataPoints()
        {
            this._hsAlreadyknockedL.Clear();
            this._hsAlreadyknockedR.Clear();

            this.chartThreshold.Series["SeriesKnockedLeft"].Points.Clear();
            this.chartThreshold.Series["SeriesKnockedRight"].Points.Clear();

        }

        private void clearRecordingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the levels already clears the knock markers and tables, so the second call
            // repeats that work.
            this.ClearLevelsDataPoints();
            this.ClearknockDataPoints();
        }

        private void clearKnockLocationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearknockDataPoints();
        }

        public void IncreaseOverallThreshold()
        {
            // Changes the shared RpmValuePair objects in place by 5 per call, so anything holding
            // the same list sees the shift.
            foreach (RpmValuePair rpmValuePair in this.ThresholdDataPoints)
            {
                rpmValuePair.value += 5;
            }
            // Redraws the chart and rebuilds the list and the lookup. The raised curve is not sent
            // to the unit.
            this.UpdateChartThresholdDataPoints(this.ThresholdDataPoints);
        }

        public void DecreaseOverallThreshold()
        {
            foreach (RpmValuePair rpmValuePair in this.ThresholdDataPoints)
            {
                // There is no floor, so enough calls push values below 0 and below the Y axis
                // minimum of -8.
                rpmValuePair.value -= 5;
            }
            this.UpdateChartThresholdDataPoints(this.ThresholdDataPoints);
        }

        private void raiseLowerThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chartThreshold_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also called by the lookup as its fallback when the table is missing or cannot be built.
        /// </summary>
        private void flattenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlattenThreshold();
        }

        public void FlattenThreshold()
        {
            // Replaces the designer's FastLine type with Line.
            chartThreshold.Series["SeriesThreshold"].ChartType = SeriesChartType.Line;
            chartThreshold.Series["SeriesThreshold"].Points.Clear();
            this.ThresholdDataPoints.Clear();
            // Places points every 500 rpm at 98, from 0 to 1000 past the axis maximum (0 to 11000,
            // 23 points, with a 10000 axis). The lookup stops below the last point, so this still
            // covers every rpm up to maxRpm.
            for (int i = 0; i <= chartThreshold.ChartAreas[0].AxisX.Maximum + 1000; i += 500)
            {
                chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(i, 98));
                ThresholdDataPoints.Add(new RpmValuePair { rpm = i, value = 98 });
            }
            this.chartThreshold.Invalidate();
            this.chartThreshold.ResumeLayout();
            // The list, the lookup and the send all depend on the new points. Any failure in them
            // is discarded, leaving the chart already flattened.
            try
            {
                this.UpdateThresholdDataPoints();
                UpdateThresholdOnDevice();
            }
            catch (Exception ex)
            {

            }
        }

        private void setMaxRPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chartThreshold_DoubleClick(null, null);
        }

        /// <summary>
        /// Removes the point from the chart only. The list, the lookup and the unit change on the
        /// next UpdateThresholdDataPoints, such as after a drag.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The point at the X-axis maximum is never deleted.
            if (chartThreshold.ChartAreas[0].AxisX.Maximum != selectedDataPointForContextMenu.XValue)
            {
                chartThreshold.Series["SeriesThreshold"].Points.Remove(selectedDataPointForContextMenu);
            }

        }

        private void chartThreshold_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Key events reach the chart only while it has focus, so Shift must be held with the chart
        /// focused for the whole-curve drag.
        /// </summary>
        private void chartThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift)
            {
                shiftKeyPressing = true;
            }
        }

        /// <summary>
        /// Any key release ends Shift mode, not just releasing Shift.
        /// </summary>
        private void chartThreshold_KeyUp(object sender, KeyEventArgs e)
        {
            shiftKeyPressing = false;

            // Ctrl+D acts on key release.
            if (e.KeyCode == Keys.D && e.Modifiers == Keys.Control)
            {
                tNDynoToolStripMenuItem_Click(null, null);
            }
        }

        public void SaveChartState(string filename)
        {
            // File.Create overwrites an existing file.
            using (FileStream fs = File.Create(filename))
                this.chartThreshold.Serializer.Save(fs);
        }

        /// <summary>
        /// Only the chart is restored. ThresholdDataPoints and the lookup keep their old content
        /// until UpdateThresholdDataPoints runs.
        /// </summary>
        public void LoadChartState(string filename)
        {

            using (FileStream fs = File.OpenRead(filename))
                this.chartThreshold.Serializer.Load(fs);

        }

        /// <summary>
        /// Saves the chart as a PNG through a save dialog, suggesting a fixed file name.
        /// </summary>
        public void savePhotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = "";


            fileName = "Knock pattern.png";

            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Image files ( *.png) " + "|  *.png";
            sf.FileName = fileName;
            DialogResult dr = sf.ShowDialog(this.ParentForm);
            // The file name is preset, so in practice only a Cancel result stops the save.
            if (!string.IsNullOrEmpty(sf.FileName) && dr != DialogResult.Cancel)
            {
                this.chartThreshold.SaveImage(sf.FileName, ChartImageFormat.Png);
                // Opens the saved image with its default program through the shell.
                System.Diagnostics.Process.Start(sf.FileName);
            }
        }

        /// <summary>
        /// Hides the rpm tooltip that MouseMove keeps showing.
        /// </summary>
        private void chartThreshold_MouseLeave(object sender, EventArgs e)
        {
            this.isMouseOver = false;
            this.toolTip2.Hide(this);
        }


        private void boostToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the curve from the left channel, then turns the threshold back on. Neither step
        /// sends the curve to the unit.
        /// </summary>
        private void lastPullToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setThresholdfromlastPull("SeriesActualLeft");
            EnableThreshold();
        }

        private void lastPullRightChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setThresholdfromlastPull("SeriesActualRight");
            EnableThreshold();

        }

        /// <summary>
        /// Copies a series into pairs, truncating X to a whole rpm and taking the first Y value.
        /// </summary>
        private RpmValuePair[] GetDPointsFromChart(DataPointCollection points)
        {
            var retVal = new List<RpmValuePair>();
            foreach (DataPoint item in points)
            {
                retVal.Add(new RpmValuePair { rpm = (int)item.XValue, value = item.YValues[0] });
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Replaces the threshold curve with one derived from the recorded levels of the named
        /// channel. Any name containing "left" picks the left series; anything else picks the
        /// right. An exception keeps whatever was built so far, and the lookup is rebuilt either
        /// way.
        /// </summary>
        private void setThresholdfromlastPull(string channel)
        {
            RpmValuePair[] dataPoints;
            var xAxisMaximum = chartThreshold.ChartAreas[0].AxisX.Maximum;
            // The kept-sample test and the lookup both use the current axis maximum.
            maxRpm = xAxisMaximum;

            if (channel.ToLower().Contains("left"))
            {
                dataPoints = GetDPointsFromChart(this.chartThreshold.Series["SeriesActualLeft"].Points);

            }
            else
            {
                dataPoints = GetDPointsFromChart(this.chartThreshold.Series["SeriesActualRight"].Points);

            }

            try
            {
                this.chartThreshold.Series["SeriesThreshold"].Points.Clear();
                this.chartThreshold.Series["SeriesThreshold"].BorderWidth = 3;
                this.chartThreshold.Series["SeriesThreshold"].Color = Color.AntiqueWhite;
                this.ThresholdDataPoints.Clear();
                double lastBucketRpm = 0;
                double bucketValue = 0;
                // Seeds level 10 at the low end before the buckets, which start at 400.
                this.ThresholdDataPoints.Add(new RpmValuePair { rpm = 0, value = 10 });
                this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(10.0, 10.0));
                this.ThresholdDataPoints.Add(new RpmValuePair { rpm = 200, value = 10 });
                this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(200.0, 10.0));
                int axisMaxRpm = (int)xAxisMaximum;
                double highestPeak = 0; int increment = 500;
                double lastKeptRpm = 0;
                // Two copies: the loop reads one and removes from the other, because a list cannot
                // be changed while foreach walks it.
                List<RpmValuePair> pairs = dataPoints.ToList();
                List<RpmValuePair> keptPairs = dataPoints.ToList();
                // Samples at 3000, 3100, 2900, 3100 and 3300 keep 3000, 3100 and 3300. The 2900
                // falls back, and the second 3100 is not above the last kept rpm.
                foreach (var item in pairs)
                {
                    // A pull is taken as one rising sweep. A sample is kept only if its rpm is
                    // above the last kept rpm and within maxRpm; a sample whose rpm falls back or
                    // repeats is removed.
                    if (item.rpm > lastKeptRpm && item.rpm <= this.maxRpm && item.rpm - lastKeptRpm < axisMaxRpm)
                    {
                        lastKeptRpm = item.rpm;
                    }
                    else
                    {
                        // Removes the first kept pair with the same rpm and value. With exact
                        // duplicates, which one goes makes no difference.
                        keptPairs.Remove(keptPairs.First(x => x.rpm == item .rpm && x .value == item .value));
                    }
                }



                dataPoints = keptPairs.ToArray();
                // One point per 500 rpm bucket, from 400 up to the axis maximum, at the loudest
                // sample in [i, i+500) plus the margin. With a maximum of 10000 that gives rpm
                // 400, 900 ... 9900 (20 points). A bucket peaking at 42 gets 47, and an empty
                // bucket gets 5.
                for (int i = 400; i <= axisMaxRpm; i += increment)
                {
                    double bucketPeak = dataPoints.Where(x => x.rpm >= i && x.rpm < i + increment).Count() > 0 ? dataPoints.Where(x => x.rpm >= i && x.rpm < i + increment).Max(y => y.value) : 0;
                    // A bucket whose peak is negative is floored at 0 and so becomes 5 with the
                    // margin.
                    bucketValue = Math.Max(0.0, Math.Max(0, bucketPeak));
                    // highestPeak keeps the highest bucket peak, without the margin.
                    if (bucketValue > highestPeak)
                    {
                        highestPeak = bucketValue;
                    }
                    bucketValue += thresholdMargin;
                    this.ThresholdDataPoints.Add(new RpmValuePair { rpm = i, value = bucketValue });
                    this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(i, bucketValue));
                    lastBucketRpm = i;
                }
                if (axisMaxRpm < maxRpm)
                {
                    for (int i = axisMaxRpm + 400; i < maxRpm; i += 400)
                    {
                        RpmValuePair rpmValuePair = new RpmValuePair { rpm = i, value = highestPeak };
                        this.ThresholdDataPoints.Add(rpmValuePair);
                        this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(i, rpmValuePair.value));
                    }
                }
                // This point at the axis maximum goes into the list only, not the chart, and
                // repeats the last value in the list.
                this.ThresholdDataPoints.Add(new RpmValuePair { rpm = axisMaxRpm, value = this.ThresholdDataPoints[this.ThresholdDataPoints.Count - 1].value });
                // The tail point sits 1000 rpm past the last bucket (10900 with a 10000 axis), so
                // the lookup built next reaches beyond the axis maximum.
                this.ThresholdDataPoints.Add(new RpmValuePair { rpm = (int)lastBucketRpm + 1000, value = bucketValue });
                this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint((int)lastBucketRpm + 1000, bucketValue));
            }
            catch (Exception ex)
            {
            }
            // The lookup is rebuilt from the new list. The unit keeps its old curve until
            // something calls UpdateThresholdOnDevice.
            this.PopulateHashTable();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Auto-set needs at least 20 left-channel samples, whichever channel is then chosen.
            if (this.chartThreshold.Series["SeriesActualLeft"].Points.Count < 20)
            {
                this.setAsThresholdToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.setAsThresholdToolStripMenuItem.Enabled = true;
            }
        }



        private void timerAdjustingForLatency_Tick(object sender, EventArgs e)
        {

        }

        private void otherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.ShowOtherSensor)
            {
                this.chartThreshold.Series["SeriesOther"].Enabled = false;
            }
            else
            {
                this.chartThreshold.Series["SeriesOther"].Enabled = true;
            }
        }

        private void dutyCycleToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void disableThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toggle is keyed on the menu text, so the texts set in EnableThreshold and
            // DisableThreshold must match this one.
            if (disableThresholdToolStripMenuItem.Text == "Disable Threshold")
            {
                DisableThreshold();
            }
            else
            {
                EnableThreshold();
            }
        }

        /// <summary>
        /// Restores the regular menu font, hides the disabled notice, and lets GetThreshold use the
        /// curve again.
        /// </summary>
        private void EnableThreshold()
        {
            this.disableThresholdToolStripMenuItem.Font = new Font("Segoe UI", this.disableThresholdToolStripMenuItem.Font.Size);
            this.disableThresholdToolStripMenuItem.Text = "Disable Threshold";
            this.lblThresholdDisabled.Visible = false;
            this.thresholdEnabled = true;
        }

        /// <summary>
        /// Bold text on the menu item and the visible notice both show that detection now works on
        /// the raw level alone.
        /// </summary>
        private void DisableThreshold()
        {
            this.disableThresholdToolStripMenuItem.Text = "Enable Threshold";
            this.lblThresholdDisabled.Visible = true;
            this.thresholdEnabled = false;

            this.disableThresholdToolStripMenuItem.Font = new Font("Segoe UI Semibold", this.disableThresholdToolStripMenuItem.Font.Size, FontStyle.Bold);
        }

        /// <summary>
        /// Clicking the notice opens the chart's main menu at the cursor, where the threshold can
        /// be turned back on.
        /// </summary>
        private void lblThresholdDisabled_Click(object sender, EventArgs e)
        {
            this.contextMenuStrip1.Show(MousePosition);
        }

        /// <summary>
        /// Shows or hides the chart's first legend.
        /// </summary>
        private void hideShowLegendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.chartThreshold.Legends[0].Enabled = !this.chartThreshold.Legends[0].Enabled;

        }

        private void tNDynoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// State for timerAutoConnect: the current and previous port counts, the next port index to
        /// try, and the probes made since the last reset.
        /// </summary>
        private int maxNumPorts = 0;
        private int oldMaxnumPorts = 0;
        private int portIndex;
        private int damRetries;
        /// <summary>
        /// While disconnected, probes one port per 1 s tick, cycling through the port names with a
        /// new DAMReader each time. Attempts are capped at the port count plus one. With 3 ports,
        /// ticks 1 to 4 try ports 0, 1, 2 and 0, and later ticks return until the port count
        /// changes or a tick finds the link up. With no ports the cap does not apply; indexing the
        /// empty list throws and is swallowed on each tick.
        /// </summary>
        private void timerAutoConnect_Tick(object sender, EventArgs e)
        {
            if (damReader == null || !damReader.Connected)
            {
                // The port list is read again on each tick, so adapters plugged in later are
                // found.
                String[] theSerialPortNames = SerialPort.GetPortNames();
                maxNumPorts = theSerialPortNames.Length;
                // The count resets only when a previous port count is known, so the first tick
                // does not reset it.
                if (oldMaxnumPorts != 0 && maxNumPorts != oldMaxnumPorts) damRetries = 0;
                oldMaxnumPorts = maxNumPorts;
                if (maxNumPorts != 0 && damRetries > maxNumPorts) return;
                damRetries++;
                try
                {
                    if (damReader == null || !damReader.Connected || damReader.Connected)
                    {
                        maxNumPorts = theSerialPortNames.Length;
                        // The index wraps to 0 when it runs past the end, including after the port
                        // list shrinks.
                        if (portIndex > theSerialPortNames.Length - 1) portIndex = 0;
                        // The smoothing value comes from the saved settings, not from the static
                        // rpmSmoothing field.
                        damReader = new DAMReader(theSerialPortNames[portIndex], Settings.Default.rpmSmoothing);
                        portIndex++;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            else damRetries = 0;
        }

        /// <summary>
        /// Each tick on a live connection checks that packets are still arriving, reads the levels
        /// and rpm, and hands them to ShowLiveSnd with the threshold at the current rpm.
        /// </summary>
        private void timerDraw_Tick(object sender, EventArgs e)
        {
            if (this.damReader != null && this.damReader.Connected)
            {
                // A reader whose last packet is over a second old is closed and marked
                // disconnected, which lets timerAutoConnect start probing again. A value of
                // DateTime.MaxValue skips this check.
                if (this.damReader.PacketLastRecievedAt != DateTime.MaxValue && this.damReader.PacketLastRecievedAt.AddSeconds(1) < DateTime.Now)
                {
                    this.damReader.Close();
                    this.damReader.Connected = false;
                    return;
                }
                // Overall, left and right levels are read on every tick. A single-sensor unit uses
                // only the overall one.
                double dBValue = this.damReader.GetSND();
                double dBLeftValue = this.damReader.GetSNDL();
                double dBRightValue = this.damReader.GetSNDR();
                int threshold = GetThreshold();
                // Example: a reading of 1500 with multiplier 4 gives 6000 rpm.
                double RPM = this.damReader.GetRPM(ref this.RPM) * (double)this.RPMMultiplier;
                // The local RPM shadows the field. Storing it here is what ShowLiveSnd reads as
                // the sample's rpm.
                this.RPM = RPM;
                // Shows a warning while the rpm is past the chart's maximum, and hides it again
                // once the rpm comes back down.
                if (RPM > (int)(this.chartThreshold.ChartAreas[0].AxisX.Maximum))
                {
                    this.lblRPMgreater.Visible = true;
                    this.lblRPMgreater.Text = "RPM greater than Chart can display. Close compact view window and set maximum on main window";
                }
                else
                {
                    this.lblRPMgreater.Visible = false;
                }
                // A single-sensor unit feeds the same level to both sides.
                if (!this.damReader.IsDual())
                {
                    // The timestamp is ticks since DateTime's zero point, so knock times are
                    // absolute seconds, not seconds since start.
                    ShowLiveSnd(0m, 0m, 0m, dBValue, dBValue, threshold, TimeSpan.FromTicks(DateTime.Now.Ticks), false);
                    return;
                }
                ShowLiveSnd(0m, 0m, 0m, dBLeftValue, dBRightValue, threshold, TimeSpan.FromTicks(DateTime.Now.Ticks), false);
            }
        }

        /// <summary>
        /// Takes the median of a copy, so the caller's array keeps its order. An odd length takes
        /// the middle value and an even length averages the two middle ones: {3,1,2,4} gives 2.5. A
        /// null or empty array throws.
        /// </summary>
        public static double GetMedian(double[] sourceNumbers)
        {
            if (sourceNumbers == null || sourceNumbers.Length == 0)
                throw new System.Exception("Median of empty array not defined.");

            //make sure the list is sorted, but use a new array
            double[] sortedPNumbers = (double[])sourceNumbers.Clone();
            Array.Sort(sortedPNumbers);

            //get the median            
            int size = sortedPNumbers.Length;
            int mid = size / 2;
            // An odd length such as {3,1,2} sorts to {1,2,3} and gives 2.
            double median = (size % 2 != 0) ? sortedPNumbers[mid] : (sortedPNumbers[mid] + sortedPNumbers[mid - 1]) / 2;
            return median;
        }

        /// <summary>
        /// The live path. It takes the rpm from the RPM field, works out the knock amount against
        /// the given threshold, and then follows the same marker, list and RPM-line steps as
        /// Addlevels.
        /// </summary>
        public void ShowLiveSnd(decimal AFR, decimal MAP, decimal Duty, double volumeLeft, double volumeRight, double threshold, TimeSpan timestamp, bool suspendUpdatesContinously = false)
        {
            // Convert.ToInt32 rounds halves to even: 2500.5 rpm becomes 2500.
            int rpm = Convert.ToInt32(this.RPM);


            double knockValLeft = 0.0;
            double knockValRight = 0.0;
            // Suspended so the knock, level and line changes below repaint once.
            this.chartThreshold.Series.SuspendUpdates();
            this.chartThreshold.SuspendLayout();
            // Knock is the amount above threshold. With a threshold of 0, as GetThreshold returns
            // when disabled, any positive level counts as knock.
            if (volumeLeft > threshold) { knockValLeft = volumeLeft - threshold; }
            if (volumeRight > threshold) { knockValRight = volumeRight - threshold; }

            if (knockValLeft != 0 || knockValRight != 0)
            {
                // Level 62 against threshold 50 gives an excess of 12, and AddKnockValues plots it
                // back at 62.
                this.AddKnockValues(rpm, knockValLeft, knockValRight, timestamp);
                this.KnockedL.Add(new RpmValuePair { rpm = rpm, value = knockValLeft });
                this.KnockedR.Add(new RpmValuePair { rpm = rpm, value = knockValRight });
            }
            else
            {

                this.ActualDataPointsL.Add(new RpmValuePair(rpm, volumeLeft));
                this.ActualDataPointsR.Add(new RpmValuePair(rpm, volumeRight));

                // Unlike Addlevels, live levels are plotted for both sides at any rpm once above
                // 1.
                if (volumeLeft > 1)
                {
                    CleanupPrevious(this.chartThreshold.Series["SeriesActualLeft"].Points);
                    this.chartThreshold.Series["SeriesActualLeft"].Points.Add(new DataPoint(rpm, volumeLeft));
                }

                if (volumeRight > 1)
                {
                    CleanupPrevious(this.chartThreshold.Series["SeriesActualRight"].Points);
                    this.chartThreshold.Series["SeriesActualRight"].Points.Add(new DataPoint(rpm, volumeRight));
                }


            }

            //only update RPM line if it hasn’t already been drawn on that RPM
            if (!suspendUpdatesContinously && hsAlreadyPresent[rpm] == null)
            {
                DrawRpmOnChart(rpm, volumeLeft, volumeRight);
            }

            if (!suspendUpdatesContinously)
            {

                // As in Addlevels, the chart is painted and then updates and layout are resumed,
                // unless the caller keeps them suspended.
                this.chartThreshold.Refresh();
                this.chartThreshold.Series.ResumeUpdates();
                this.chartThreshold.ResumeLayout();
            }
        }

        private int GetThreshold()
        {
            // The raw reading, before RPMMultiplier, is compared with 100; with the default
            // multiplier of 4 that is 400 engine rpm. Below it, or when disabled on a live
            // connection, the threshold is 0.
            if (this.damReader.GetRPM(ref this.RPM) >= 100 || this.damReader == null || !this.damReader.Connected)
            {
                if (this.thresholdEnabled || !this.damReader.Connected)
                {
                    // The cast truncates, so a lookup of 47.8 gives a threshold of 47.
                    return (int)this.GetThresholdValueAtRpm((int)this.RPM);
                }
            }
            return 0;
        }

        /// <summary>
        /// The bore, amplify and filter spinners all share this handler. Any change resends the
        /// whole setting line and then the threshold.
        /// </summary>
        private void numBoreSize_ValueChanged(object sender, EventArgs e)
        {
            UpdateDeviceSetting();
        }
        /// <summary>
        /// Builds a TKMSET line with the band's low and high ends, amplify, filter and two zero
        /// fields, then resends the threshold.
        /// </summary>
        private void UpdateDeviceSetting()
        {
            // Settings are read and sent only while connected. The spinners keep their values, so
            // they reach the unit on the next change after connecting.
            if (this.damReader != null && this.damReader.Connected)
            {
                this.boreSize = this.numBoreSize.Value;
                // Example: bore 84 gives 573000 / 84 / 1000 = 6.82, rounded to 6.8. The band sent
                // is 6.4 to 7.2, written as 6400 and 7200. The spinner starts at 1, so the bore is
                // never 0.
                this.frequency = Math.Round(573000.0m / this.boreSize / 1000m, 1);
                this.amplify = this.nmAmplify.Value;
                this.filter = this.nmFilter.Value;
                decimal bandLow = this.frequency - 0.4m;
                decimal bandHigh = this.frequency + 0.4m;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("TKMSET|");
                stringBuilder.Append(Convert.ToInt32(bandLow * 1000m).ToString() + "|");
                stringBuilder.Append(Convert.ToInt32(bandHigh * 1000m).ToString() + "|");
                // Convert.ToInt32 on a decimal rounds halves to even, so an amplify of 84.5 goes
                // out as 84.
                stringBuilder.Append(Convert.ToInt32(this.nmAmplify.Value).ToString() + "|");
                stringBuilder.Append(Convert.ToInt32(this.nmFilter.Value).ToString() + "|");
                // The last two fields always go out as 0.
                stringBuilder.Append(Convert.ToInt32(0m).ToString() + "|");
                stringBuilder.Append(Convert.ToInt32(0m).ToString() + "|");
                // The line is queued in outBuffer and handed to the reader's Flush for sending.
                this.damReader.outBuffer = stringBuilder.ToString();
                this.damReader.Flush();
                // The threshold is resent after every settings change, so the unit gets both lines
                // together.
                this.UpdateThresholdOnDevice();
            }
        }



        private void timerSaveState_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Polls until LoadThresholdFromDevice turns this timer off. Failures are discarded, and
        /// the next tick tries again.
        /// </summary>
        private void timerGetThreshold_Tick(object sender, EventArgs e)
        {
            try
            {
                LoadThresholdFromDevice();
            }
            catch
            {

            }
        }

        private void LoadThresholdFromDevice()
        {
            // A null result leaves the chart as it was, and the timer tries again on its next
            // tick.
            int[] thresholds = this.damReader.GetThresholds();
            if (thresholds == null)
                return;
            chartThreshold.Series["SeriesThreshold"].Points.Clear();
            // Slot i is read back as rpm i*500, so the 28 slots span 0 to 13500. Only the chart
            // series is replaced; ThresholdDataPoints and the lookup keep their old content until
            // UpdateThresholdDataPoints runs.
            for (int i = 0; i < 28; i++)
            {
                // Slot 3 becomes a point at 1500 rpm. The array must hold at least 28 values.
                chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(i * 500, thresholds[i]));
            }
            // Polling stops after the first non-null read on a live connection. A null read leaves
            // the 3 s timer running, and a missing reader throws into the tick handler's catch.
            if (this.damReader.Connected)
                this.timerGetThreshold.Enabled = false;
        }

        /// <summary>
        /// Assumes the direct parent is a Form.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            (this.Parent as Form).TopMost = checkBox1.Checked;
        }

        /// <summary>
        /// The components container owns the timers, menus and tooltips, so disposing it stops the
        /// timers as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the six series in order are left level, right level, left knock, right
        /// knock, threshold and RPM line. Only timerSaveState starts enabled, at 10 s, while the
        /// auto-connect, draw and threshold timers run at 1000, 1 and 3000 ms once started.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chartThreshold = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.disableThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearRecordingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearKnockLocationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raiseLowerThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flattenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMaxRPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastPullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savePhotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPoint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.lblThresholdDisabled = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.timerAutoConnect = new System.Windows.Forms.Timer(this.components);
            this.timerDraw = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRPMgreater = new System.Windows.Forms.Label();
            this.nmFilter = new System.Windows.Forms.NumericUpDown();
            this.nmAmplify = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numBoreSize = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.timerSaveState = new System.Windows.Forms.Timer(this.components);
            this.timerGetThreshold = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chartThreshold)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStripPoint.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmAmplify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreSize)).BeginInit();
            this.SuspendLayout();
            // 
            // chartThreshold
            // 
            this.chartThreshold.AntiAliasing = System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles.None;
            this.chartThreshold.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.LightGreen;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chartArea1.AxisX.ScaleBreakStyle.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.Title = "RPM";
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisX2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.LogarithmBase = 2D;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chartArea1.AxisY.Maximum = 92D;
            chartArea1.AxisY.MaximumAutoSize = 100F;
            chartArea1.AxisY.ScaleBreakStyle.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.Gray;
            chartArea1.AxisY2.Title = "Manifold Pressure";
            chartArea1.AxisY2.TitleForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(54, 54, 54);
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = System.Drawing.Color.FromArgb(30, 30, 30);
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(68, 68, 68);
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.BorderWidth = 2;
            chartArea1.CursorX.LineWidth = 4;
            chartArea1.Name = "Default";
            this.chartThreshold.ChartAreas.Add(chartArea1);
            this.chartThreshold.ContextMenuStrip = this.contextMenuStrip1;
            this.chartThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartThreshold.IsSoftShadows = false;
            legend1.AutoFitMinFontSize = 5;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            legend1.BackSecondaryColor = System.Drawing.Color.FromArgb(55, 55, 55);
            legend1.DockedToChartArea = "Default";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend1.Font = new System.Drawing.Font("Candara", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = System.Drawing.Color.FromArgb(144, 144, 144);
            legend1.IsTextAutoFit = false;
            legend1.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.SameAsSeriesOrder;
            legend1.MaximumAutoSize = 70F;
            legend1.Name = "Legend1";
            this.chartThreshold.Legends.Add(legend1);
            this.chartThreshold.Location = new System.Drawing.Point(0, 0);
            this.chartThreshold.Margin = new System.Windows.Forms.Padding(8);
            this.chartThreshold.Name = "chartThreshold";
            this.chartThreshold.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Fire;
            this.chartThreshold.PaletteCustomColors = new System.Drawing.Color[] { System.Drawing.Color.Green };
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series1.Color = System.Drawing.Color.Teal;
            series1.Legend = "Legend1";
            series1.LegendText = "Signal";
            series1.Name = "SeriesActualLeft";
            series1.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 128);
            series1.ToolTip = "Knock Sensor Left: #VAL{D1}";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series1.YValuesPerPoint = 4;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.ChartArea = "Default";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series2.Color = System.Drawing.Color.Green;
            series2.Legend = "Legend1";
            series2.LegendText = "Signal";
            series2.Name = "SeriesActualRight";
            series2.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 128);
            series2.ToolTip = "Knock Sensor Right: #VAL{D1}";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.YValuesPerPoint = 4;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.BorderColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series3.BorderWidth = 5;
            series3.ChartArea = "Default";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series3.Color = System.Drawing.Color.FromArgb(255, 128, 128);
            series3.CustomProperties = "BubbleMinSize=1, BubbleMaxSize=7";
            series3.Legend = "Legend1";
            series3.LegendText = "Knock ";
            series3.MarkerBorderColor = System.Drawing.Color.Red;
            series3.MarkerColor = System.Drawing.Color.FromArgb(255, 192, 0);
            series3.MarkerSize = 14;
            series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Star6;
            series3.Name = "SeriesKnockedLeft";
            series3.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series3.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series3.ToolTip = "Detonation (Left) at: #VALX{N0}";
            series4.BorderColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series4.BorderWidth = 5;
            series4.ChartArea = "Default";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series4.Color = System.Drawing.Color.Red;
            series4.CustomProperties = "BubbleMinSize=1, BubbleMaxSize=7";
            series4.Legend = "Legend1";
            series4.LegendText = "Knock ";
            series4.MarkerBorderColor = System.Drawing.Color.Red;
            series4.MarkerColor = System.Drawing.Color.FromArgb(255, 128, 0);
            series4.MarkerSize = 12;
            series4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Star10;
            series4.Name = "SeriesKnockedRight";
            series4.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series4.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series4.ToolTip = "Detonation (Right) at: #VALX{N0}";
            series5.BorderWidth = 3;
            series5.ChartArea = "Default";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series5.Color = System.Drawing.Color.FromArgb(238, 238, 238);
            series5.LabelForeColor = System.Drawing.Color.SaddleBrown;
            series5.Legend = "Legend1";
            series5.LegendText = "Threshold";
            series5.Name = "SeriesThreshold";
            series5.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Light;
            series5.ToolTip = "Threshold: #VAL{N0} @ #VALX{G0} \\nClick and drag to move";
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series5.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series6.ChartArea = "Default";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series6.IsVisibleInLegend = false;
            series6.Legend = "Legend1";
            series6.Name = "SeriesRPMLine";
            this.chartThreshold.Series.Add(series1);
            this.chartThreshold.Series.Add(series2);
            this.chartThreshold.Series.Add(series3);
            this.chartThreshold.Series.Add(series4);
            this.chartThreshold.Series.Add(series5);
            this.chartThreshold.Series.Add(series6);
            this.chartThreshold.Size = new System.Drawing.Size(1496, 611);
            this.chartThreshold.SuppressExceptions = true;
            this.chartThreshold.TabIndex = 40020;
            this.chartThreshold.Text = "chart1";
            this.chartThreshold.TextAntiAliasingQuality = System.Windows.Forms.DataVisualization.Charting.TextAntiAliasingQuality.Normal;
            this.toolTip2.SetToolTip(this.chartThreshold, "RPM");
            this.chartThreshold.DoubleClick += new System.EventHandler(this.chartThreshold_DoubleClick);
            this.chartThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chartThreshold_KeyDown);
            this.chartThreshold.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chartThreshold_KeyUp);
            this.chartThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartThreshold_MouseDown);
            this.chartThreshold.MouseEnter += new System.EventHandler(this.chartThreshold_MouseEnter);
            this.chartThreshold.MouseLeave += new System.EventHandler(this.chartThreshold_MouseLeave);
            this.chartThreshold.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartThreshold_MouseMove);
            this.chartThreshold.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartThreshold_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disableThresholdToolStripMenuItem,
            this.clearRecordingToolStripMenuItem,
            this.clearKnockLocationsToolStripMenuItem,
            this.raiseLowerThresholdToolStripMenuItem,
            this.flattenToolStripMenuItem,
            this.setMaxRPMToolStripMenuItem,
            this.setAsThresholdToolStripMenuItem,
            this.savePhotoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(398, 388);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // disableThresholdToolStripMenuItem
            // 
            this.disableThresholdToolStripMenuItem.Enabled = false;
            this.disableThresholdToolStripMenuItem.Name = "disableThresholdToolStripMenuItem";
            this.disableThresholdToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.disableThresholdToolStripMenuItem.Text = "Disable Threshold";
            this.disableThresholdToolStripMenuItem.Click += new System.EventHandler(this.disableThresholdToolStripMenuItem_Click);
            // 
            // clearRecordingToolStripMenuItem
            // 
            this.clearRecordingToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.clearRecordingToolStripMenuItem.Name = "clearRecordingToolStripMenuItem";
            this.clearRecordingToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.clearRecordingToolStripMenuItem.Text = "&Clear Recording";
            this.clearRecordingToolStripMenuItem.Click += new System.EventHandler(this.clearRecordingToolStripMenuItem_Click);
            // 
            // clearKnockLocationsToolStripMenuItem
            // 
            this.clearKnockLocationsToolStripMenuItem.Name = "clearKnockLocationsToolStripMenuItem";
            this.clearKnockLocationsToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.clearKnockLocationsToolStripMenuItem.Text = "Clear Knock Points";
            this.clearKnockLocationsToolStripMenuItem.Visible = false;
            this.clearKnockLocationsToolStripMenuItem.Click += new System.EventHandler(this.clearKnockLocationsToolStripMenuItem_Click);
            // 
            // raiseLowerThresholdToolStripMenuItem
            // 
            this.raiseLowerThresholdToolStripMenuItem.Name = "raiseLowerThresholdToolStripMenuItem";
            this.raiseLowerThresholdToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.raiseLowerThresholdToolStripMenuItem.Text = "Raise/Lower Threshold";
            this.raiseLowerThresholdToolStripMenuItem.Visible = false;
            this.raiseLowerThresholdToolStripMenuItem.Click += new System.EventHandler(this.raiseLowerThresholdToolStripMenuItem_Click);
            // 
            // flattenToolStripMenuItem
            // 
            this.flattenToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flattenToolStripMenuItem.Name = "flattenToolStripMenuItem";
            this.flattenToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.flattenToolStripMenuItem.Text = "&Flatten Threshold";
            this.flattenToolStripMenuItem.Click += new System.EventHandler(this.flattenToolStripMenuItem_Click);
            // 
            // setMaxRPMToolStripMenuItem
            // 
            this.setMaxRPMToolStripMenuItem.Name = "setMaxRPMToolStripMenuItem";
            this.setMaxRPMToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.setMaxRPMToolStripMenuItem.Text = "Set Max RPM ";
            this.setMaxRPMToolStripMenuItem.Visible = false;
            this.setMaxRPMToolStripMenuItem.Click += new System.EventHandler(this.setMaxRPMToolStripMenuItem_Click);
            // 
            // setAsThresholdToolStripMenuItem
            // 
            this.setAsThresholdToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lastPullToolStripMenuItem});
            this.setAsThresholdToolStripMenuItem.Name = "setAsThresholdToolStripMenuItem";
            this.setAsThresholdToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.setAsThresholdToolStripMenuItem.Text = "Auto-Set Threshold";
            // 
            // lastPullToolStripMenuItem
            // 
            this.lastPullToolStripMenuItem.Name = "lastPullToolStripMenuItem";
            this.lastPullToolStripMenuItem.Size = new System.Drawing.Size(369, 54);
            this.lastPullToolStripMenuItem.Text = "From Last Pull";
            this.lastPullToolStripMenuItem.Click += new System.EventHandler(this.lastPullToolStripMenuItem_Click);
            // 
            // savePhotoToolStripMenuItem
            // 
            this.savePhotoToolStripMenuItem.Name = "savePhotoToolStripMenuItem";
            this.savePhotoToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.savePhotoToolStripMenuItem.Text = "Save &Photo";
            this.savePhotoToolStripMenuItem.Click += new System.EventHandler(this.savePhotoToolStripMenuItem_Click);
            // 
            // contextMenuStripPoint
            // 
            this.contextMenuStripPoint.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripPoint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStripPoint.Name = "contextMenuStripPoint";
            this.contextMenuStripPoint.Size = new System.Drawing.Size(183, 52);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(182, 48);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(1303, 37);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(163, 36);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "Topmost";
            this.toolTip1.SetToolTip(this.checkBox1, "Keep this window above all");
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lblThresholdDisabled
            // 
            this.lblThresholdDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThresholdDisabled.AutoSize = true;
            this.lblThresholdDisabled.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.lblThresholdDisabled.ForeColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.lblThresholdDisabled.Location = new System.Drawing.Point(614, 500);
            this.lblThresholdDisabled.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblThresholdDisabled.Name = "lblThresholdDisabled";
            this.lblThresholdDisabled.Size = new System.Drawing.Size(421, 64);
            this.lblThresholdDisabled.TabIndex = 40021;
            this.lblThresholdDisabled.Text = "Threshold Disabled \r\nKnock detection by sensing only";
            this.lblThresholdDisabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblThresholdDisabled.Visible = false;
            this.lblThresholdDisabled.Click += new System.EventHandler(this.lblThresholdDisabled_Click);
            // 
            // toolTip2
            // 
            this.toolTip2.Active = false;
            this.toolTip2.BackColor = System.Drawing.Color.Gray;
            this.toolTip2.ForeColor = System.Drawing.Color.White;
            // 
            // timerAutoConnect
            // 
            this.timerAutoConnect.Interval = 1000;
            this.timerAutoConnect.Tick += new System.EventHandler(this.timerAutoConnect_Tick);
            // 
            // timerDraw
            // 
            this.timerDraw.Interval = 1;
            this.timerDraw.Tick += new System.EventHandler(this.timerDraw_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRPMgreater);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.nmFilter);
            this.panel1.Controls.Add(this.nmAmplify);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.numBoreSize);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 611);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1496, 100);
            this.panel1.TabIndex = 40022;
            // 
            // lblRPMgreater
            // 
            this.lblRPMgreater.AutoSize = true;
            this.lblRPMgreater.ForeColor = System.Drawing.Color.Red;
            this.lblRPMgreater.Location = new System.Drawing.Point(30, 65);
            this.lblRPMgreater.Name = "lblRPMgreater";
            this.lblRPMgreater.Size = new System.Drawing.Size(0, 32);
            this.lblRPMgreater.TabIndex = 13;
            // 
            // nmFilter
            // 
            this.nmFilter.DecimalPlaces = 1;
            this.nmFilter.Location = new System.Drawing.Point(965, 24);
            this.nmFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nmFilter.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nmFilter.Name = "nmFilter";
            this.nmFilter.Size = new System.Drawing.Size(131, 38);
            this.nmFilter.TabIndex = 11;
            this.nmFilter.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nmFilter.ValueChanged += new System.EventHandler(this.numBoreSize_ValueChanged);
            // 
            // nmAmplify
            // 
            this.nmAmplify.DecimalPlaces = 1;
            this.nmAmplify.Location = new System.Drawing.Point(562, 23);
            this.nmAmplify.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nmAmplify.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nmAmplify.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nmAmplify.Name = "nmAmplify";
            this.nmAmplify.Size = new System.Drawing.Size(131, 38);
            this.nmAmplify.TabIndex = 10;
            this.nmAmplify.Value = new decimal(new int[] {
            84,
            0,
            0,
            0});
            this.nmAmplify.ValueChanged += new System.EventHandler(this.numBoreSize_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(754, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(194, 32);
            this.label3.TabIndex = 7;
            this.label3.Text = "Filter Strength";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(434, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 32);
            this.label1.TabIndex = 5;
            this.label1.Text = "Amplify";
            // 
            // numBoreSize
            // 
            this.numBoreSize.DecimalPlaces = 1;
            this.numBoreSize.Location = new System.Drawing.Point(238, 24);
            this.numBoreSize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numBoreSize.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numBoreSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBoreSize.Name = "numBoreSize";
            this.numBoreSize.Size = new System.Drawing.Size(131, 38);
            this.numBoreSize.TabIndex = 3;
            this.numBoreSize.Value = new decimal(new int[] {
            84,
            0,
            0,
            0});
            this.numBoreSize.ValueChanged += new System.EventHandler(this.numBoreSize_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(24, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 31);
            this.label2.TabIndex = 2;
            this.label2.Text = "Bore Size (mm):";
            // 
            // timerSaveState
            // 
            this.timerSaveState.Enabled = true;
            this.timerSaveState.Interval = 10000;
            this.timerSaveState.Tick += new System.EventHandler(this.timerSaveState_Tick);
            // 
            // timerGetThreshold
            // 
            this.timerGetThreshold.Interval = 3000;
            this.timerGetThreshold.Tick += new System.EventHandler(this.timerGetThreshold_Tick);
            // 
            // chartAdapterMini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.lblThresholdDisabled);
            this.Controls.Add(this.chartThreshold);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(8);
            this.Name = "chartAdapterMini";
            this.Size = new System.Drawing.Size(1496, 711);
            ((System.ComponentModel.ISupportInitialize)(this.chartThreshold)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStripPoint.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmAmplify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so the derived main-window chart can add series and hook its own mouse handling.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Chart chartThreshold;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearRecordingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearKnockLocationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raiseLowerThresholdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flattenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setMaxRPMToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPoint;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savePhotoToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem setAsThresholdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastPullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableThresholdToolStripMenuItem;
        private System.Windows.Forms.Label lblThresholdDisabled;
        private System.Windows.Forms.ToolTip toolTip2;
        /// <summary>
        /// Protected so the derived chart can turn the three live timers off.
        /// </summary>
        protected System.Windows.Forms.Timer timerAutoConnect;
        protected System.Windows.Forms.Timer timerDraw;
        /// <summary>
        /// The panel holding the bore, amplify and filter spinners, the topmost box and the rpm
        /// warning. The derived chart hides it.
        /// </summary>
        protected System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Bore spinner, from 1 to 127 with a starting value of 84. It shares its change handler
        /// with the amplify and filter spinners.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numBoreSize;
        public System.Windows.Forms.Label label2;
        /// <summary>
        /// Filter spinner, with a minimum of 40 and a starting value of 60.
        /// </summary>
        public System.Windows.Forms.NumericUpDown nmFilter;
        /// <summary>
        /// Amplify spinner, from 10 to 250 with a starting value of 84.
        /// </summary>
        public System.Windows.Forms.NumericUpDown nmAmplify;
        private System.Windows.Forms.Timer timerSaveState;
        /// <summary>
        /// Turned off by LoadThresholdFromDevice once a curve has been read on a live connection.
        /// </summary>
        protected System.Windows.Forms.Timer timerGetThreshold;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// Red warning shown by timerDraw while the rpm is past the chart's X maximum.
        /// </summary>
        private System.Windows.Forms.Label lblRPMgreater;

    }
}
