using System;
using System.Windows.Forms;
using Knock_Detection.Controls;

namespace KnockEasyExample
{
    // A Form that hosts the control library's chart, and nothing more.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new Form { Text = "Knock easy", Width = 1100, Height = 700 };
            form.Controls.Add(new chartAdapterMini { Dock = DockStyle.Fill });
            Application.Run(form);
        }
    }
}
