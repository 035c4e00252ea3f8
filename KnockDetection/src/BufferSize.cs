using System;
using System.Windows.Forms;
using Knock_Detection.Properties;

namespace Knock_Detection
{
    /// <summary>
    /// Settings > Audio > Buffer Size: the capture buffer length the next Listen uses.
    /// </summary>
    public partial class BufferSize : Form
    {
        public BufferSize()
        {
            InitializeComponent();
            nmBufferSize.Value = Settings.Default.BufferSize;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.BufferSize = (int)nmBufferSize.Value;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
