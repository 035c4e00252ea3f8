/*
 * Reads a knock sensor box through a DAMReader and plots each channel's level and knock markers
 * against rpm on one chart, alongside a threshold curve the user edits by dragging. Timers drive
 * the work: timerDraw polls the reader and hands the levels to ShowLiveSnd, timerRpm copies RPM
 * into rpm, timerStartupDelay sets startupDelayCheck from the link state, and timer1 reads the
 * device's amplification back after a connect. Threshold edits flow from the chart series into
 * ThresholdDataPoints, then into hsThresholds for per-rpm lookup, and out to the device as a
 * TKMTHR message. Setting controls send TKMSET through UpdateDeviceSetting only once
 * settingsLoaded and startupDelayCheck both hold. Choosing a port in comboBoxPorts creates the
 * reader that the timers poll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Knock_Detection.Data;
using ReadRPMSerial;

namespace Knock_Detection.Controls
{
    public class chartAdapterMini : UserControl
    {
        public static int rpmSmoothing = 15;
        public DeviceSettings deviceSettings;
        public bool isLogging;
        /// <summary>
        /// Null until a port is chosen in comboBoxPorts. The tick handlers that read it check for
        /// null first, except timer1_Tick, which is enabled only from this reader's onConnected
        /// event.
        /// </summary>
        public DAMReader damReader;
        /// <summary>
        /// Set on every mouse move over the chart and cleared when the pointer leaves it.
        /// </summary>
        public bool isMouseOver;
        /// <summary>
        /// Starts at 7.0 and is overwritten with the band centre that UpdateDeviceSetting or
        /// btnReset_Click works out from a bore size.
        /// </summary>
        private decimal frequency = ((decimal) 7000 / 1000);
        /// <summary>
        /// Gates every ValueChanged handler. timerStartupDelay_Tick sets it from
        /// damReader.Connected, and timerDraw_Tick clears it when pulses stop.
        /// </summary>
        private bool startupDelayCheck;
        public bool hasDutyCylceLog;
        public int timerMonitorInterval;
        /// <summary>
        /// GetRPM writes the raw reading into this field by ref, then timerDraw_Tick overwrites it
        /// with that reading divided by RPMMultiplier.
        /// </summary>
        public double RPM;
        /// <summary>
        /// Copied from the reader on each connected draw tick, along with TPSvMin below.
        /// </summary>
        public decimal TPSv;
        public decimal TPSvMin;

        public string curRPMString;

        public int knockMode = 0;

        /// <summary>
        /// The knock margin multiplier, taken from numKnockMargin. Being static, one value is
        /// shared by all instances.
        /// </summary>
        public static decimal knockThreshold;
        /// <summary>
        /// Switched by EnableThreshold and DisableThreshold, together with the menu text and the
        /// disabled label.
        /// </summary>
        public bool thresholdEnabled = true;
        /// <summary>
        /// The upper rpm bound for GetThresholdValueAtRpm, copied from the X-axis maximum whenever
        /// the threshold points are rebuilt.
        /// </summary>
        private double maxRpm;
        /// <summary>
        /// Holds only the rpm that DrawRpmOnChart last drew, so ShowLiveSnd can tell whether the
        /// marker needs redrawing.
        /// </summary>
        private Hashtable hsAlreadyPresent = new Hashtable();
        /// <summary>
        /// Emptied together with the right-hand table by ClearLevelsDataPoints and
        /// ClearknockDataPoints.
        /// </summary>
        private readonly Hashtable _hsAlreadyknockedL = new Hashtable();
        private readonly Hashtable _hsAlreadyknockedR = new Hashtable();
        /// <summary>
        /// Maps each whole rpm to a threshold value. It stays null until PopulateHashTable first
        /// runs, which GetThresholdValueAtRpm handles by flattening.
        /// </summary>
        private Hashtable hsThresholds;
        /// <summary>
        /// Created empty in the constructor.
        /// </summary>
        private Hashtable hsAutoThresholds;
        /// <summary>
        /// Set by a key press with Shift held down, and cleared on key up and on mouse up.
        /// </summary>
        public bool shiftKeyPressing = false;
        /// <summary>
        /// The threshold point being dragged. It is non-null only between a MouseDown on a
        /// threshold point and the next MouseUp.
        /// </summary>
        private DataPoint selectedDataPoint = null;
        /// <summary>
        /// The point last released, kept for the Delete item of contextMenuStripPoint.
        /// </summary>
        private DataPoint selectedDataPointForContextMenu = null;
        /// <summary>
        /// The Y value from the previous drag move, used to work out the shift applied to all
        /// points in a Shift-drag.
        /// </summary>
        private double prevyValue;
        /// <summary>
        /// False for the first move of a Shift-drag and true after it. MouseUp resets it.
        /// </summary>
        private bool shiftKeyPressingFixer;
        private int skip = 0;
        private int drawCounter = 0;
        private int rpmLast = 0;
        public string virtualDynoPath = "";
        private int portIndex;
        /// <summary>
        /// Reset to 0 each time a new port is chosen.
        /// </summary>
        private int reconnectfailurecount = 0;
        /// <summary>
        /// Becomes true once LoadSettingsFromDevice has copied the device's values. It is cleared
        /// when pulses stop, which holds back UpdateDeviceSetting until the next read-back.
        /// </summary>
        private bool settingsLoaded;

        /// <summary>
        /// / Persistable Data Points
        /// </summary>
        public List<RpmValuePair> ThresholdDataPoints = new List<RpmValuePair>();

        /// <summary>
        /// The two recorded level lists and the two knock lists are emptied by
        /// ClearLevelsDataPoints.
        /// </summary>
        public List<RpmValuePair> ActualDataPointsL = new List<RpmValuePair>();
        public List<RpmValuePair> ActualDataPointsR = new List<RpmValuePair>();
        public List<RpmValuePair> KnockedL = new List<RpmValuePair>();
        public List<RpmValuePair> KnockedR = new List<RpmValuePair>();

        /// <summary>
        /// The divisor applied to device rpm readings, set from nmDivisor as a whole number. Its
        /// reciprocal goes to the device as TKMMLT; a divisor of 2 is sent as 0.5.
        /// </summary>
        public int RPMMultiplier = 1;
        public int Increment = 200;
        public int Decrement = 1;
        int thresholdMargin = 5;

        /// <summary>
        /// Milliseconds counted from DateTime.MinValue at the last plotted knock on either channel.
        /// </summary>
        private long lastKnockedTime = 0;
        /// <summary>
        /// Flips to true once, on the first nonzero rpm that ShowLiveSnd sees.
        /// </summary>
        private bool hasRpm;
        private List<decimal> oldrange;
        /// <summary>
        /// The whole-number rpm that every plotted point and the knock cut-off use. timerRpm_Tick
        /// refreshes it from RPM.
        /// </summary>
        private int rpm = 0;
        /// <summary>
        /// The setter is private. otherToolStripMenuItem_Click reads it.
        /// </summary>
        public bool ShowOtherSensor { get; private set; }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so a host can reach the chart's series and axes directly.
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
        private System.Windows.Forms.Label lblThresholdDisabled;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Timer timerAutoConnect;
        private System.Windows.Forms.Timer timerDraw;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown numBoreSize;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timerSaveState;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxPorts;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timerKnockMemory;
        private System.Windows.Forms.Timer timerRpm;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Timer timerStartupDelay;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.Timer timerUpdateRenable;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Panel panel6;
        public System.Windows.Forms.NumericUpDown nmAmplify;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.NumericUpDown nmDivisor;
        private System.Windows.Forms.Panel pnlConnected;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.NumericUpDown numKnockMargin;
        private System.Windows.Forms.ToolStripMenuItem disableThresholdToolStripMenuItem;


        /// <summary>
        /// Builds the designer controls, then, outside the designer, starts the drawing and connect
        /// timers and lays the startup threshold curve over fixed axes.
        /// </summary>
        public chartAdapterMini()
        {
            try
            {
                // This must run first, since every later step reads chartThreshold or its series.
                InitializeComponent();

                // In the designer only InitializeComponent runs, so no timers start and no chart
                // setup happens there.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return; // disable the rest of the initialize process
                // timerDraw has a 1 ms interval in InitializeComponent, so it ticks as often as
                // the Windows Forms timer can fire.
                timerAutoConnect.Enabled = timerDraw.Enabled = true;
                // The axes are set before the startup curve, because InitializeThresholdStartup
                // reads AxisX.Maximum to decide how many points to lay.
                ResetChartSettings();
                // Field initializers leave the list empty, so a newly built control always gets
                // the startup curve here.
                if (ThresholdDataPoints.Count == 0)
                    InitializeThresholdStartup();
                // These repeat the values that ResetChartSettings set, and additionally fix the X
                // interval type to plain numbers.
                chartThreshold.ChartAreas[0].AxisX.Maximum = 9500d;
                chartThreshold.ChartAreas[0].AxisX.Interval = 1000d;
                chartThreshold.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                chartThreshold.ChartAreas[0].AxisX.Minimum = 500d;
                chartThreshold.ChartAreas[0].AxisY.Maximum = 100d;
                chartThreshold.ChartAreas[0].AxisY.Minimum = -8d;
                chartThreshold.ChartAreas[0].AxisY.Interval = 10d;
                // Replaces the designer's Teal on the left level series with MediumSeaGreen, the
                // colour the designer gives SeriesActualRight.
                chartThreshold.Series["SeriesActualLeft"].Color = Color.MediumSeaGreen;

                // Threshold lookups above this rpm return 50.
                maxRpm = chartThreshold.ChartAreas[0].AxisX.Maximum;
                // Created here rather than at its declaration, so a failure earlier in the try
                // leaves it null.
                hsAutoThresholds = new Hashtable();
            }
            catch (Exception ex)
            {
                // Any setup failure empties every series and recorded list before the message box
                // is shown.
                ClearLevelsDataPoints();
                MessageBox.Show("Chart error. IF problem persists, restart software.");
            }
            // This runs even after a failed setup, so the static margin always starts from the
            // control's value, 1.5 by default.
            knockThreshold = numKnockMargin.Value;
        }

     


        /// <summary>
        /// Called from the constructor and from ClearLevelsDataPoints, so clearing a recording also
        /// restores the axes after any zoom or change.
        /// </summary>
        public void ResetChartSettings()
        {
            // The runtime axes, so the startup curve is laid over the whole rpm range.
            ChartArea area = chartThreshold.ChartAreas[0];
            area.AxisX.Minimum = 500;
            area.AxisX.Maximum = 9500;
            area.AxisX.Interval = 1000;
            area.AxisY.Minimum = -8;
            area.AxisY.Maximum = 100;
            area.AxisY.Interval = 10;
        }

        /// <summary>
        /// Rebuilds the per-rpm lookup table from ThresholdDataPoints. It is called from
        /// UpdateThresholdDataPoints after every edit.
        /// </summary>
        private void PopulateHashTable()
        {
            // A new table replaces the old one, so a lookup never returns a value from a point
            // that has since been removed.
            hsThresholds = new Hashtable();
            try
            {
                // Each whole rpm from 100 up to, but not including, the highest point's rpm takes
                // the value of the nearest threshold point. On a tie, the first point in list
                // order wins. With points at 0 and 800, rpm 400 takes the value at 0. An empty
                // list makes Max throw, and the catch flattens the threshold instead.
                for (int rpm = 100; rpm < ThresholdDataPoints.Max(x => x.rpm); rpm++)
                {
                    // Each rpm scans the whole list twice. With the flattened curve topping out at
                    // 10500, that is 10400 rpms, each with two scans of 22 points.
                    int minDistance = ThresholdDataPoints.Min(x => Math.Abs(rpm - x.rpm));
                    RpmValuePair threshold = ThresholdDataPoints.First(n => Math.Abs(rpm - n.rpm) == minDistance);
                    hsThresholds[rpm] = threshold.value;
                }
            }
            catch
            {
                // FlattenThreshold refills the list with 22 points and calls
                // UpdateThresholdDataPoints, so this re-enters PopulateHashTable with a non-empty
                // list.
                flattenToolStripMenuItem_Click(null, null);
            }
        }

        public double GetThresholdValueAtRpm(int rpm)
        {
            // With no table built yet, flattening builds one, so the lookup below has a table to
            // read.
            if (hsThresholds == null)
                flattenToolStripMenuItem_Click(null, null);

            // && binds tighter than ||, so this reads rpm > maxRpm || (rpm < 100 && table not
            // empty). With maxRpm 9500, both 9600 and 50 return 50.
            if (rpm > maxRpm || rpm < 100 && hsThresholds.Count > 0)
                return 50;
            return Convert.ToDouble(hsThresholds[rpm]);
        }


        /// <summary>
        /// Copies the threshold series back into a new ThresholdDataPoints list, refreshes maxRpm
        /// and rebuilds hsThresholds. Every drag move calls it.
        /// </summary>
        public void UpdateThresholdDataPoints()
        {
            ThresholdDataPoints = new List<RpmValuePair>();
            foreach (DataPoint dataPoint in chartThreshold.Series["SeriesThreshold"].Points)
                ThresholdDataPoints.Add(new RpmValuePair { rpm = (int) dataPoint.XValue, value = dataPoint.YValues[0] });
            maxRpm = chartThreshold.ChartAreas[0].AxisX.Maximum;
            PopulateHashTable();
            // Restores the 1000 rpm grid spacing after the rebuild.
            chartThreshold.ChartAreas[0].AxisX.Interval = 1000;
        }

        /// <summary>
        /// Sends the threshold curve and the rpm divisor to the device. damReader is read without a
        /// null check, so the drag handler wraps its call in a try/catch.
        /// </summary>
        public void UpdateThresholdOnDevice()
        {
            if (damReader.Connected)
            {
                StringBuilder strb = new StringBuilder();
                strb.Append("TKMTHR|");
                var RPMpointsCount = ThresholdDataPoints.Count;
                // Exactly 28 values are always sent. Indexes past the end of the list fall into
                // the catch and are sent as 0. Math.Round rounds halves to even, so 30.5 is sent
                // as 30.
                for (int i = 0; i < 28; i++)
                {
                    try
                    {
                        // Only the values are sent, in list order, without their rpms. The
                        // 12-point startup curve goes out as twelve 30s followed by sixteen 0s.
                        strb.Append(Math.Round(ThresholdDataPoints[i].value));
                        strb.Append("|");
                    }
                    catch
                    {
                        strb.Append(0);
                        strb.Append("|");
                    }
                }
                try
                {
                    // The threshold message is written straight to the port and flushed before the
                    // multiplier message goes out through damReader.Flush, so the device receives
                    // TKMTHR first.
                    damReader.outBuffer = strb.ToString();
                    damReader.port.Write(damReader.outBuffer);
                    damReader.port.BaseStream.Flush();
                    // The divisor goes out as its reciprocal, written with decimal.ToString: a
                    // divisor of 1 is sent as 1, a divisor of 2 as 0.5.
                    damReader.outBuffer = "TKMMLT|" + (1m / RPMMultiplier).ToString() + "|";
                    damReader.Flush();
                }
                catch (IOException ioex)
                {
                }
            }
        }

        /// <summary>
        /// Forwards the points to UpdateChartThresholdDataPoints, which redraws the series and
        /// rebuilds the lookup table.
        /// </summary>
        public void UpdateThresholdDataPointsFromSettings(List<RpmValuePair> thresholdDataPoints)
        {
            // when threshold points are read back from file
            UpdateChartThresholdDataPoints(thresholdDataPoints);
        }

        public void SetThresholdDataPointsFromString(string xmlDataPoints)
        {
        }

        /// <summary>
        /// Replaces the threshold series with the given points sorted by rpm, restyles the series,
        /// and then rebuilds ThresholdDataPoints and hsThresholds from what was drawn.
        /// </summary>
        public void UpdateChartThresholdDataPoints(List<RpmValuePair> thresholdDataPoints)
        {
            // when threshold points are read back from file
            thresholdDataPoints = thresholdDataPoints.OrderBy(x => x.rpm).ToList();

            ThresholdDataPoints = thresholdDataPoints;
            chartThreshold.Series["SeriesThreshold"].Points.Clear();
            chartThreshold.Series["SeriesThreshold"].BorderWidth = 3;
            chartThreshold.Series["SeriesThreshold"].Color = Color.AntiqueWhite;
            foreach (var thresholdPoint in thresholdDataPoints)
            {
                chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(thresholdPoint.rpm, thresholdPoint.value));
            }

            // This swaps ThresholdDataPoints once more, for fresh objects read back from the
            // series, so the list passed in is not kept.
            UpdateThresholdDataPoints();
        }

        /// <summary>
        /// Invalidate alone only queues a paint; the Update call below makes the chart repaint
        /// before this returns.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // The chart is repainted at once whenever this control is invalidated.
            chartThreshold.Invalidate();
            chartThreshold.Update();
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Initializes the default threshold 
        /// </summary>
        internal void InitializeThresholdStartup()
        {
            // With the axis maximum at 9500, this lays 12 points at 0, 800, ... 8800, each at 30.
            // The series and the list are appended to without being cleared first.
            for (int i = 0; i <= chartThreshold.ChartAreas[0].AxisX.Maximum; i += 800)
            {
                chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(i, 30));
                ThresholdDataPoints.Add(new RpmValuePair()
                {
                    rpm = i,
                    value = 30
                });
            }
        }

        /// <summary>
        /// /
        /// chartThreshold mouse events.  DAta points, clikc point, drag up/down, show value, remove on lock on click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>


        private void chartThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            // Looks up which chart element is under the pointer, so only a hit on a threshold
            // point begins a drag.
            HitTestResult result = this.chartThreshold.HitTest(e.X, e.Y);
            // Cleared first, so a press that misses every threshold point leaves no drag in
            // progress.
            this.selectedDataPoint = null;

            // Only threshold points can be dragged. They show their value as a label while held.
            if (result.ChartElementType == ChartElementType.DataPoint &&
                result.Series.Name == "SeriesThreshold")
            {
                this.selectedDataPoint = (DataPoint) result.Object;
                // The label stays on until MouseUp turns it off again.
                selectedDataPoint.IsValueShownAsLabel = true;
                this.chartThreshold.Cursor = Cursors.SizeNS;
            }

            // A knock marker only changes the cursor to a hand. selectedDataPoint ends up null, so
            // no drag starts.
            if (result.ChartElementType == ChartElementType.DataPoint &&
                result.Series.Name == "SeriesKnockedLeft")
            {
                this.selectedDataPoint = (DataPoint) result.Object;
                selectedDataPoint = null;
                this.chartThreshold.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Drags the selected threshold point, or all points with Shift held, then redraws and
        /// resends the curve. With nothing selected, it only sets the hover cursor.
        /// </summary>
        private void chartThreshold_MouseMove(object sender, MouseEventArgs e)
        {
            isMouseOver = true;
            try
            {
                if (this.selectedDataPoint != null)
                {
                    // A pointer above or below the chart is treated as pixel row 50, so the point
                    // goes to the value at that height instead of to an edge.
                    int pixelY = e.Y;
                    if (pixelY < 0)
                        pixelY = 50;
                    if (pixelY > chartThreshold.Size.Height - 1)
                        pixelY = 50;

                    // Converts the pixel row into a Y-axis value, so the point follows the pointer
                    // in chart units.
                    double yValue = chartThreshold.ChartAreas[0].AxisY.PixelPositionToValue(pixelY);
                    // The dragged value is capped at the axis maximum. For column charts, values
                    // at or below 0 are raised to 0.011.
                    yValue = Math.Min(yValue, chartThreshold.ChartAreas[0].AxisY.Maximum);
                    if (yValue <= 0 && chartThreshold.Series[0].ChartType == SeriesChartType.Column)
                        yValue = 0.011;

                    // With Shift held, the first move places the grabbed point. Each later move
                    // shifts every threshold point by the change since the previous move, tracked
                    // in prevyValue.
                    if (this.shiftKeyPressing)
                    {
                        if (!this.shiftKeyPressingFixer)
                        {
                            this.shiftKeyPressingFixer = true;
                            this.selectedDataPoint.YValues[0] = yValue;
                        }
                        else
                        {
                            foreach (DataPoint point in chartThreshold.Series["SeriesThreshold"].Points)
                            {
                                // For example, if the previous move gave 40 and this one gives 43,
                                // every threshold point rises by 3.
                                point.YValues[0] += yValue - prevyValue;
                            }
                        }
                    }
                    else
                    {
                        this.selectedDataPoint.YValues[0] = yValue;
                    }

                    // Remembered in both the single-point and Shift-drag branches, so the first
                    // Shift-drag delta is measured from the last position.
                    prevyValue = yValue;

                    // When the second threshold point is dragged, point 0 gets the same YValues
                    // array, not a copy. From then on the two points move together until one of
                    // them is given a new array.
                    if (chartThreshold.Series["SeriesThreshold"].Points[1] == this.selectedDataPoint)
                        chartThreshold.Series["SeriesThreshold"].Points[0].YValues = this.selectedDataPoint.YValues;

                    this.chartThreshold.Invalidate();
                    this.chartThreshold.Update();
                    // Each move rebuilds ThresholdDataPoints and hsThresholds and tries to send
                    // TKMTHR, so a drag sends one update per mouse move.
                    UpdateThresholdDataPoints();
                    try
                    {
                        // A failed send, or a reader that is still null, is swallowed so that the
                        // drag carries on.
                        UpdateThresholdOnDevice();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // With no drag under way, only the cursor changes: a resize cursor over
                    // threshold points, a hand over left knock markers, and the default cursor
                    // elsewhere.
                    HitTestResult result = this.chartThreshold.HitTest(e.X, e.Y);
                    if (result.ChartElementType == ChartElementType.DataPoint &&
                        result.Series == chartThreshold.Series["SeriesThreshold"])
                        this.chartThreshold.Cursor = Cursors.SizeNS;
                    else if (result.ChartElementType == ChartElementType.DataPoint &&
                             result.Series.Name == "SeriesKnockedLeft")
                        this.chartThreshold.Cursor = Cursors.Hand;
                    else
                        this.chartThreshold.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Ends any drag: it hides the value label, keeps the point for the Delete menu and, after
        /// a right-button release, opens that menu.
        /// </summary>
        private void chartThreshold_MouseUp(object sender, MouseEventArgs e)
        {
            // Both Shift flags are cleared so the next drag starts with a single-point move.
            this.shiftKeyPressing = false;
            this.shiftKeyPressingFixer = false;
            if (this.selectedDataPoint != null)
            {
                selectedDataPoint.IsValueShownAsLabel = false;
                // The released point is remembered so the Delete menu knows which point to remove.
                this.selectedDataPointForContextMenu = this.selectedDataPoint;
                this.selectedDataPoint = null;
                this.chartThreshold.Invalidate();
                this.chartThreshold.Cursor = Cursors.Default;
                // MouseDown selects a point whatever button is pressed, so a right-click on a
                // threshold point comes through here and offers Delete.
                if (e.Button == MouseButtons.Right)
                {
                    ShowDeletePointOption();
                }
            }
        }

        private void ShowDeletePointOption()
        {
            // The menu opens at the screen position of the cursor, not at the point's position on
            // the chart.
            contextMenuStripPoint.Show(Control.MousePosition);
        }


        /// <summary>
        /// Replaces the two points of the rpm marker series and records rpm in hsAlreadyPresent,
        /// which is how ShowLiveSnd skips redrawing an unchanged rpm.
        /// </summary>
        internal void DrawRpmOnChart(int rpm, double volumeLeft, double volumeRight)
        {
            // This returns before the Invoke check, so a chart without a series collection is
            // never touched on either thread.
            if (chartThreshold.Series == null)
                return;
            // Calls from another thread are re-sent onto the control's thread through Invoke
            // before the chart is touched.
            if (chartThreshold.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, and the return below stops
                // the body from also running on the calling thread.
                this.Invoke(new Action(() => DrawRpmOnChart(rpm, volumeLeft, volumeRight) ));
                return;
            }

            chartThreshold.Series["SeriesRPMLine"].Points.Clear();
            // The marker is a vertical line at the current rpm, from -9 to 99, covering the Y
            // range set in the constructor.
            chartThreshold.Series["SeriesRPMLine"].Points.Add(new DataPoint(rpm, -9));
            chartThreshold.Series["SeriesRPMLine"].Points.Add(new DataPoint(rpm, 99));
            chartThreshold.Series["SeriesRPMLine"].Color = Color.DarkOrange;

            // Only the current rpm is kept, so moving back to an earlier rpm still redraws the
            // marker.
            hsAlreadyPresent.Clear();
            hsAlreadyPresent[rpm] = 1;
        }

        /// <summary>
        /// Trims one old point from a series. It reads the field rpm rather than a parameter, so
        /// trimming follows the last rpm that timerRpm copied.
        /// </summary>
        private void CleanupPrevious(DataPointCollection points)
        {
            const int limit = 400;

            // Each call removes at most one point: the one just before the last 400. With 401
            // points, that is the oldest. Trimming waits until rpm is above 1800.
            if (points.ToArray().Length > limit && rpm > 1800)
            {
                // Count - 400 - 1 is the index just before the last 400 points, so the newest 400
                // stay.
                points.RemoveAt(points.Count - limit - 1);
            }
        }

        public void RedrawActualLevels()
        {
        }

        /// <summary>
        /// Lays an external baseline onto the threshold series. Points are appended to whatever the
        /// series already holds, and hsThresholds is not rebuilt here.
        /// </summary>
        public void AddBaselineThreshold(List<RpmValuePair> rpmValuePairs)
        {
            // The caller's list becomes ThresholdDataPoints itself, so later edits through either
            // reference affect both.
            this.ThresholdDataPoints = rpmValuePairs;
            foreach (var pair in rpmValuePairs)
            {
                this.chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(pair.rpm, pair.value));
            }
        }


        /// <summary>
        ///  CLEAR AND RESET
        /// </summary>
        public void ClearLevelsDataPoints()
        {
            // Empties every series, including the threshold curve and rpm marker, together with
            // the recorded lists and knock tables. ThresholdDataPoints and hsThresholds are not
            // touched, so threshold lookups keep the previous curve.
            try
            {
                foreach (var series in chartThreshold.Series)
                {
                    series.Points.Clear();
                }

                KnockedL.Clear();
                KnockedR.Clear();
                ActualDataPointsL.Clear();
                ActualDataPointsR.Clear();
                 _hsAlreadyknockedL.Clear(); 
                 _hsAlreadyknockedR.Clear();

                // The true argument also invalidates the chart's child controls.
                chartThreshold.Invalidate(true);
                // Restores the axes, because clearing a series can leave them at whatever a zoom
                // or load set.
                ResetChartSettings();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties both knock tables and the left knock series on the chart.
        /// </summary>
        public void ClearknockDataPoints()
        {
            _hsAlreadyknockedL.Clear();
            _hsAlreadyknockedR.Clear();
            chartThreshold.Series["SeriesKnockedLeft"].Points.Clear();
        }

        private void clearRecordingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the full clear and then the knock clear, which repeats part of the first.
            ClearLevelsDataPoints();
            ClearknockDataPoints();
        }

        private void clearKnockLocationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearknockDataPoints();
        }

        /// <summary>
        /// Adds 5 to every threshold value, so 30 becomes 35, then redraws and rebuilds the list
        /// and the lookup table.
        /// </summary>
        public void IncreaseOverallThreshold()
        {
            // Moves every point by 5 in place, with no bound, then rebuilds the chart series from
            // the list.
            foreach (var thresholdDataPoint in ThresholdDataPoints)
            {
                thresholdDataPoint.value += 5;
            }

            // After this call ThresholdDataPoints is a new list read back from the series, not the
            // one that was just edited.
            UpdateChartThresholdDataPoints(ThresholdDataPoints);
        }

        /// <summary>
        /// Subtracts 5 from every threshold value, so 30 becomes 25. There is no lower bound, so
        /// repeated calls can go below the Y-axis minimum of -8.
        /// </summary>
        public void DecreaseOverallThreshold()
        {
            foreach (var thresholdDataPoint in ThresholdDataPoints)
            {
                thresholdDataPoint.value -= 5;
            }

            UpdateChartThresholdDataPoints(ThresholdDataPoints);
        }


        private void raiseLowerThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void chartThreshold_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Also reached with null arguments from PopulateHashTable and GetThresholdValueAtRpm,
        /// since both arguments go unused.
        /// </summary>
        private void flattenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlattenThreshold();
        }

        /// <summary>
        /// Replaces the curve with a flat line at 98 and rebuilds the list and lookup table. Both
        /// PopulateHashTable and GetThresholdValueAtRpm fall back to this.
        /// </summary>
        public void FlattenThreshold()
        {
            // Switches the series to a plain Line chart type before the points are refilled.
            chartThreshold.Series["SeriesThreshold"].ChartType = SeriesChartType.Line;
            chartThreshold.Series["SeriesThreshold"].Points.Clear();
            ThresholdDataPoints.Clear();

            // With the axis maximum at 9500, this builds 22 points at 0, 500, ... 10500, each at
            // 98.
            for (int rpm = 0; rpm <= chartThreshold.ChartAreas[0].AxisX.Maximum + 1000; rpm += 500)
            {
                chartThreshold.Series["SeriesThreshold"].Points.Add(new DataPoint(rpm, 98));
                ThresholdDataPoints.Add(new RpmValuePair()
                {
                    rpm = rpm,
                    value = 98
                });
            }

            chartThreshold.Invalidate();
            chartThreshold.ResumeLayout();
            try
            {
                // Errors from the rebuild are swallowed, so a flatten reached from the catch in
                // PopulateHashTable cannot throw back into it.
                UpdateThresholdDataPoints();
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
        /// Removes the point last released, unless it sits at the X-axis maximum.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The point at the axis maximum cannot be deleted.
            if (chartThreshold.ChartAreas[0].AxisX.Maximum == this.selectedDataPointForContextMenu.XValue)
                return;

            // Only the series loses the point. ThresholdDataPoints and hsThresholds keep it until
            // the next rebuild, which the next drag move triggers.
            chartThreshold.Series["SeriesThreshold"].Points.Remove(this.selectedDataPointForContextMenu);
        }

        private void chartThreshold_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The chart must have keyboard focus for Shift to arm the whole-curve drag.
        /// </summary>
        private void chartThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift)
                this.shiftKeyPressing = true;
        }

        /// <summary>
        /// Any key release clears the Shift flag, not just Shift. Ctrl+D calls
        /// tNDynoToolStripMenuItem_Click.
        /// </summary>
        private void chartThreshold_KeyUp(object sender, KeyEventArgs e)
        {
            this.shiftKeyPressing = false;
            if (e.KeyCode == Keys.D && e.Modifiers == Keys.Control)
            {
                tNDynoToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// File.Create overwrites an existing file, and the using block closes the stream even when
        /// Save throws.
        /// </summary>
        public void SaveChartState(string filename)
        {
            using (var stream = File.Create(filename))
                chartThreshold.Serializer.Save(stream);
        }

        /// <summary>
        /// File.OpenRead throws if the file does not exist, and the exception reaches the caller.
        /// </summary>
        public void LoadChartState(string filename)
        {
            using (var stream = File.OpenRead(filename))
                chartThreshold.Serializer.Load(stream);
        }

        /// <summary>
        /// Saves the chart as a PNG through a save dialog, then opens the image.
        /// </summary>
        public void savePhotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fileName = "";
            
              fileName = "Knock pattern.png";
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Image files ( *.png) |  *.png";
            dialog.FileName = fileName;
            // The dialog is owned by the form hosting this control, so it stays in front of that
            // form.
            DialogResult result = dialog.ShowDialog(this.ParentForm);
            // A cancelled dialog, or one that returns an empty name, saves nothing.
            if (!string.IsNullOrEmpty(dialog.FileName) && result != DialogResult.Cancel)
            {
                this.chartThreshold.SaveImage(dialog.FileName, ChartImageFormat.Png);
                // Opens the saved image in its associated program.
                Process.Start(dialog.FileName);
            }
        }
  
 
        /// <summary>
        /// Also hides toolTip2, the balloon tip set on the chart in InitializeComponent.
        /// </summary>
        private void chartThreshold_MouseLeave(object sender, EventArgs e)
        {
            isMouseOver = false;
            toolTip2.Hide(this);
        }

        private void boostToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both last-pull handlers turn the threshold back on after building it from the chosen
        /// channel's series.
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
        /// Copies a series into rpm/value pairs. The (int) cast truncates each X value in the same
        /// way as UpdateThresholdDataPoints.
        /// </summary>
        private RpmValuePair[] GetDPointsFromChart(DataPointCollection points)
        {
            List<RpmValuePair> _points = new List<RpmValuePair>();
            foreach (var point in points)
            {
                _points.Add(new RpmValuePair()
                {
                    rpm = (int) point.XValue,
                    value = point.YValues[0]
                });
            }

            return _points.ToArray();
        }

        private void setThresholdfromlastPull(string channel)
        {
        }

        /// <summary>
        /// Runs each time the chart's context menu opens, so the auto-set item follows the current
        /// point count.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Auto-set is offered only once the left channel has at least 20 points.
            if (chartThreshold.Series["SeriesActualLeft"].Points.Count < 20)
            {
                setAsThresholdToolStripMenuItem.Enabled = false;
            }
            else
            {
                setAsThresholdToolStripMenuItem.Enabled = true;
            }
        }

        private void timerAdjustingForLatency_Tick(object sender, EventArgs e)
        {
        }

        private void otherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ShowOtherSensor)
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
            // The toggle goes by the menu text, which EnableThreshold and DisableThreshold keep in
            // step.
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
        /// Restores the regular font at the item's current size, undoing the bold style that
        /// DisableThreshold applies.
        /// </summary>
        private void EnableThreshold()
        {
            disableThresholdToolStripMenuItem.Font =
                new Font("Segoe UI", disableThresholdToolStripMenuItem.Font.Size);
            disableThresholdToolStripMenuItem.Text = "Disable Threshold";
            lblThresholdDisabled.Visible = false;
            thresholdEnabled = true;
        }

        /// <summary>
        /// Shows the "Threshold Disabled" label over the chart and makes the menu item bold, so the
        /// off state stands out.
        /// </summary>
        private void DisableThreshold()
        {
            disableThresholdToolStripMenuItem.Text = "Enable Threshold";
            lblThresholdDisabled.Visible = true;
            thresholdEnabled = false;
            disableThresholdToolStripMenuItem.Font = new Font("Segoe UI Semibold",
                disableThresholdToolStripMenuItem.Font.Size, FontStyle.Bold);
        }

        /// <summary>
        /// Clicking the disabled label opens the chart's context menu at the cursor, where the
        /// threshold can be turned back on.
        /// </summary>
        private void lblThresholdDisabled_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(Control.MousePosition);
        }



        /// <summary>
        /// Toggles the only legend, which the designer docks on the left of the chart area.
        /// </summary>
        private void hideShowLegendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chartThreshold.Legends[0].Enabled = !chartThreshold.Legends[0].Enabled;
        }

        private void tNDynoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void timerAutoConnect_Tick(object sender, EventArgs e)
        {
        }



    

        /// <summary>
        /// Each tick checks the link and, while it is up, reads a full sample from the reader and
        /// passes it to ShowLiveSnd.
        /// </summary>
        private void timerDraw_Tick(object sender, EventArgs e)
        {
            if (damReader != null)
            {
                DateTime now = DateTime.Now;
                // If no pulse has arrived for 2 seconds, the link is treated as lost.
                // startupDelayCheck and settingsLoaded are reset so that setting changes stop
                // being sent until the device is seen again and its settings are read back.
                if (damReader.lastPulse.AddSeconds(2) < now)
                {
                    damReader.Connected = false;
                    timerStartupDelay.Enabled = true;
                    startupDelayCheck = false;
                    this.settingsLoaded = false;
                }
            }

            // Checked again after the lost-link test above, so a tick that has just marked the
            // link lost draws nothing.
            if (damReader != null  && damReader.Connected)
            {
                damReader.GetDistance();
                damReader.GetOutLevel();
                // The reader's sound level becomes the left-channel volume in ShowLiveSnd.
                double sound = damReader.GetSND();
                // The right level is read from the reader's rawLevelRight field rather than
                // through a getter.
                decimal levelRight = (decimal) damReader.rawLevelRight;

                // The device reports the knock flag. The rpm cut-off below and the margin test in
                // ShowLiveSnd then narrow which reports count.
                bool knocked         = damReader.GetKnock();
                // Knock reports are dropped between 1 and 2000 rpm. An rpm of 0, meaning no RPM
                // reading yet, keeps them.
                if (rpm <= 2000 && rpm != 0)
                {
                    knocked = false;
                }
                    
                // The device's own threshold, which ShowLiveSnd multiplies by knockThreshold for
                // the knock test.
                double threshold     = damReader.GetThresh();

                // Both averages are divided by the same divisor as RPM; with a divisor of 2, a
                // reading of 6000 becomes 3000.
                decimal FASTRPM = damReader.FASTRPM / RPMMultiplier;
                decimal SLOWRPM = damReader.SLOWRPM / RPMMultiplier;

                TPSv   = damReader.TPSVAL;
                TPSvMin = damReader.TPSMIN;


                // GetRPM is handed RPM by ref. RPM is then overwritten with the divided value.
                decimal newFastRPM = (damReader.GetRPM(ref RPM)) / RPMMultiplier;
                // timerRpm_Tick rounds this value into rpm, which ShowLiveSnd uses for plotting.
                RPM = (double) newFastRPM;

                // The first three arguments are passed as zero. The suspend flag is false, so each
                // tick resumes chart updates and layout on its way out.
                this.ShowLiveSnd(0M, 0M, 0M, sound, (double)levelRight, knocked, threshold,
                        TimeSpan.FromTicks(DateTime.Now.Ticks), false, FASTRPM, SLOWRPM);
            }
        }

        /// <summary>
        /// Returns the median of a copy of the array and throws on a null or empty one. For an odd
        /// count, [5, 1, 3] sorts to [1, 3, 5] and returns 3.
        /// </summary>
        public static double GetMedian(double[] sourceNumbers)
        {
            if (sourceNumbers == null || sourceNumbers.Length == 0)
                throw new Exception("Median of empty array not defined.");

            //make sure the list is sorted, but use a new array
            double[] sortedPNumbers = (double[]) sourceNumbers.Clone();
            Array.Sort(sortedPNumbers);

            //get the median
            int size = sortedPNumbers.Length;
            int mid = size / 2;
            // For an even count, the two middle values are averaged: [1, 3, 5, 7] gives (3 + 5) /
            // 2 = 4. Sorting a clone leaves the caller's array unchanged.
            double median = (size % 2 != 0) ? sortedPNumbers[mid] : (sortedPNumbers[mid] + sortedPNumbers[mid - 1]) / 2;
            return median;
        }

        /// <summary>
        /// Plots one sample: it marks knocks on each channel that pass the margin test, trims and
        /// extends the level series, and moves the rpm marker. Points are placed at the field rpm,
        /// not at an argument.
        /// </summary>
        public void ShowLiveSnd(decimal AFR, decimal MAP, decimal Duty, double volumeLeft,
            double volumeRight, bool knocked, double threshold, TimeSpan timestamp, bool suspendUpdatesContinously, decimal fastRPMavg, decimal slowRPMavg)
        {
            // The first nonzero rpm resets the X-axis minimum to 500, once only.
            if (rpm > 0 && !hasRpm)
            {
                hasRpm = true;
                chartThreshold.ChartAreas[0].AxisX.Minimum = 500d;
            }

            // Series updates and layout are suspended while several series change, then resumed
            // together at the end.
            chartThreshold.Series.SuspendUpdates();
            chartThreshold.SuspendLayout();

            // A knock counts only when the level exceeds the device threshold times the knock
            // margin. With threshold 40 and margin 1.5, the level must be above 60. The margin
            // control allows 1.15 to 2.00 in steps of 0.05.
            if (knocked && volumeLeft > threshold * (double) knockThreshold)
            {
                long milliseconds = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    // The marker goes at the current rpm and the level that triggered it.
                    // ShowLiveSnd applies no rpm filter to knocks, so only timerDraw_Tick's
                    // cut-off drops low-rpm reports.
                    chartThreshold.Series["SeriesKnockedLeft"].Points.Add(new DataPoint(rpm, volumeLeft));
                    lastKnockedTime = milliseconds;
                if (volumeLeft > 90)
                {
                    // Setting Value raises ValueChanged. nmAmplify is wired to
                    // numBoreSize_ValueChanged, so each reduction also resends TKMSET once
                    // startupDelayCheck is true. Each loud knock cuts amplification by 10%, for
                    // example 84 to 75.6, down to the spinner's minimum. A knock on both channels
                    // in one call cuts it twice.
                    nmAmplify.Value = Math.Max(nmAmplify.Minimum, nmAmplify.Value * .9m);
                }
            }


            // The right channel is tested against the same device threshold and margin as the
            // left.
            if (knocked && volumeRight > threshold * (double) knockThreshold)
            {
                long milliseconds = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    chartThreshold.Series["SeriesKnockedRight"].Points.Add(new DataPoint(rpm, volumeRight));
                    lastKnockedTime = milliseconds;

                    if (volumeRight > 90)
                    {
                        nmAmplify.Value = Math.Max(nmAmplify.Minimum, nmAmplify.Value * .9m);
                    }
            }
            
            // Old points are trimmed and new level points are added only when either level exceeds
            // 5. Level points are plotted only above 1800 rpm.
            if (volumeLeft > 5 || volumeRight > 5)
            {
                
                // Trimming runs before the adds. A series held at 401 points drops to 400 here,
                // and one add brings it back to 401.
                CleanupPrevious(chartThreshold.Series["SeriesActualLeft"].Points);
                CleanupPrevious(chartThreshold.Series["SeriesKnockedLeft"].Points);
                CleanupPrevious(chartThreshold.Series["SeriesActualRight"].Points);
                CleanupPrevious(chartThreshold.Series["SeriesKnockedRight"].Points);
                CleanupPrevious(chartThreshold.Series["SeriesThresholdAuto"].Points);

                // Either level above 5 gets this far, but each channel is plotted only if its own
                // level is positive and rpm is above 1800.
                if (volumeLeft > 0 && rpm > 1800)
                    {
                        this.chartThreshold.Series["SeriesActualLeft"].Points.Add(new DataPoint(this.rpm,
                            volumeLeft));
                    }

                    if (volumeRight > 0 && rpm > 1800)
                    {
                        this.chartThreshold.Series["SeriesActualRight"].Points.Add(new DataPoint(this.rpm,
                            volumeRight));
                    }
                }

            // hsAlreadyPresent only ever holds the last rpm drawn, so the RPM marker is redrawn
            // only when rpm changes.
            if (!suspendUpdatesContinously)
                if (hsAlreadyPresent[rpm] == null)
                {
                    // DrawRpmOnChart also records rpm in hsAlreadyPresent, so the next call at the
                    // same rpm skips this.
                    DrawRpmOnChart(rpm, volumeLeft, volumeLeft);
                }

            // Updates and layout resume only when suspendUpdatesContinously is false. A caller
            // passing true leaves the series and the layout suspended.
            if (!suspendUpdatesContinously)
            {
                // The chart is painted before updates resume, so the newly added points show at
                // once.
                chartThreshold.Update();
                chartThreshold.Series.ResumeUpdates();
                chartThreshold.ResumeLayout();
            }
        }

        /// <summary>
        /// Both numBoreSize and nmAmplify are wired to this handler, so a change to either one
        /// resends TKMSET.
        /// </summary>
        private void numBoreSize_ValueChanged(object sender, EventArgs e)
        {
            if(startupDelayCheck)
                this.UpdateDeviceSetting();
        }

        /// <summary>
        /// Builds the six-field TKMSET message from the bore size and amplification and hands it to
        /// the reader. Until the device's settings have been read back, nothing is sent.
        /// </summary>
        private void UpdateDeviceSetting()
        {
            // Nothing is sent until the device's settings have been read back (settingsLoaded) and
            // the link is up.
            if (settingsLoaded && damReader != null && damReader.Connected)
            {
                if (true)
                {
                    // The band centre is 573000 / bore / 1000, rounded to one decimal, and the
                    // band edges sit 0.2 either side. For a bore of 82: 573000 / 82 = 6987.8, /
                    // 1000 = 6.9878, rounds to 7.0. That gives edges of 6.8 and 7.2, sent as 6800
                    // and 7200.
                    frequency = Math.Round( 573000.0m / (numBoreSize.Value) / 1000, 1);

                    // The band is 0.4 wide, centred on the frequency worked out from the bore.
                    decimal bandLow = frequency - 0.2m;
                    decimal bandHigh = frequency + 0.2m;

                    StringBuilder strb = new StringBuilder();
                    strb.Append("TKMSET|");
                    // Every field, the last included, ends with '|'.
                    strb.Append((Convert.ToInt32((bandLow) * 1000)).ToString() + "|");
                    strb.Append((Convert.ToInt32((bandHigh) * 1000)).ToString() + "|");
                    // Convert.ToInt32 rounds halves to even, so an amplification of 84.5 is sent
                    // as 84 and 85.5 as 86.
                    strb.Append((Convert.ToInt32(nmAmplify.Value)).ToString() + "|");
                    // The fourth field is sent as a fixed 60, and the two fields after it as fixed
                    // zeros.
                    strb.Append((Convert.ToInt32(60)).ToString() + "|");

                    strb.Append((Convert.ToInt32(0)).ToString()
                                + "|");
                    strb.Append(
                        (Convert.ToInt32(0)).ToString()
                        + "|");

                    // With a bore of 82 and an amplification of 84, the message is
                    // TKMSET|6800|7200|84|60|0|0|.
                    damReader.outBuffer = strb.ToString();
                    damReader.Flush();
                }
            }
        }

        private void timerSaveState_Tick(object sender, EventArgs e)
        {
        }

        private void timerGetThreshold_Tick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The port list is rebuilt on every click, so a box plugged in after startup appears on
        /// the next click.
        /// </summary>
        private void comboBox1_Click(object sender, EventArgs e)
        {
            LoadPorts();
        }

        /// <summary>
        /// Fills comboBoxPorts with the system's serial port names. Distinct drops any name that is
        /// listed twice.
        /// </summary>
        private void LoadPorts()
        {
            comboBoxPorts.Items.Clear();
            // Ports are ordered by first character only. Names sharing that character keep the
            // order GetPortNames returned.
            foreach (string item in SerialPort.GetPortNames().Distinct().OrderBy(x => x[0]))
            {
                comboBoxPorts.Items.Add(item);
            }
        }

        /// <summary>
        /// Closes any open reader port and creates a new reader for the chosen port, with
        /// onConnected wired to start the settings read-back.
        /// </summary>
        private void comboBoxPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            reconnectfailurecount = 0;
            try
            {
                // The previous port is closed before a new reader opens the selected one. Close
                // errors are ignored so the new connection is still attempted.
                if (damReader!= null)
                    damReader.port.Close();
            }
            catch
            {
            }



                // The reader is created with the chosen port name and a smoothing of 18. The
                // handler is attached right after the constructor returns.
                damReader = new DAMReader(comboBoxPorts.Text, 18);
                damReader.onConnected += DamReader_onConnected;


        }

        /// <summary>
        /// Raised by the reader when it connects. It re-enables the 500 ms connection check and
        /// starts timer1, which retries the settings read-back every 1.5 s.
        /// </summary>
        private void DamReader_onConnected()
        {
            timerStartupDelay.Enabled = true;
            this.Invoke(new Action(() =>
            {
                // timer1 is enabled through Invoke so that it starts on the control's thread.
                timer1.Enabled = true;
            }));
            
        }


        private void timerKnockMemory_Tick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Reads damReader without a null check; timer1 only starts from the onConnected event of a
        /// reader that already exists.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            nmAmplify.BackColor = Color.White;
            // Retries every 1.5 s until a load succeeds. Each tick first clears the highlight.
            // After a success the timer stops, so an orange highlight set by the load stays
            // visible.
            if (damReader.Connected && !settingsLoaded)
            {
                if (LoadSettingsFromDevice())
                    timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the device's amplification into nmAmplify on the UI thread and marks the settings
        /// as loaded. For example, a device value of 70 against a spinner at 84 turns the box
        /// orange and sets it to 70, while a device value of 0 turns it orange and leaves 84.
        /// </summary>
        private bool LoadSettingsFromDevice()
        {
            try
            {
                this.Invoke(new Action((() =>
                        {
                            // settingsLoaded becomes true only after this block. So the
                            // ValueChanged raised by copying the device's amplification reaches
                            // UpdateDeviceSetting while settingsLoaded is still false, and nothing
                            // is echoed back to the device. Only positive device values are
                            // copied; the orange highlight marks a mismatch either way.
                            if (nmAmplify.Value != damReader.AMP)
                            {
                                nmAmplify.BackColor = Color.Orange;
                                if (damReader.AMP > 0)
                                    nmAmplify.Value = damReader.AMP;
                            }

                            settingsLoaded = true;
                        }

                    )
                ));

                // Invoke runs the delegate before returning. An exception inside it reaches the
                // catch, and false is returned.
                return true;

            }
            catch(Exception ex)
            {
            }

            return false;
        }


        /// <summary>
        /// Convert.ToInt32 rounds halves to even, so 3000.5 gives 3000 and 3001.5 gives 3002.
        /// </summary>
        private void timerRpm_Tick(object sender, EventArgs e)
        {
            // timerRpm copies the divided RPM into rpm every 10 ms, rounding to the nearest whole
            // number. The chart code reads rpm, not RPM.
            rpm = Convert.ToInt32(RPM);
        }

        /// <summary>
        /// Clears the recorded levels and knocks without the second knock-table pass that Clear
        /// Recording makes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ClearLevelsDataPoints();
        }


        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// startupDelayCheck follows the connection state every 500 ms. It gates all the
        /// ValueChanged handlers, so edits made while disconnected are not sent.
        /// </summary>
        private void timerStartupDelay_Tick(object sender, EventArgs e)
        {
            if (damReader != null)
            {
                if (damReader.Connected)
                    startupDelayCheck = true;
                else
                    startupDelayCheck = false;
            }
            else
                startupDelayCheck = false;
        }


        /// <summary>
        /// timer used to trigger update upon startup only
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // Sends the current settings once, the first time startupDelayCheck is true, then
            // stops this timer.
            if (startupDelayCheck)
            {
                // The first send after startup goes out here. Once this timer stops, later TKMSET
                // messages come from the ValueChanged handlers.
                UpdateDeviceSetting();
                timerUpdate.Enabled = false;
            }
        }

        private void timerUpdateRenable_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This and the other numeric handlers below follow the same pattern: resend TKMSET, but
        /// only while startupDelayCheck is true.
        /// </summary>
        private void nmSlowAvg_ValueChanged(object sender, EventArgs e)
        {
            if(startupDelayCheck)
                this.UpdateDeviceSetting();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ResetDevice();
        }

        public static void ResetDevice()
        {
            DialogResult result = MessageBox.Show("Do you want to reset the learned knock activity?",
                "Reset Device", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void nmTPSMinVolts_ValueChanged(object sender, EventArgs e)
        {
            if (startupDelayCheck)
                this.UpdateDeviceSetting();
        }

        private void nmRPM_ValueChanged(object sender, EventArgs e)
        {
            if (startupDelayCheck)
            {
                UpdateDeviceSetting();
            }
        }

        private void nmMAXrpm_ValueChanged(object sender, EventArgs e)
        {
            if (startupDelayCheck)
                this.UpdateDeviceSetting();
        }

        private void nmRPMmin_ValueChanged(object sender, EventArgs e)
        {
            if (startupDelayCheck)
                this.UpdateDeviceSetting();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After a Yes, sends a fixed 13-field TKMSET to a connected device. The spinners are not
        /// changed, so numBoreSize and nmAmplify keep their old values.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset the device configuration?", "Reset Device",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (damReader != null && damReader.Connected)
                {
                    // Reset always uses a bore of 84 and a wider band of ±0.4. That is 573000 / 84
                    // / 1000 = 6.821, rounded to 6.8, so the edges 6.4 and 7.2 are sent as 6400
                    // and 7200.
                    frequency = Math.Round( 573000.0m / (84m) / 1000, 1);
                    decimal bandLow = frequency - 0.4m;
                    decimal bandHigh = frequency + 0.4m;

                    StringBuilder strb = new StringBuilder();
                    strb.Append("TKMSET|");
                    
                    strb.Append(Convert.ToInt32(bandLow*1000).ToString() + "|");
                    strb.Append(Convert.ToInt32(bandHigh*1000).ToString() + "|");
                    // Convert.ToInt32 parses the string fields and converts 100.0 to 100, so the
                    // full message is TKMSET|6400|7200|65|65|200|1|12|200|100|4|2000|8200|0|.
                    strb.Append(Convert.ToInt32(65).ToString() + "|");
                    strb.Append((Convert.ToInt32(65)).ToString() + "|");

                    strb.Append(Convert.ToInt32("200") + "|");
                    strb.Append(Convert.ToInt32("1") + "|");
                    strb.Append(Convert.ToInt32("12")+ "|");
                    strb.Append(Convert.ToInt32("200")+ "|");
                    strb.Append(Convert.ToInt32(100.0) + "|");
                    strb.Append(Convert.ToInt32("4")+ "|");
                    strb.Append(Convert.ToInt32("2000")+ "|");
                    strb.Append(Convert.ToInt32("8200")+ "|");
                    strb.Append(Convert.ToInt32("0") + "|");

                    damReader.outBuffer = strb.ToString();
                    damReader.Flush();
                    // The confirmation appears once the message has been handed to
                    // damReader.Flush.
                    MessageBox.Show("Reset command sent");
                }
            }
        }

        private void timerAmpUpdate_Tick(object sender, EventArgs e)
        {
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (startupDelayCheck)
                this.UpdateDeviceSetting();
        }

        /// <summary>
        /// Clamps x to the input range and maps it linearly onto the output range in double
        /// arithmetic; mapDouble(25, 0, 100, 0, 10) returns 2.5.
        /// </summary>
        private double mapDouble(double x, double in_min, double in_max, double out_min, double out_max)
        {
            if (x > in_max)
                x = in_max;
            if (x < in_min)
                x = in_min;
            // mapDouble(150, 0, 100, 0, 10) clamps 150 to 100 and returns 10.
            return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
        }

        private double map(decimal x, int in_min, int in_max, int out_min, int out_max)
        {
            if (x > in_max)
                x = in_max;
            if (x < in_min)
                x = in_min;
            // Input is clamped to the input range, then (int) truncates it and the arithmetic is
            // integer. map(2.7, 0, 10, 0, 100) gives 2 * 100 / 10 = 20.
            return ((int) x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
        }


        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        private void nmDivisor_ValueChanged(object sender, EventArgs e)
        {
            // The (int) cast drops the fraction the control allows: 2.7 becomes 2. The control's
            // minimum of 1 keeps the divisor from being zero.
            RPMMultiplier = (int) nmDivisor.Value;
        }

        private void numKnockMargin_ValueChanged(object sender, EventArgs e)
        {
            // knockThreshold is static, so the margin is shared by every instance of this control.
            knockThreshold = numKnockMargin.Value;
        }

        private void btnHelp_Click_1(object sender, EventArgs e)
        {
            MessageBox.Show("Knock easy was created as a lightweight knock monitor application");
        }

        /// <summary>
        /// The components container holds the timers, menus and tooltips created with it, so
        /// disposing it also stops every timer in this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: nine chart series, two context menus, the settings tab and nine timers.
        /// timerAutoConnect, timerDraw and timer1 start disabled; the constructor starts the first
        /// two and the reader's onConnected event starts timer1. SeriesThreshold is created with
        /// Enabled false, and SuppressExceptions is on, so chart rendering errors are not raised.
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
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chartThreshold = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearRecordingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearKnockLocationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raiseLowerThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flattenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMaxRPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastPullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savePhotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPoint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.nmDivisor = new System.Windows.Forms.NumericUpDown();
            this.pnlConnected = new System.Windows.Forms.Panel();
            this.numKnockMargin = new System.Windows.Forms.NumericUpDown();
            this.lblThresholdDisabled = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.timerAutoConnect = new System.Windows.Forms.Timer(this.components);
            this.timerDraw = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxPorts = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numBoreSize = new System.Windows.Forms.NumericUpDown();
            this.nmAmplify = new System.Windows.Forms.NumericUpDown();
            this.timerSaveState = new System.Windows.Forms.Timer(this.components);
            this.timerKnockMemory = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerRpm = new System.Windows.Forms.Timer(this.components);
            this.timerStartupDelay = new System.Windows.Forms.Timer(this.components);
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateRenable = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chartThreshold)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStripPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmDivisor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKnockMargin)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmAmplify)).BeginInit();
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
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chartArea1.AxisY.Maximum = 100D;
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
            legend1.Font = new System.Drawing.Font("Candara", 8F);
            legend1.ForeColor = System.Drawing.Color.FromArgb(144, 144, 144);
            legend1.IsTextAutoFit = false;
            legend1.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.SameAsSeriesOrder;
            legend1.MaximumAutoSize = 60F;
            legend1.Name = "Legend1";
            this.chartThreshold.Legends.Add(legend1);
            this.chartThreshold.Location = new System.Drawing.Point(0, 0);
            this.chartThreshold.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.chartThreshold.Name = "chartThreshold";
            this.chartThreshold.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Fire;
            this.chartThreshold.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Green};
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series1.Color = System.Drawing.Color.Teal;
            series1.Legend = "Legend1";
            series1.LegendText = "Signal";
            series1.Name = "SeriesActualLeft";
            series1.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 128);
            series1.ToolTip = "Knock Sensor : #VAL{D1} @ #VALX RPM";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series1.YValuesPerPoint = 4;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.BorderColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series2.BorderWidth = 5;
            series2.ChartArea = "Default";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series2.Color = System.Drawing.Color.FromArgb(255, 128, 128);
            series2.Legend = "Legend1";
            series2.LegendText = "Knock L";
            series2.MarkerBorderColor = System.Drawing.Color.Red;
            series2.MarkerColor = System.Drawing.Color.Yellow;
            series2.MarkerSize = 12;
            series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Star6;
            series2.Name = "SeriesKnockedLeft";
            series2.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series2.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series2.ToolTip = "Detonation (Left) at: #VALX{N0}";
            series3.BorderWidth = 3;
            series3.ChartArea = "Default";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series3.Color = System.Drawing.Color.FromArgb(238, 238, 238);
            series3.Enabled = false;
            series3.LabelForeColor = System.Drawing.Color.SaddleBrown;
            series3.Legend = "Legend1";
            series3.LegendText = "Threshold";
            series3.Name = "SeriesThreshold";
            series3.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Light;
            series3.ToolTip = "Threshold: #VAL{N0} @ #VALX{G0} \\nClick and drag to move";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series4.ChartArea = "Default";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series4.IsVisibleInLegend = false;
            series4.Legend = "Legend1";
            series4.Name = "SeriesRPMLine";
            series5.BorderWidth = 2;
            series5.ChartArea = "Default";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series5.Color = System.Drawing.Color.LightGray;
            series5.Legend = "Legend1";
            series5.LegendText = "Threshold";
            series5.MarkerBorderWidth = 2;
            series5.MarkerSize = 1;
            series5.Name = "SeriesThresholdAuto";
            series6.ChartArea = "Default";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series6.Color = System.Drawing.Color.Lime;
            series6.IsVisibleInLegend = false;
            series6.Legend = "Legend1";
            series6.Name = "Series6";
            series7.ChartArea = "Default";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series7.Color = System.Drawing.Color.FromArgb(255, 128, 128);
            series7.IsVisibleInLegend = false;
            series7.Legend = "Legend1";
            series7.Name = "Series7";
            series8.ChartArea = "Default";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series8.Color = System.Drawing.Color.MediumSeaGreen;
            series8.Legend = "Legend1";
            series8.LegendText = "Signal";
            series8.Name = "SeriesActualRight";
            series8.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 128);
            series8.ToolTip = "Right Sensor : #VAL{D1} @ #VALX RPM";
            series8.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series8.YValuesPerPoint = 4;
            series8.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series9.BorderColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series9.BorderWidth = 5;
            series9.ChartArea = "Default";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series9.Color = System.Drawing.Color.FromArgb(255, 108, 108);
            series9.Legend = "Legend1";
            series9.LegendText = "Knock R";
            series9.MarkerBorderColor = System.Drawing.Color.Red;
            series9.MarkerColor = System.Drawing.Color.Yellow;
            series9.MarkerSize = 12;
            series9.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Star6;
            series9.Name = "SeriesKnockedRight";
            series9.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series9.ShadowColor = System.Drawing.Color.FromArgb(255, 255, 192);
            series9.ToolTip = "Detonation (Right) at: #VALX{N0}";
            this.chartThreshold.Series.Add(series1);
            this.chartThreshold.Series.Add(series2);
            this.chartThreshold.Series.Add(series3);
            this.chartThreshold.Series.Add(series4);
            this.chartThreshold.Series.Add(series5);
            this.chartThreshold.Series.Add(series6);
            this.chartThreshold.Series.Add(series7);
            this.chartThreshold.Series.Add(series8);
            this.chartThreshold.Series.Add(series9);
            this.chartThreshold.Size = new System.Drawing.Size(2051, 601);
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
            this.clearRecordingToolStripMenuItem,
            this.clearKnockLocationsToolStripMenuItem,
            this.raiseLowerThresholdToolStripMenuItem,
            this.flattenToolStripMenuItem,
            this.disableThresholdToolStripMenuItem,
            this.setMaxRPMToolStripMenuItem,
            this.setAsThresholdToolStripMenuItem,
            this.savePhotoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(398, 388);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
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
            this.flattenToolStripMenuItem.Text = "&Flatten";
            this.flattenToolStripMenuItem.Visible = false;
            this.flattenToolStripMenuItem.Click += new System.EventHandler(this.flattenToolStripMenuItem_Click);
            // 
            // disableThresholdToolStripMenuItem
            // 
            this.disableThresholdToolStripMenuItem.Name = "disableThresholdToolStripMenuItem";
            this.disableThresholdToolStripMenuItem.Size = new System.Drawing.Size(397, 48);
            this.disableThresholdToolStripMenuItem.Text = "Disable Threshold";
            this.disableThresholdToolStripMenuItem.Visible = false;
            this.disableThresholdToolStripMenuItem.Click += new System.EventHandler(this.disableThresholdToolStripMenuItem_Click);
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
            this.setAsThresholdToolStripMenuItem.Visible = false;
            // 
            // lastPullToolStripMenuItem
            // 
            this.lastPullToolStripMenuItem.Name = "lastPullToolStripMenuItem";
            this.lastPullToolStripMenuItem.Size = new System.Drawing.Size(472, 54);
            this.lastPullToolStripMenuItem.Text = "Last Pull, Left Channel";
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
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            this.toolTip1.AutoPopDelay = 6000;
            this.toolTip1.InitialDelay = 300;
            this.toolTip1.ReshowDelay = 250;
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnHelp.Location = new System.Drawing.Point(1968, 7);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(55, 69);
            this.btnHelp.TabIndex = 23;
            this.btnHelp.Text = "?";
            this.toolTip1.SetToolTip(this.btnHelp, "Help");
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click_1);
            // 
            // btnReset
            // 
            this.btnReset.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 69);
            this.btnReset.Text = "Reset";
            this.toolTip1.SetToolTip(this.btnReset, "Reset the device configuration");
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // nmDivisor
            // 
            this.nmDivisor.DecimalPlaces = 1;
            this.nmDivisor.Location = new System.Drawing.Point(1275, 20);
            this.nmDivisor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nmDivisor.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nmDivisor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmDivisor.Name = "nmDivisor";
            this.nmDivisor.Size = new System.Drawing.Size(131, 38);
            this.nmDivisor.TabIndex = 25;
            this.nmDivisor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.nmDivisor, "Adjust this number until the correct RPM is shown");
            this.nmDivisor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmDivisor.ValueChanged += new System.EventHandler(this.nmDivisor_ValueChanged);
            // 
            // pnlConnected
            // 
            this.pnlConnected.BackColor = System.Drawing.Color.Gray;
            this.pnlConnected.Location = new System.Drawing.Point(163, 62);
            this.pnlConnected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlConnected.Name = "pnlConnected";
            this.pnlConnected.Size = new System.Drawing.Size(177, 12);
            this.pnlConnected.TabIndex = 10;
            this.toolTip1.SetToolTip(this.pnlConnected, "Connection status");
            // 
            // numKnockMargin
            // 
            this.numKnockMargin.DecimalPlaces = 2;
            this.numKnockMargin.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numKnockMargin.Location = new System.Drawing.Point(1656, 20);
            this.numKnockMargin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numKnockMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numKnockMargin.Minimum = new decimal(new int[] {
            115,
            0,
            0,
            131072});
            this.numKnockMargin.Name = "numKnockMargin";
            this.numKnockMargin.Size = new System.Drawing.Size(131, 38);
            this.numKnockMargin.TabIndex = 27;
            this.numKnockMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.numKnockMargin, "Only knock louder than threshold by this factor will register as knock");
            this.numKnockMargin.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.numKnockMargin.ValueChanged += new System.EventHandler(this.numKnockMargin_ValueChanged);
            // 
            // lblThresholdDisabled
            // 
            this.lblThresholdDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThresholdDisabled.AutoSize = true;
            this.lblThresholdDisabled.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.lblThresholdDisabled.ForeColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.lblThresholdDisabled.Location = new System.Drawing.Point(1168, 501);
            this.lblThresholdDisabled.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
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
            this.toolTip2.AutoPopDelay = 500;
            this.toolTip2.BackColor = System.Drawing.Color.Gray;
            this.toolTip2.ForeColor = System.Drawing.Color.White;
            this.toolTip2.InitialDelay = 300;
            this.toolTip2.IsBalloon = true;
            this.toolTip2.ReshowDelay = 100;
            // 
            // timerAutoConnect
            // 
            this.timerAutoConnect.Interval = 2000;
            this.timerAutoConnect.Tick += new System.EventHandler(this.timerAutoConnect_Tick);
            // 
            // timerDraw
            // 
            this.timerDraw.Interval = 1;
            this.timerDraw.Tick += new System.EventHandler(this.timerDraw_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 601);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2051, 141);
            this.panel1.TabIndex = 40022;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(2051, 141);
            this.tabControl1.TabIndex = 21;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.numKnockMargin);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.nmDivisor);
            this.tabPage1.Controls.Add(this.btnHelp);
            this.tabPage1.Controls.Add(this.btnReset);
            this.tabPage1.Controls.Add(this.panel6);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.pnlConnected);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.comboBoxPorts);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.numBoreSize);
            this.tabPage1.Controls.Add(this.nmAmplify);
            this.tabPage1.Location = new System.Drawing.Point(10, 48);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.tabPage1.Size = new System.Drawing.Size(2031, 83);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.label6.Location = new System.Drawing.Point(1454, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(187, 31);
            this.label6.TabIndex = 26;
            this.label6.Text = "Knock Margin:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.label5.Location = new System.Drawing.Point(1085, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(173, 31);
            this.label5.TabIndex = 24;
            this.label5.Text = "RPM Divisor:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel6.Location = new System.Drawing.Point(1052, -27);
            this.panel6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(2, 136);
            this.panel6.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 32);
            this.label4.TabIndex = 13;
            this.label4.Text = " COM Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.label1.Location = new System.Drawing.Point(773, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 31);
            this.label1.TabIndex = 5;
            this.label1.Text = "Amplify:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel2.Location = new System.Drawing.Point(371, -31);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 136);
            this.panel2.TabIndex = 14;
            // 
            // comboBoxPorts
            // 
            this.comboBoxPorts.FormattingEnabled = true;
            this.comboBoxPorts.Location = new System.Drawing.Point(163, 10);
            this.comboBoxPorts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxPorts.Name = "comboBoxPorts";
            this.comboBoxPorts.Size = new System.Drawing.Size(177, 39);
            this.comboBoxPorts.TabIndex = 12;
            this.comboBoxPorts.SelectedIndexChanged += new System.EventHandler(this.comboBoxPorts_SelectedIndexChanged);
            this.comboBoxPorts.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(383, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 31);
            this.label2.TabIndex = 2;
            this.label2.Text = "Bore Size (mm):";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numBoreSize
            // 
            this.numBoreSize.DecimalPlaces = 1;
            this.numBoreSize.Location = new System.Drawing.Point(600, 20);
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
            this.numBoreSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numBoreSize.Value = new decimal(new int[] {
            82,
            0,
            0,
            0});
            this.numBoreSize.ValueChanged += new System.EventHandler(this.numBoreSize_ValueChanged);
            // 
            // nmAmplify
            // 
            this.nmAmplify.DecimalPlaces = 1;
            this.nmAmplify.Location = new System.Drawing.Point(892, 20);
            this.nmAmplify.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nmAmplify.Maximum = new decimal(new int[] {
            200,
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
            this.nmAmplify.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nmAmplify.Value = new decimal(new int[] {
            84,
            0,
            0,
            0});
            this.nmAmplify.ValueChanged += new System.EventHandler(this.numBoreSize_ValueChanged);
            // 
            // timerSaveState
            // 
            this.timerSaveState.Enabled = true;
            this.timerSaveState.Interval = 10000;
            this.timerSaveState.Tick += new System.EventHandler(this.timerSaveState_Tick);
            // 
            // timerKnockMemory
            // 
            this.timerKnockMemory.Enabled = true;
            this.timerKnockMemory.Tick += new System.EventHandler(this.timerKnockMemory_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerRpm
            // 
            this.timerRpm.Enabled = true;
            this.timerRpm.Interval = 10;
            this.timerRpm.Tick += new System.EventHandler(this.timerRpm_Tick);
            // 
            // timerStartupDelay
            // 
            this.timerStartupDelay.Enabled = true;
            this.timerStartupDelay.Interval = 500;
            this.timerStartupDelay.Tick += new System.EventHandler(this.timerStartupDelay_Tick);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 200;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // timerUpdateRenable
            // 
            this.timerUpdateRenable.Enabled = true;
            this.timerUpdateRenable.Interval = 3000;
            this.timerUpdateRenable.Tick += new System.EventHandler(this.timerUpdateRenable_Tick);
            // 
            // chartAdapterMini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.chartThreshold);
            this.Controls.Add(this.lblThresholdDisabled);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "chartAdapterMini";
            this.Size = new System.Drawing.Size(2051, 742);
            ((System.ComponentModel.ISupportInitialize)(this.chartThreshold)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStripPoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nmDivisor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKnockMargin)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmAmplify)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
