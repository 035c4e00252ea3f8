/*
 * A vertical level meter that fills from the bottom in proportion to Value. The red-to-green
 * gradient is laid over the whole control, so each height always shows the same colour however
 * full the bar is.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Knock_Detection.Controls
{
    /// <summary>
    /// A vertical level meter: Value 0 to 100 fills from the bottom, green through yellow to red.
    /// </summary>
    public class GradientProgBar : Control
    {
        private int value;

        public BorderStyle BorderStyle { get; set; }

        public int Value
        {
            get { return value; }
            // Setting Value invalidates the control, so every new level is repainted.
            set { this.value = value; Invalidate(); }
        }

        public GradientProgBar()
        {
            // With UserPaint, OnPaint draws the whole control. Double buffering avoids flicker on
            // frequent updates, and ResizeRedraw repaints after a resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            // A gradient brush cannot be built from an empty rectangle, so a zero-size control
            // paints nothing.
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // The fill height is a share of the full height. With Height 200 and Value 40, the
                // fill is 80 px tall and starts at y 120.
                int height = bounds.Height * value / 100;
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.Red, Color.LimeGreen, LinearGradientMode.Vertical))
                {
                    // Position 0 is the top (red), 0.5 the middle (yellow) and 1 the bottom (lime
                    // green).
                    brush.InterpolationColors = new ColorBlend { Colors = new[] { Color.Red, Color.Yellow, Color.LimeGreen }, Positions = new[] { 0f, 0.5f, 1f } };
                    e.Graphics.FillRectangle(brush, 0, bounds.Height - height, bounds.Width, height);
                }
                if (BorderStyle != BorderStyle.None)
                {
                    ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                }
            }
            base.OnPaint(e);
        }
    }
}
