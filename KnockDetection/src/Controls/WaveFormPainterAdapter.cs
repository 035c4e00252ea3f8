using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NAudio.Gui;

namespace Knock_Detection.Controls
{
    /// <summary>
    /// One channel's waveform view. The painter fills the control, so its clicks, double-clicks,
    /// mouse moves and context menu are passed on as the adapter's own.
    /// </summary>
    public class WaveFormPainterAdapter : UserControl
    {
        public KnockWaveformPainter waveformPainter;

        public Color ThresholdColor { get; set; }

        public WaveFormPainterAdapter()
        {
            waveformPainter = new KnockWaveformPainter();
            waveformPainter.Dock = DockStyle.Fill;
            waveformPainter.Click += (sender, e) => OnClick(e);
            waveformPainter.DoubleClick += (sender, e) => OnDoubleClick(e);
            waveformPainter.MouseMove += (sender, e) => OnMouseMove(e);
            Controls.Add(waveformPainter);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            waveformPainter.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }
    }

    /// <summary>
    /// Draws the peaks given to AddMax and keeps the level history the adaptive threshold reads.
    /// </summary>
    public class KnockWaveformPainter : WaveformPainter
    {
        public Queue<int> thresholdcollectionLarge = new Queue<int>();
    }
}
