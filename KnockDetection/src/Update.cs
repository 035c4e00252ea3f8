/*
 * Sends a firmware file to the box over the serial port owned by Form1's DAMReader. The user picks
 * a file with Browse, which stores its path in fileName. Update then checks the connection and the
 * file, sends a TKMFWU header carrying the byte count, and writes the file in 256-byte blocks
 * while advancing the progress bar. Any error during sending is shown in lblStatus.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ReadRPMSerial;

namespace Knock_Detection
{
    public partial class Update : Form
    {
        /// <summary>
        /// The reader is taken from this Form1 at send time, so it reflects the current connection.
        /// </summary>
        readonly Form1 form;
        internal string fileName;

        public Update(Form1 form)
        {
            InitializeComponent();
            this.form = form;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Choose the firmware file";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    fileName = dlg.FileName;
                    lblFile.Text = fileName;
                }
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            SendFirmware();
        }

        // Writes the chosen file to the box's port in blocks, moving the progress bar after each.
        internal void SendFirmware()
        {
            DAMReader reader = form.damReader;
            if (reader == null || !reader.Connected)
            {
                lblStatus.Text = "Not connected to the device.";
                return;
            }
            // This also catches a file deleted after it was chosen.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                lblStatus.Text = "No firmware file chosen.";
                return;
            }
            byte[] firmware = File.ReadAllBytes(fileName);
            // An empty file still gets a maximum of 1.
            progressBar1.Maximum = Math.Max(firmware.Length, 1);
            progressBar1.Value = 0;
            try
            {
                // The header carrying the total length is sent before any firmware bytes.
                reader.outBuffer = "TKMFWU|" + firmware.Length + "|";
                reader.Flush();
                for (int sent = 0; sent < firmware.Length; sent += 256)
                {
                    // The last block holds only what is left. For 600 bytes, the blocks are 256,
                    // 256 and 88, and the bar moves to 256, 512 and 600.
                    int count = Math.Min(256, firmware.Length - sent);
                    reader.port.Write(firmware, sent, count);
                    progressBar1.Value = sent + count;
                    // The loop runs on the UI thread, so the bar is repainted by hand after each
                    // block.
                    progressBar1.Refresh();
                }
                reader.port.BaseStream.Flush();
                lblStatus.Text = "Update sent: " + firmware.Length + " bytes.";
            }
            catch (Exception ex)
            {
                // A failure can happen after the header or some blocks were already sent.
                lblStatus.Text = "Update failed: " + ex.Message;
            }
        }
    }
}
