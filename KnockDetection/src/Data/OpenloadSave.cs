using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Knock_Detection.Data;

namespace Knock_Detection
{
    /// <summary>
    /// Saves and loads the knob values and the threshold curve as a .TKM file (XML written with
    /// Data.Serializer).
    /// </summary>
    public class OpenloadSave
    {
        private readonly Form1 form;

        public OpenloadSave(Form1 form)
        {
            this.form = form;
        }

        /// <summary>
        /// What a .TKM file holds.
        /// </summary>
        public class KnobSettings
        {
            public double LowFrequency { get; set; }
            public double HighFrequency { get; set; }
            public double Q { get; set; }
            public double PreAmp { get; set; }
            public List<RpmValuePair> Threshold { get; set; } = new List<RpmValuePair>();
        }

        public void SaveSettings()
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "Knob settings (*.TKM)|*.TKM";
                dialog.DefaultExt = "TKM";
                if (dialog.ShowDialog(form) == DialogResult.OK)
                    SaveSettingsEx(dialog.FileName);
            }
        }

        public void LoadSettings(string folder)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Knob settings (*.TKM)|*.TKM|All files (*.*)|*.*";
                dialog.InitialDirectory = folder;
                if (dialog.ShowDialog(form) == DialogResult.OK)
                    LoadSettingsEx(dialog.FileName, false);
            }
        }

        public void SaveSettingsEx(string file)
        {
            var settings = new KnobSettings
            {
                LowFrequency = form.knobFreq1.Value,
                HighFrequency = form.knobFreq2.Value,
                Q = form.knobQz.Value,
                PreAmp = form.potPreAmp.Value,
                Threshold = form.chartAdapter1.ThresholdDataPoints
            };
            // The XML says utf-16, as Serializer writes it.
            File.WriteAllText(file, Serializer.ToXML(settings), Encoding.Unicode);
        }

        /// <summary>
        /// Sets the knobs and the threshold curve from the file; a missing file changes nothing.
        /// With ofRecording (the settings a recording was made with) logged replay stays as it
        /// was; otherwise the new knobs are what replay works with.
        /// </summary>
        public void LoadSettingsEx(string file, bool ofRecording)
        {
            if (!File.Exists(file))
                return;
            var settings = (KnobSettings)Serializer.LoadFromXMLString(File.ReadAllText(file), new KnobSettings());
            bool logged = form.replayWithLoggedData;

            form.knobFreq1.Value = settings.LowFrequency;
            form.knobFreq2.Value = settings.HighFrequency;
            form.knobQz.Value = settings.Q;
            form.potPreAmp.Value = settings.PreAmp;
            if (settings.Threshold.Count > 0)
                form.chartAdapter1.UpdateChartThresholdDataPoints(settings.Threshold);
            // Labels, filters and status bar as turning the knob does.
            form.knobFreq2_ValueChanged(null, null);

            if (ofRecording)
                form.rePlayWithLoggedInfoToolStripMenuItem.Checked = form.toolStripOriginalLevels.Checked = form.replayWithLoggedData = logged;
        }
    }
}
