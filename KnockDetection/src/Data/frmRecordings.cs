using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Knock_Detection.Properties;

namespace Knock_Detection.Data
{
    public partial class frmRecordings : Form
    {
        public frmRecordings()
        {
            InitializeComponent();
            Rebind();
        }

        /// <summary>
        /// Puts a saved recording at the top of the list kept in the Recordings setting, so it is
        /// recorded even when this window is never shown.
        /// </summary>
        public void AddRecordingToList(string file)
        {
            Settings.Default.Recordings.Remove(file);
            Settings.Default.Recordings.Insert(0, file);
            Settings.Default.Save();
        }

        public void Rebind()
        {
            listBox1.DataSource = null;
            listBox1.DataSource = Settings.Default.Recordings;
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            string file = listBox1.SelectedItem as string;
            if (file == null)
                return;
            // As File > Recent Files does, a recording that is gone is only reported.
            if (!File.Exists(file))
            {
                MessageBox.Show("File doesn't exist");
                return;
            }
            Application.OpenForms.OfType<Form1>().FirstOrDefault()?.OpenFile(file);
        }
    }
}
