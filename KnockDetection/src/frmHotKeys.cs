using System.Windows.Forms;

namespace Knock_Detection
{
    /// <summary>
    /// Settings > Global Hot Keys: the keys the main window handles (Form1_KeyUp), read only.
    /// </summary>
    public partial class frmHotKeys : Form
    {
        public frmHotKeys(Form1 form)
        {
            InitializeComponent();
        }
    }
}
