using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Knock_Detection.Data
{
    public partial class frmViewLog : Form
    {
        // A copy taken on the UI thread, so SaveCsvFile can run on another thread while the
        // main window goes on with its own list.
        private readonly List<Log.KnockEvent> knockEvents;

        public frmViewLog(Form1 form)
        {
            InitializeComponent();
            // With no log open form.log is null and this throws: the caller says "No log to show".
            knockEvents = new List<Log.KnockEvent>(form.log.KnockEvents);
            // The grid makes one column per property, headed by its DisplayName.
            dataGridView1.DataSource = knockEvents;
        }

        private void timerFixer_Tick(object sender, EventArgs e)
        {
            // Runs once, after the window is shown: sizes the columns to their contents.
            timerFixer.Stop();
            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// Writes one line per event, with the grid's column headers as the first line when
        /// includeHeader is set. Touches no control, so it may run on any thread.
        /// </summary>
        public void SaveCsvFile(string path, bool includeHeader)
        {
            var properties = TypeDescriptor.GetProperties(typeof(Log.KnockEvent)).Cast<PropertyDescriptor>().ToList();
            using (StreamWriter writer = new StreamWriter(path))
            {
                if (includeHeader)
                    writer.WriteLine(string.Join(",", properties.Select(p => p.DisplayName)));
                foreach (Log.KnockEvent ke in knockEvents)
                    writer.WriteLine(string.Join(",", properties.Select(p => CsvValue(p.GetValue(ke)))));
            }
        }

        private static string CsvValue(object value)
        {
            // The eight cylinder counts share one field, separated by spaces.
            if (value is int[] counts)
                return string.Join(" ", counts);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
