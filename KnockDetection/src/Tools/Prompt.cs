using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection.Tools
{
    /// <summary>
    /// A small input box built in code: a label, a text box, OK and Cancel.
    /// </summary>
    public class Prompt
    {
        /// <summary>
        /// True when the last ShowDialog was closed with OK.
        /// </summary>
        public bool clicked;

        public string ShowDialog(string text, string caption)
        {
            using (Form prompt = new Form())
            {
                prompt.Text = caption;
                prompt.ClientSize = new Size(300, 95);
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.MaximizeBox = false;
                prompt.MinimizeBox = false;
                prompt.StartPosition = FormStartPosition.CenterParent;
                Label label = new Label() { Left = 10, Top = 10, Width = 280, Text = text };
                TextBox textBox = new TextBox() { Left = 10, Top = 35, Width = 280 };
                Button ok = new Button() { Text = "OK", Left = 134, Top = 64, DialogResult = DialogResult.OK };
                Button cancel = new Button() { Text = "Cancel", Left = 215, Top = 64, DialogResult = DialogResult.Cancel };
                prompt.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                prompt.AcceptButton = ok;
                prompt.CancelButton = cancel;
                clicked = prompt.ShowDialog() == DialogResult.OK;
                return textBox.Text;
            }
        }
    }
}
