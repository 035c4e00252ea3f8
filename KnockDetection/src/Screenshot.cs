using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Knock_Detection
{
    public static class Screenshot
    {
        /// <summary>
        /// Saves a PNG of the main window, copied from the screen as Screenshot App does, in the
        /// folder Save Graph uses; the time in the name keeps each snapshot.
        /// </summary>
        public static void ScreenShotNow(Form1 form)
        {
            string folder = form.appDirPath + "\\Knock Monitor Pro\\";
            Directory.CreateDirectory(folder);
            using (Bitmap bmp = new Bitmap(form.Width, form.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(form.Bounds.Left, form.Bounds.Top, 0, 0, form.Size, CopyPixelOperation.SourceCopy);
                }
                // Saved through a FileStream so the path goes through the file system layer.
                using (FileStream file = File.Create(folder + "Snapshot " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".png"))
                {
                    bmp.Save(file, ImageFormat.Png);
                }
            }
        }
    }
}
