using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Knock_Detection.Properties;

namespace Knock_Detection.Classes
{
    public static class Helper
    {
        public static bool isV3;
        public static bool freqFilterEnabled = true;

        /// <summary>
        /// The Click handler of the recent-file items, kept for rebuilding the menu.
        /// </summary>
        private static EventHandler recentClick;

        /// <summary>
        /// Puts the file first in the recent list, once, keeping the newest 10.
        /// </summary>
        public static void SaveRecentList(ToolStripMenuItem recentMenu, string file)
        {
            StringCollection files = Settings.Default.RecentFiles;
            files.Remove(file);
            files.Insert(0, file);
            while (files.Count > 10)
            {
                files.RemoveAt(10);
            }
            Settings.Default.RecentFiles = files;
            Settings.Default.Save();
            LoadRecentList(recentMenu, recentClick);
        }

        public static void RemoveItemFromRecentList(string file, ToolStripMenuItem recentMenu)
        {
            StringCollection files = Settings.Default.RecentFiles;
            files.Remove(file);
            Settings.Default.RecentFiles = files;
            Settings.Default.Save();
            LoadRecentList(recentMenu, recentClick);
        }

        /// <summary>
        /// Fills the menu with one item per recent file, newest first.
        /// </summary>
        public static void LoadRecentList(ToolStripMenuItem recentMenu, EventHandler click)
        {
            recentClick = click;
            recentMenu.DropDownItems.Clear();
            foreach (string file in Settings.Default.RecentFiles)
            {
                recentMenu.DropDownItems.Add(file, null, click);
            }
        }
    }
}
