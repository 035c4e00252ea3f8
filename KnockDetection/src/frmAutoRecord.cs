using System;
using System.Windows.Forms;
using Knock_Detection.Properties;

namespace Knock_Detection
{
    /// <summary>
    /// The Listen button's menu > Auto Record: recording starts above the start rpm and stops
    /// below the stop rpm.
    /// </summary>
    public partial class frmAutoRecord : Form
    {
        public frmAutoRecord()
        {
            InitializeComponent();
            nmStart.Value = Settings.Default.AutoRecordStart;
            nmStop.Value = Settings.Default.AutoRecordStop;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.AutoRecordStart = (int)nmStart.Value;
            Settings.Default.AutoRecordStop = (int)nmStop.Value;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
