/*
 * Shows whether this copy is licensed and lets the user test a serial with
 * LicenseInternal.CheckSerial. Only the returned message is shown.
 */
using System;
using System.Windows.Forms;

namespace Knock_Detection
{
    public partial class License : Form
    {
        public License(bool licensed)
        {
            InitializeComponent();
            lblState.Text = licensed ? "This copy is licensed." : "This copy is not licensed.";
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string message;
            LicenseInternal.CheckSerial(txtSerial.Text, out message);
            lblMessage.Text = message;
        }
    }
}
