using System;
using System.IO.Ports;
using System.Windows.Forms;
using Knock_Detection.Properties;
using ReadRPMSerial;

namespace Knock_Detection
{
    /// <summary>
    /// Settings > Logger: the box's serial port, the rpm smoothing and the rpm multiplier.
    /// </summary>
    public partial class frmLoggerSettings : Form
    {
        public frmLoggerSettings()
        {
            InitializeComponent();
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbPort.Text = Settings.Default.COM;
            nmSmoothing.Value = Settings.Default.rpmSmoothing;
            nmMultiplier.Value = Settings.Default.RPMMultiplier;
        }

        /// <summary>
        /// The saved multiplier: the new one after OK, the one already in use after Cancel.
        /// </summary>
        public decimal RPMmultiplier
        {
            get { return Settings.Default.RPMMultiplier; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool reconnect = cmbPort.Text != Settings.Default.COM || (int)nmSmoothing.Value != Settings.Default.rpmSmoothing;
            Settings.Default.COM = cmbPort.Text;
            Settings.Default.rpmSmoothing = (int)nmSmoothing.Value;
            Settings.Default.RPMMultiplier = nmMultiplier.Value;
            Settings.Default.Save();
            // The main window's reconnect timer reopens the port its reader was made with, so a
            // new port or smoothing takes a new reader.
            if (reconnect && Owner is Form1 form)
            {
                form.damReader?.Close();
                form.damReader = new DAMReader(Settings.Default.COM, Settings.Default.rpmSmoothing);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
