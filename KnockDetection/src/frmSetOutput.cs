using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Knock_Detection.Properties;
using NAudio.Wave;

namespace Knock_Detection
{
    /// <summary>
    /// Settings > Audio > Playback Device Settings: the default output, the DirectSound devices and
    /// the ASIO drivers NAudio finds. Where neither enumerates (DirectSound and ASIO are Windows
    /// only) the default output is still offered.
    /// </summary>
    public partial class frmSetOutput : Form
    {
        /// <summary>
        /// The chosen DirectSound device; Guid.Empty is the default output.
        /// </summary>
        public DirectSoundDeviceInfo OutputDevice;

        private readonly List<DirectSoundDeviceInfo> devices = new List<DirectSoundDeviceInfo>();
        private string[] asioDrivers = new string[0];

        public frmSetOutput()
        {
            InitializeComponent();
            devices.Add(new DirectSoundDeviceInfo { Guid = Guid.Empty, Description = "Default output" });
            try
            {
                devices.AddRange(DirectSoundOut.Devices);
            }
            catch
            {
                // No DirectSound here.
            }
            try
            {
                asioDrivers = AsioOut.GetDriverNames();
            }
            catch
            {
                // No ASIO here.
            }
            foreach (var device in devices)
                cmbDevices.Items.Add(device.Description);
            foreach (var driver in asioDrivers)
                cmbDevices.Items.Add("ASIO: " + driver);

            // The saved device is shown chosen; one no longer present falls back to the default.
            OutputDevice = devices.Find(d => d.Guid == Settings.Default.PlayBackDevice) ?? devices[0];
            if (Settings.Default.PlaybackDeviceIsAsio && Settings.Default.PlaybackAsioIndex < asioDrivers.Length)
                cmbDevices.SelectedIndex = devices.Count + Settings.Default.PlaybackAsioIndex;
            else
                cmbDevices.SelectedIndex = devices.IndexOf(OutputDevice);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int index = cmbDevices.SelectedIndex;
            Settings.Default.PlaybackDeviceIsAsio = index >= devices.Count;
            if (Settings.Default.PlaybackDeviceIsAsio)
            {
                Settings.Default.PlaybackAsioIndex = index - devices.Count;
            }
            else
            {
                OutputDevice = devices[index];
                Settings.Default.PlayBackDevice = OutputDevice.Guid;
            }
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
