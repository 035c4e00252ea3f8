using System;
using System.IO;
using System.Windows.Forms;
using Knock_Detection.Classes;
using Knock_Detection.Properties;

namespace Knock_Detection.Data
{
    /// <summary>
    /// The recording file dialogs of the main window.
    /// </summary>
    public static class Recording
    {
        /// <summary>
        /// Saves the current recording and its companion files under a name the user chooses.
        /// </summary>
        public static void Save(Form1 form)
        {
            if (form.recordingfileName == null)
            {
                MessageBox.Show("There is no recording to save.", "Save");
                return;
            }
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "Recordings (*.wav)|*.wav";
                dialog.DefaultExt = "wav";
                dialog.InitialDirectory = Folder(form);
                if (dialog.ShowDialog(form) == DialogResult.OK)
                    Save(form, dialog.FileName);
            }
        }

        internal static void Save(Form1 form, string dest)
        {
            // A recording opened by the window is held by RecordedFile, which may not share it.
            if (form.RecordedFile != null && form.RecordedFile.CanRead && form.RecordedFile.Name == form.recordingfileName)
            {
                form.RecordedFile.Position = 0;
                using (var output = File.Create(dest))
                    form.RecordedFile.CopyTo(output);
            }
            else
            {
                File.Copy(form.recordingfileName, dest, true);
            }
            form.SaveAdditionalFiles(dest);
            form.recordingfileName = dest;
            // Delete This now removes the copy just saved.
            form.RecordedFile = new FileStream(dest, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            form.Text = Path.GetFileNameWithoutExtension(dest) + " - Knock Monitor Pro " + Application.ProductVersion;
            Helper.SaveRecentList(form.recentFilesToolStripMenuItem, dest);
        }

        public static FileStream Open(Form1 form)
        {
            return OpenDialog(form, Folder(form));
        }

        /// <summary>
        /// The sample recordings shipped in the program's Samples folder.
        /// </summary>
        public static FileStream OpenSamples(Form1 form)
        {
            var file = OpenDialog(form, Path.Combine(Application.StartupPath, "Samples"));
            if (file != null)
                form.recordingfileName = file.Name;
            return file;
        }

        private static FileStream OpenDialog(Form1 form, string folder)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Recordings (*.wav)|*.wav";
                dialog.InitialDirectory = folder;
                if (dialog.ShowDialog(form) != DialogResult.OK)
                    return null;
                // Shared, so the log, replay and Delete This can still reach the file.
                return new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            }
        }

        private static string Folder(Form1 form)
        {
            if (!string.IsNullOrEmpty(form.lastOpenedPathThisSession))
                return form.lastOpenedPathThisSession;
            return Settings.Default.LastFolder == "" ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : Settings.Default.LastFolder;
        }
    }
}
