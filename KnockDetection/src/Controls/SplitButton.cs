/*
 * A button with a 20-pixel arrow strip on its right. A left press in that strip opens Menu under
 * the button and swallows both the press and the matching release, so no Click fires. Presses
 * anywhere else act as a normal button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection.Controls
{
    /// <summary>
    /// A button whose right part is an arrow: pressing the arrow shows Menu below the button
    /// instead of clicking it.
    /// </summary>
    public class SplitButton : Button
    {
        private const int ArrowWidth = 20;
        private bool arrowPressed;

        public ContextMenuStrip Menu { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The arrow zone is the rightmost ArrowWidth pixels. With Width 100, X from 80 upward
            // counts. With no Menu set, the whole button acts normally.
            arrowPressed = Menu != null && e.Button == MouseButtons.Left && e.X >= Width - ArrowWidth;
            if (arrowPressed)
            {
                Menu.Show(this, new Point(0, Height));
                // Skipping the base handler keeps the button from going down.
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (arrowPressed)
            {
                // The flag is cleared here, so only the release that follows an arrow press is
                // swallowed.
                arrowPressed = false;
                return;
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The arrow is drawn after the base paint so it lies on top of the button face.
            base.OnPaint(e);
            int x = Width - ArrowWidth;
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                // A downward triangle from x+6 to x+15 with its tip at y+3. It is grey when the
                // button is disabled.
                e.Graphics.FillPolygon(brush, new[] { new Point(x + 6, y - 2), new Point(x + 15, y - 2), new Point(x + 10, y + 3) });
            }
        }
    }
}
