using System;
using System.Windows.Forms;
using Knock_Detection.Classes;
using Knock_Detection.Properties;

namespace Knock_Detection
{
    /// <summary>
    /// The toolbar's funnel: the rpm range outside which knocks do not count. OK turns the filter
    /// on; Cancel leaves it off and unchecks the funnel again.
    /// </summary>
    public partial class frmFilter : Form
    {
        private readonly Form1 form;

        public frmFilter(Form1 form)
        {
            InitializeComponent();
            this.form = form;
            nmMin.Value = Settings.Default.FilterMinRpm;
            nmMax.Value = Settings.Default.FilterMaxRpm;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Filter.MinRpm = Settings.Default.FilterMinRpm = (int)nmMin.Value;
            Filter.MaxRpm = Settings.Default.FilterMaxRpm = (int)nmMax.Value;
            Settings.Default.Save();
            Filter.FilterEnabled = true;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            form.toolStripFilter.Checked = false;
            form.toolStripFilter.Image = Resources.funnel;
            DialogResult = DialogResult.Cancel;
        }
    }
}
