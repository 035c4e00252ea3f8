/*
 * Fetches the log held on the connected device and saves it as a log file. btnTransfer_Click
 * records the reader's current XferLog list, queues a request and starts timerXfer. Each tick
 * waits until the reader is no longer receiving and holds a different list, then asks for a file
 * name. SaveTransfer parses each pipe-separated row into a knock event, writes the file with
 * Log.SaveLog and has the main window open it. btnTransfer_Click must run before the timer,
 * because previousLog is only set there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Knock_Detection.Data;
using Knock_Detection.Properties;
using ReadRPMSerial;

namespace Knock_Detection
{
    public partial class frmXfer : Form
    {
        /// <summary>
        /// Compared with the reader's XferLog by reference in timerXfer_Tick, so two lists with
        /// equal contents still count as different.
        /// </summary>
        List<string> previousLog;

        public frmXfer()
        {
            InitializeComponent();
        }

        // Form1 opens this window with ShowDialog(this).
        Form1 MainForm
        {
            // Falls back to the first open Form1 when Owner is not one, and gives null when there
            // is none.
            get { return Owner as Form1 ?? Application.OpenForms.OfType<Form1>().FirstOrDefault(); }
        }

        private void btnTransfer_Click(object sender, EventArgs e)
        {
            DAMReader reader = MainForm?.damReader;
            if (reader == null || !reader.Connected)
            {
                lblStatus.Text = "Not connected to the device.";
                return;
            }
            // A log counts as new once the reader holds another list than before the request.
            previousLog = reader.XferLog;
            // previousLog is captured before the request is queued, so a reply that replaces
            // XferLog before the first tick still counts as new.
            reader.outBuffer = "TKMXFR|";
            reader.Flush();
            lblStatus.Text = "Asking the device for its log...";
            timerXfer.Start();
        }

        private void timerXfer_Tick(object sender, EventArgs e)
        {
            DAMReader reader = MainForm.damReader;
            // While data is still arriving the timer keeps running, and only the status text
            // changes.
            if (reader.XferIncoming)
            {
                lblStatus.Text = "Receiving the log...";
                return;
            }
            if (reader.XferLog == null || reader.XferLog == previousLog)
                return;
            // Stopped before the modal dialog opens, because ShowDialog keeps pumping messages: a
            // running timer would tick again and could open a second dialog.
            timerXfer.Stop();
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Logs (*.log)|*.log";
                dialog.DefaultExt = "log";
                dialog.InitialDirectory = Settings.Default.LastFolder == "" ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : Settings.Default.LastFolder;
                // Dashes replace colons in the time because colons are not allowed in Windows file
                // names.
                dialog.FileName = "Transfer " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".log";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveTransfer(dialog.FileName);
                else
                    lblStatus.Text = "The log was not saved.";
            }
        }

        // Saves the log the device sent and opens it in the main window as a recording's log is
        // opened, so View > Log Output shows it.
        internal void SaveTransfer(string path)
        {
            Form1 form = MainForm;
            DAMReader reader = form.damReader;
            Log log = new Log();
            foreach (string row in reader.XferLog)
            {
                // time|rpm|boost|afr|duty|knockL|knockR|levelL|levelR|decel|c1|...|c8|
                string[] f = row.Split('|');
                // f[0] is in milliseconds, so "1500" becomes a 1.5 s Timestamp, and decel is true
                // only for exactly "1". A row with too few fields or a malformed number throws,
                // ending the save before Log.SaveLog writes anything.
                log.KnockEvents.Add(new Log.KnockEvent()
                {
                    Timestamp = TimeSpan.FromMilliseconds(double.Parse(f[0], CultureInfo.InvariantCulture)),
                    RPM = double.Parse(f[1], CultureInfo.InvariantCulture),
                    Boost = decimal.Parse(f[2], CultureInfo.InvariantCulture),
                    AFR = decimal.Parse(f[3], CultureInfo.InvariantCulture),
                    Duty = decimal.Parse(f[4], CultureInfo.InvariantCulture),
                    KnockLeftIntensity = double.Parse(f[5], CultureInfo.InvariantCulture),
                    KnockRightIntensity = double.Parse(f[6], CultureInfo.InvariantCulture),
                    VolumeLeft = double.Parse(f[7], CultureInfo.InvariantCulture),
                    VolumeRight = double.Parse(f[8], CultureInfo.InvariantCulture),
                    isDecel = f[9] == "1",
                    isV3 = reader.isV3 || reader.isV4,
                    CYLCNT = f.Skip(10).Take(8).Select(int.Parse).ToArray()
                });
            }
            // The file is written before OpenLogForRecording gets its path, so the main window
            // loads exactly what was saved.
            Log.SaveLog(log, path);
            form.OpenLogForRecording(path);
            lblStatus.Text = "Saved " + log.KnockEvents.Count + " samples to " + Path.GetFileName(path) + ".";
        }
    }
}
