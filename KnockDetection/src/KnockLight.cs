using System;
using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    /// <summary>
    /// View > Knock Light: a window that lights up on each knock and goes dark again by itself.
    /// </summary>
    public partial class KnockLight : Form
    {
        public KnockLight()
        {
            InitializeComponent();
        }

        public void Flash()
        {
            BackColor = Color.Red;
            // Each knock restarts the timer, so the light stays on while knocks keep coming.
            timerOff.Stop();
            timerOff.Start();
        }

        private void timerOff_Tick(object sender, EventArgs e)
        {
            timerOff.Stop();
            BackColor = Color.DarkGray;
        }
    }
}
