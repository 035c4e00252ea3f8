using System;
using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    /// <summary>
    /// Settings > Screen Scale &amp; Size: the main window's size.
    /// </summary>
    public partial class frmScale : Form
    {
        private readonly Form1 form;

        public frmScale(Form1 form)
        {
            InitializeComponent();
            this.form = form;
            nmWidth.Value = form.Width;
            nmHeight.Value = form.Height;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // A maximized window keeps its size, so it is restored first.
            form.WindowState = FormWindowState.Normal;
            form.Size = new Size((int)nmWidth.Value, (int)nmHeight.Value);
        }
    }
}
