namespace Knock_Detection.Controls
{
    /// <summary>
    /// The main window's chart. The compact view's chart links to the box by itself; here the box
    /// is the main window's reader, so the own link and the settings panel are turned off.
    /// </summary>
    public class chartAdapter : chartAdapterMini
    {
        /// <summary>
        /// Knock counts per cylinder, as the box last reported them.
        /// </summary>
        public int[] MaxKnockCounts { get; set; }

        public chartAdapter()
        {
            timerAutoConnect.Enabled = timerDraw.Enabled = timerGetThreshold.Enabled = false;
            panel1.Visible = false;

            // Series the main window's levels and menus name beside the compact view's.
            foreach (string name in new[] { "SeriesAFR", "SeriesMAP", "SeriesOther" })
                chartThreshold.Series.Add(name).IsVisibleInLegend = false;

            // The curve goes to the box when a dragged point is released or the curve is
            // flattened from the menu; both start with a press on the chart.
            chartThreshold.MouseDown += (sender, e) => damReader = formParent?.damReader;
        }
    }
}
