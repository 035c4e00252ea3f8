using System.Windows.Forms;

namespace Knock_Detection.Classes
{
    public static class Positioning
    {
        /// <summary>
        /// Places the control in the middle of its parent's width, keeping its top.
        /// </summary>
        public static void CenterHorizontally(Control control)
        {
            control.Left = (control.Parent.ClientSize.Width - control.Width) / 2;
        }
    }
}
